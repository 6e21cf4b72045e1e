/*
 * Integration tests for the letter screens. They drive the running app over HTTP as signed-in
 * users from the shared AppFactory fixture, and they seed or check rows directly through a fresh
 * database context. Each test builds its users with Clerk, which gives every user a signature
 * image file and an active post. It then seeds letters with SentLetter or writes them through the
 * screens, and asserts on redirects, JSON replies, rendered HTML and the text of printed PDFs. A
 * random run suffix is added to every name and subject so rows from other tests sharing the
 * database never match. Files written under the web root are collected and deleted in Dispose.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// Letters between signed-in users who hold posts: written by one, sent to another, referred
    /// to a third, read and printed by each.
    /// </summary>
    [Collection("app")]
    public class LetterTests : IDisposable
    {
        /// <summary>
        /// Fixture shared by the "app" collection; it supplies the host's services, signed-in
        /// browsers and new database contexts.
        /// </summary>
        private readonly AppFactory _app;
        /// <summary>
        /// The first eight hex digits of a GUID in "N" format, which has no hyphens. xUnit builds a
        /// new instance for each test, so each test gets its own suffix.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Paths of files this test wrote under the web root; Dispose removes them.
        /// </summary>
        private readonly List<string> _files = new List<string>();

        public LetterTests(AppFactory app)
        {
            _app = app;
        }

        public void Dispose()
        {
            // xUnit disposes the instance after each test, so signature and attachment files do
            // not pile up in wwwroot.
            _files.ForEach(File.Delete);
        }

        /// <summary>
        /// Resolved through the host environment so uploads are read from the same wwwroot the test
        /// host serves.
        /// </summary>
        private string WebRoot => Path.Combine(_app.Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath, "wwwroot");

        /// <summary>
        /// A signed-in user with a name, a signature picture and a post of their own, given as the
        /// AddEntesabJobToUser screen gives it.
        /// </summary>
        private async Task<(Browser Browser, int Job)> Clerk(string name)
        {
            // The user is signed in under the name plus the run suffix; browser.UserId is that
            // user's id, and the rows below attach to it.
            var browser = await _app.SignedIn(name + "-" + _run);
            string signature = name + "-" + _run + ".png";
            string path = Path.Combine(WebRoot, "Upload", "SignatureImage", signature);
            // CreateDirectory does nothing if the folder already exists, so every Clerk call can
            // make it.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A 4x4 PNG is enough here: only the file's existence under the recorded name matters,
            // and its pixels are never checked.
            using (var bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            _files.Add(path);
            using (var context = _app.NewContext())
            {
                // This post name is what the printed letter shows for the sender, as the
                // received-letter test asserts with "post-ali-".
                var job = new JobsChart { JobsChartName = "post-" + name + "-" + _run, JobsChartLevel = 1 };
                context.Tbl_Jobs.Add(job);
                var user = context.Users.Single(u => u.Id == browser.UserId);
                user.UserFirstName = name;
                user.UserFamily = "F" + _run;
                user.SignatursePath = signature;
                // This first save assigns job.jobsChartID, which the EntesabJabUser row below
                // needs before it can point at the post.
                context.SaveChanges();
                // StstusEntesabJob set to true makes this an active holding of the post, which is
                // what the send and refer trees list.
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = browser.UserId, jobsChartID = job.jobsChartID, StstusEntesabJob = true, StartEntesabJabDate = DateTime.Now });
                context.SaveChanges();
                // Tests compare this post id with the ids in tree JSON and with the sent letter's
                // number.
                return (browser, job.jobsChartID);
            }
        }

        /// <summary>
        /// A letter as Draft/SendLetter leaves it: out of the drafts, numbered, with a send row.
        /// </summary>
        private int SentLetter(Browser from, Browser to, string subject, Action<Letter> set = null)
        {
            using (var context = _app.NewContext())
            {
                // Going by the assertions in this file, IsInDraft is false for a letter still in
                // the drafts and true once it is sent. A letter that reached this state through
                // the screens would carry a generated number; here the number is simply "n-" plus
                // the subject.
                var letter = new Letter { UserID = from.UserId, LetterSubject = subject, LetterContent = "text of " + subject, LetterNumber = "n-" + subject, LetterType = 1, ImmediatallyStatus = 1, ClassiffaicationStatus = 1, LetterCreateDate = DateTime.Now, IsInDraft = true };
                // Lets a test change fields before the insert, as the filter test does to make its
                // urgent letter differ in every filtered field.
                set?.Invoke(letter);
                context.Tbl_Letter.Add(letter);
                // Saving first gives the letter its LetterID, which the send row needs.
                context.SaveChanges();
                // A single send row from the sender to the receiver. ReadType is left at its
                // default, so the letter starts out unread.
                context.Tbl_LetterSend.Add(new SendLetters { LetterID = letter.LetterID, userId_sender = from.UserId, userId_reciver = to.UserId, SentLetterDate = DateTime.Now });
                context.SaveChanges();
                return letter.LetterID;
            }
        }

        /// <summary>
        /// A second active holder of the post, which the org-chart trees must show once.
        /// </summary>
        private void SecondHolder(int job)
        {
            using (var context = _app.NewContext())
            {
                // A bare user with no signature or sign-in; it only needs to hold the same post.
                var user = new ApplicationUsers { UserName = "second-" + job + "-" + _run, UserFirstName = "second", UserFamily = "holder" };
                context.Users.Add(user);
                context.SaveChanges();
                // Also active, so the post now has two holders. The tree assertions then check,
                // with Assert.Single on a regex, that the post id still appears once.
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = user.Id, jobsChartID = job, StstusEntesabJob = true, StartEntesabJabDate = DateTime.Now });
                context.SaveChanges();
            }
        }

        private static async Task<string> Json(HttpResponseMessage response, string key)
        {
            // Throws if the key is missing or its value is not a JSON string, which fails the
            // test.
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty(key).GetString();
        }

        /// <summary>
        /// The print's text: the PDF is a picture of the report, its text lines the picture's /ActualText.
        /// </summary>
        private static async Task<string> Print(Browser browser, string url)
        {
            // The response is checked for 200 and a PDF content type before its bytes are turned
            // into text. Any redirect or error page therefore fails here rather than in a later
            // Contains.
            var response = await browser.Client.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            return Browser.PdfText(await response.Content.ReadAsByteArrayAsync());
        }

        private static string Tree(IEnumerable<int> jobs)
        {
            // Mimics the tree widget's posted selection; only the id varies. For example, { 7 }
            // gives [{"id":"7","parent":"1","text":"post"}].
            return JsonSerializer.Serialize(jobs.Select(j => new { id = j.ToString(), parent = "1", text = "post" }));
        }

        [Fact]
        public async Task LetterWithAnAttachmentIsSavedAsADraftAndAnEmptySubjectIsRefused()
        {
            var (ali, _) = await Clerk("ali");
            var upload = new MultipartFormDataContent
            {
                { new ByteArrayContent(Encoding.UTF8.GetBytes("attached")), "filearray", "note.txt" },
                { new StringContent("LetterAttachment"), "path" },
                { new StringContent("8"), "filesize" }
            };
            // The reply's "data" is the stored file name. The file is then read back from
            // Upload/LetterAttachment to prove the bytes landed there.
            string file = await Json(await ali.Client.PostAsync("/AdminArea/LetterMangment/UploadAttachFile", upload), "data");
            _files.Add(Path.Combine(WebRoot, "Upload", "LetterAttachment", file));
            Assert.Equal("attached", File.ReadAllText(_files.Last()));
            // One byte of content sent with a declared filesize of 512000 and no path field; the
            // reply's message must be "badsize".
            var tooBig = new MultipartFormDataContent { { new ByteArrayContent(new byte[1]), "filearray", "big.txt" }, { new StringContent("512000"), "filesize" } };
            Assert.Equal("badsize", await Json(await ali.Client.PostAsync("/AdminArea/LetterMangment/UploadAttachFile", tooBig), "message"));

            // The subject starts empty so the first post is refused; the same dictionary is then
            // reused with changed fields for the two accepted letters.
            var letter = new Dictionary<string, string>
            {
                ["LetterSubject"] = "",
                ["LetterContent"] = "body-" + _run,
                ["LetterType"] = "1",
                ["ImmediatallyStatus"] = "2",
                ["ClassiffaicationStatus"] = "1",
                ["ReplyStatus"] = "1",
                ["ReplyDate"] = "1405/02/10",
                ["AttachmentStatus"] = "1",
                ["newfilePathName"] = file
            };
            var refused = await ali.PostForm("/AdminArea/LetterMangment/CreateLetter", letter);
            // A refused form comes back as a 200 page showing validation errors rather than as a
            // redirect, and nothing is saved; the count checked at 170 proves it.
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("field-validation-error", await refused.Content.ReadAsStringAsync());

            letter["LetterSubject"] = "with-reply-" + _run;
            Assert.Equal("/AdminArea/Draft", (await ali.PostForm("/AdminArea/LetterMangment/CreateLetter", letter)).Headers.Location.ToString());
            letter["LetterSubject"] = "no-reply-" + _run;
            // With ReplyStatus 0 a reply date is still posted, and the assertion on saved[1] shows
            // it is dropped rather than stored.
            letter["ReplyStatus"] = "0";
            letter["ReplyDate"] = "1405/02/30";
            Assert.Equal(HttpStatusCode.Redirect, (await ali.PostForm("/AdminArea/LetterMangment/CreateLetter", letter)).StatusCode);

            using (var context = _app.NewContext())
            {
                // Ordering by id puts the two accepted letters in the order they were posted, so
                // index 0 is the one with a reply date.
                var saved = context.Tbl_Letter.Where(l => l.UserID == ali.UserId).OrderBy(l => l.LetterID).ToList();
                Assert.Equal(new[] { "with-reply-" + _run, "no-reply-" + _run }, saved.Select(l => l.LetterSubject));
                // The posted Shamsi date is stored converted to a Gregorian DateTime by the same
                // helper.
                Assert.Equal(ConvertDateTime.ConvertShamsiToMiladi("1405/02/10"), saved[0].ReplyDate);
                Assert.Null(saved[1].ReplyDate);
                // The "1" form values bind to true for AttachmentStatus and ReplyStatus. The new
                // letter still counts as a draft, so IsInDraft is false.
                Assert.True(saved[0].AttachmentStatus && saved[0].ReplyStatus && !saved[0].IsInDraft);
                Assert.Equal(file, saved[0].LetterAttachmentFile);
            }
            // The Draft list renders the stored reply date back in its Shamsi form.
            Assert.Contains("1405/02/10", await ali.Page("/AdminArea/Draft"));
        }

        [Fact]
        public async Task TemplateIsMadeAndPickedIntoANewLetter()
        {
            var (ali, _) = await Clerk("ali");
            string title = "leave-" + _run;
            var added = await ali.PostForm("/AdminArea/DefaultFormLetter/AddNewDefaultFormLetter", new Dictionary<string, string>
            {
                ["AdminStrativeFormTitleLetter"] = title,
                ["AdminStrativeFormContentLetter"] = "please-" + _run
            });
            Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
            Assert.Contains(title, await ali.Page("/AdminArea/DefaultFormLetter"));
            // The template's content is written into a data-content attribute on the template
            // picker list.
            Assert.Contains("data-content=\"please-" + _run + "\"", await ali.Page("/AdminArea/LetterMangment/DefaultFormList"));
            // The reply is a JSON array of matching titles. Searching by the run suffix alone
            // matches only this test's template, so the array has exactly one element.
            Assert.Equal("[\"" + title + "\"]", await ali.Page("/AdminArea/LetterMangment/SearchInSubject?term=" + _run));

            int id;
            using (var context = _app.NewContext())
            {
                id = context.Tbl_AdminStrativeFormLetter.Single(f => f.AdminStrativeFormTitleLetter == title).AdminStrativeFormLetterID;
            }
            // Posted along with the Delete page URL as PostForm's third argument.
            var deleted = await ali.PostForm("/AdminArea/DefaultFormLetter/DeleteForm", new Dictionary<string, string> { ["AdminStrativeFormLetterID"] = id.ToString() },
                "/AdminArea/DefaultFormLetter/Delete?AdminStrativeFormLetterID=" + id);
            Assert.Equal("/AdminArea/DefaultFormLetter", deleted.Headers.Location.ToString());
            Assert.DoesNotContain(title, await ali.Page("/AdminArea/DefaultFormLetter"));
        }

        [Fact]
        public async Task TemplateOfAnotherUserCannotBeOpenedOrDeleted()
        {
            var (ali, _) = await Clerk("ali");
            var (reza, _) = await Clerk("reza");
            var form = new AdminStrativeFormLetter { UserID = ali.UserId, AdminStrativeFormTitleLetter = "mine-" + _run, AdminStrativeFormContentLetter = "x" };
            using (var context = _app.NewContext())
            {
                context.Tbl_AdminStrativeFormLetter.Add(form);
                context.SaveChanges();
            }
            // Reza asks for Ali's template by id. Both the delete page and the delete post send
            // him to ErrorView, and the row is checked to still exist.
            var opened = await reza.Client.GetAsync("/AdminArea/DefaultFormLetter/Delete?AdminStrativeFormLetterID=" + form.AdminStrativeFormLetterID);
            Assert.Equal("/AdminArea/Home/ErrorView", opened.Headers.Location.ToString());
            var deleted = await reza.PostForm("/AdminArea/DefaultFormLetter/DeleteForm", new Dictionary<string, string> { ["AdminStrativeFormLetterID"] = form.AdminStrativeFormLetterID.ToString() },
                "/AdminArea/DefaultFormLetter/AddNewDefaultFormLetter");
            Assert.Equal("/AdminArea/Home/ErrorView", deleted.Headers.Location.ToString());
            using (var context = _app.NewContext())
            {
                Assert.NotNull(context.Tbl_AdminStrativeFormLetter.Find(form.AdminStrativeFormLetterID));
            }
        }

        [Fact]
        public async Task DraftIsSentToAPostChosenInTheTreeAndReachesItsHolder()
        {
            var (ali, aliJob) = await Clerk("ali");
            var (reza, rezaJob) = await Clerk("reza");
            // IsInDraft is left false, so the letter shows on Ali's Draft page.
            var draft = new Letter { UserID = ali.UserId, LetterSubject = "draft-" + _run, LetterType = 1, ImmediatallyStatus = 1, ClassiffaicationStatus = 1, LetterCreateDate = DateTime.Now };
            using (var context = _app.NewContext())
            {
                context.Tbl_Letter.Add(draft);
                context.SaveChanges();
            }
            Assert.Contains(draft.LetterSubject, await ali.Page("/AdminArea/Draft"));
            // The send page embeds the post tree as JSON, and Reza's post must be among its ids.
            Assert.Contains("\"id\":\"" + rezaJob + "\"", await ali.Page("/AdminArea/Draft/SendLetter?LetterID=" + draft.LetterID));

            var sent = await ali.PostForm("/AdminArea/Draft/SendLetter", new Dictionary<string, string>
            {
                ["LetterID"] = draft.LetterID.ToString(),
                ["SelectedUserToSend"] = Tree(new[] { rezaJob })
            }, "/AdminArea/Draft/SendLetter?LetterID=" + draft.LetterID);
            Assert.Equal("/AdminArea/Draft", sent.Headers.Location.ToString());
            Assert.DoesNotContain(draft.LetterSubject, await ali.Page("/AdminArea/Draft"));
            using (var context = _app.NewContext())
            {
                // Sending numbers the letter as the sender's post id, a slash, then the letter id;
                // for example post 12 and letter 40 give "12/40".
                Assert.Equal(aliJob + "/" + draft.LetterID, context.Tbl_Letter.Find(draft.LetterID).LetterNumber);
            }
            Assert.Contains(draft.LetterSubject, await reza.Page("/AdminArea/LetterList"));
        }

        [Fact]
        public async Task ReceivedLetterIsPrintedMarkedReadAndReferredToAThirdUser()
        {
            var (ali, _) = await Clerk("ali");
            var (reza, rezaJob) = await Clerk("reza");
            var (sara, saraJob) = await Clerk("sara");
            int letter = SentLetter(ali, reza, "inbox-" + _run);
            // Reza's post now has a second active holder, which the refer tree must show only
            // once.
            SecondHolder(rezaJob);

            // Sara is neither sender nor receiver, so reading the letter redirects her instead of
            // returning a PDF.
            Assert.Equal(HttpStatusCode.Redirect, (await sara.Client.GetAsync("/AdminArea/LetterList/ReadLetter?LetterID=" + letter)).StatusCode);
            string print = await Print(reza, "/AdminArea/LetterList/ReadLetter?LetterID=" + letter);
            Assert.Contains("inbox-" + _run, print);
            Assert.Contains("post-ali-" + _run, print);
            using (var context = _app.NewContext())
            {
                // Opening the letter as its receiver flips ReadType on the send row.
                Assert.True(context.Tbl_LetterSend.Single(s => s.LetterID == letter).ReadType);
            }

            // mainUserId is Ali, the letter's author, carried through the referral so later rows
            // keep who wrote it.
            string tree = await reza.Page("/AdminArea/LetterList/ReferLetter?LetterID=" + letter + "&mainUserId=" + ali.UserId);
            Assert.Contains("\"id\":\"" + saraJob + "\"", tree);
            Assert.Single(Regex.Matches(tree, "\"id\":\"" + rezaJob + "\""));
            var refer = new Dictionary<string, string> { ["LetterID"] = letter.ToString(), ["SelectedUserToRefer"] = Tree(new[] { saraJob }), ["mainUserId"] = ali.UserId, ["Description"] = "see" };
            Assert.Equal("ok", await Json(await reza.Post("/AdminArea/LetterList/ReferallLetter", refer), "success"));
            // Posting the same referral again returns "repeat", so a duplicate referral to the
            // same post is refused.
            Assert.Equal("repeat", await Json(await reza.Post("/AdminArea/LetterList/ReferallLetter", refer), "success"));
            Assert.Contains("inbox-" + _run, await sara.Page("/AdminArea/ReciveLetterRefer"));
        }

        /// <summary>
        /// Each row is a query string, followed by whether each of the two letters should stay in
        /// Reza's inbox. The urgent letter differs from the old one in classification, immediacy,
        /// attachment, reply and read state. The old one has only its send date moved back. For
        /// example, readradio=0 keeps only the unread old letter. The last row searches a from/to
        /// range of one day, which keeps only the old letter.
        /// </summary>
        [Theory]
        [InlineData("classificationradio=2", true, false)]
        [InlineData("immediatelytype=1", false, true)]
        [InlineData("attachmentradio=1", true, false)]
        [InlineData("replyradio=1", true, false)]
        [InlineData("readradio=0", false, true)]
        [InlineData("searchTypeselected=1&inputsearch=urgent", true, false)]
        [InlineData("searchTypeselected=4&inputsearch=&fromdate=1404/01/10&todate=1404/01/10", false, true)]
        public async Task InboxFiltersKeepTheMatchingLetters(string filter, bool urgentShown, bool oldShown)
        {
            var (ali, _) = await Clerk("ali");
            var (reza, _) = await Clerk("reza");
            int urgent = SentLetter(ali, reza, "urgent-" + _run, l => { l.ClassiffaicationStatus = 2; l.ImmediatallyStatus = 3; l.AttachmentStatus = true; l.ReplyStatus = true; });
            int old = SentLetter(ali, reza, "old-" + _run);
            using (var context = _app.NewContext())
            {
                // The urgent letter is marked read so readradio=0 can tell the two apart.
                context.Tbl_LetterSend.Single(s => s.LetterID == urgent).ReadType = true;
                // The old letter is placed at 09:00 inside the ranged day, so a same-day from/to
                // range must cover the whole day to include it.
                context.Tbl_LetterSend.Single(s => s.LetterID == old).SentLetterDate = ConvertDateTime.ConvertShamsiToMiladi("1404/01/10").AddHours(9);
                context.SaveChanges();
            }
            string inbox = await reza.Page("/AdminArea/LetterList?" + filter);
            Assert.Equal(urgentShown, inbox.Contains("urgent-" + _run));
            Assert.Equal(oldShown, inbox.Contains("old-" + _run));
        }

        [Fact]
        public async Task LetterReferredToMeIsPrintedAndReferredOnward()
        {
            var (ali, aliJob) = await Clerk("ali");
            var (reza, _) = await Clerk("reza");
            var (sara, saraJob) = await Clerk("sara");
            int letter = SentLetter(ali, reza, "referred-" + _run);
            // Sara's post gets a second holder so her refer tree can be checked for a single
            // entry.
            SecondHolder(saraJob);
            using (var context = _app.NewContext())
            {
                // Seeds a referral as if Reza had passed Ali's letter on to Sara, with ReadType
                // stored as the number 1.
                context.Tbl_LetterRefereal.Add(new LetterRefereal { LetterID = letter, mainUserID = ali.UserId, ReferUserID = reza.UserId, RecieveReferUserID = sara.UserId, ReferDate = DateTime.Now, ReadType = 1 });
                context.SaveChanges();
            }
            Assert.Contains("referred-" + _run, await sara.Page("/AdminArea/ReciveLetterRefer"));
            // With readradio=1 the seeded referral is hidden from Sara's list.
            Assert.DoesNotContain("referred-" + _run, await sara.Page("/AdminArea/ReciveLetterRefer?readradio=1"));
            Assert.Contains("referred-" + _run, await Print(sara, "/AdminArea/ReciveLetterRefer/ReadLetter?LetterID=" + letter));

            string tree = await sara.Page("/AdminArea/ReciveLetterRefer/ReferLetter?LetterID=" + letter + "&mainUserId=" + ali.UserId);
            Assert.Contains("\"id\":\"" + aliJob + "\"", tree);
            Assert.Single(Regex.Matches(tree, "\"id\":\"" + saraJob + "\""));
            var refer = new Dictionary<string, string> { ["LetterID"] = letter.ToString(), ["SelectedUserToRefer"] = Tree(new[] { aliJob }), ["mainUserId"] = ali.UserId, ["Description"] = "back" };
            // This endpoint reports success under "message", while the LetterList one uses
            // "success".
            Assert.Equal("ok", await Json(await sara.Post("/AdminArea/ReciveLetterRefer/ReferallLetter", refer), "message"));
            // Referring back to Ali's post lands the letter in Ali's received-referrals list.
            Assert.Contains("referred-" + _run, await ali.Page("/AdminArea/ReciveLetterRefer"));
        }

        [Fact]
        public async Task LettersIReferredAreListedWithTheirReceiverAndPrinted()
        {
            var (ali, _) = await Clerk("ali");
            var (reza, _) = await Clerk("reza");
            var (sara, _) = await Clerk("sara");
            int letter = SentLetter(ali, reza, "onward-" + _run);
            using (var context = _app.NewContext())
            {
                context.Tbl_LetterRefereal.Add(new LetterRefereal { LetterID = letter, mainUserID = ali.UserId, ReferUserID = reza.UserId, RecieveReferUserID = sara.UserId, ReferDate = DateTime.Now, ReadType = 1 });
                context.SaveChanges();
            }
            // Decoded so the table cells can be matched as plain text.
            string list = WebUtility.HtmlDecode(await reza.Page("/AdminArea/LettetReferal"));
            Assert.Contains("<td>onward-" + _run + "</td>", list);
            // The receiver column shows first name and family joined by a space, which Clerk set
            // to the name and "F" plus the run suffix.
            Assert.Contains("<td>sara F" + _run + "</td>", list);
            // The referral was seeded with ReadType 1, and with readradio=1 it is left out of
            // Reza's list.
            Assert.DoesNotContain("onward-" + _run, await reza.Page("/AdminArea/LettetReferal?readradio=1"));
            Assert.Contains("onward-" + _run, await Print(reza, "/AdminArea/LettetReferal/ReadLetter?LetterID=" + letter));
        }
    }
}
