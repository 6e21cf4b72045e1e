/*
 * Exercises contractor registration and the assignment pages through HTTP, as a browser would:
 * operations given to contractors, contractors given to users, posts given to users, and unit
 * prices per operation. Outcomes are checked both in the rendered pages and in the database. Data
 * that needs no UI is written directly through a fresh context by the Add helpers, each tagged
 * with a Unique suffix so tests in the shared collection never pick up one another's rows. Posts
 * whose forms carry an antiforgery token go through Submit, which loads the form page to read it.
 * History links are scraped from pages with regexes and then loaded, and Hidden pulls the values
 * to post back out of the returned form.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// Contractors, their contract prices, the operations and supervising users they are given,
    /// and the org-chart posts given to users, driven through the pages as a browser does.
    /// </summary>
    [Collection("app")]
    public class ContractorAndAssignmentTests
    {
        /// <summary>
        /// Fixture shared by every test in the app collection, so data written here is visible to
        /// the others; this is why every name and number carries a Unique suffix.
        /// </summary>
        private readonly AppFactory _app;

        public ContractorAndAssignmentTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task ContractorIsRegisteredWithSignatureEditedDeactivatedAndDeleted()
        {
            // The contract number is the handle for this contractor; it is used for the list
            // lookup, the database lookup and the check after deletion.
            string number = "C-" + Unique();
            var browser = await _app.SignedIn("pey-" + Unique());
            var fields = ContractorForm(number);

            // The first add leaves newSignaturepathname empty and must come back with the message
            // asking for a signature first.
            string page = await browser.Follow(await browser.PostForm("/AdminArea/Peymankar/AddPeymankar", fields));
            Assert.Contains("ابتدا امضاء راانتخاب", page);

            // The signature is uploaded as a multipart post of a few bytes named sign.png, with
            // path naming the SignatureImage folder. The JSON reply's returnPath is the stored
            // file name, which the add form then expects in newSignaturepathname.
            var upload = new MultipartFormDataContent();
            upload.Add(new ByteArrayContent(new byte[] { 137, 80, 78, 71 }), "filearray", "sign.png");
            upload.Add(new StringContent("SignatureImage"), "path");
            var uploaded = JsonDocument.Parse(await (await browser.Client.PostAsync("/AdminArea/Peymankar/UploadImageFile", upload)).Content.ReadAsStringAsync());
            string signature = uploaded.RootElement.GetProperty("returnPath").GetString();
            fields["newSignaturepathname"] = signature;
            page = await browser.Follow(await browser.PostForm("/AdminArea/Peymankar/AddPeymankar", fields));
            Assert.Contains("پیمانکار با موفقیت ثبت گردید", page);
            // ListPageWith walks the paged list, so the check still passes when other contractors
            // push this one past page 1.
            Assert.Contains(number, await ListPageWith(browser, "/AdminArea/Peymankar", number));

            // The row's ID, read by contract number, drives the edit, details, deactivate and
            // delete URLs below.
            int id = Contractor(number).IDPeymankar;
            string edit = await browser.Page("/AdminArea/Peymankar/EditPeymankar?IDPeymankar=" + id);
            fields["IDPeymankar"] = id.ToString();
            // SabtDate and the signature name are copied from the hidden inputs of the edit form,
            // so the post sends back the values the page holds.
            fields["SabtDate"] = Hidden(edit, "SabtDate");
            fields["newSignaturepathname"] = Hidden(edit, "newSignaturepathname");
            // An empty contract amount must be refused with an invalid-value message; after the
            // amount is restored, the same post must redirect.
            fields["MonyGharardad"] = "";
            var refused = await browser.PostForm("/AdminArea/Peymankar/EditPeymankar", fields, "/AdminArea/Peymankar/EditPeymankar?IDPeymankar=" + id);
            Assert.Contains("is invalid", Decode(await refused.Content.ReadAsStringAsync()));
            fields["MonyGharardad"] = "6000000";
            fields["ComponyName"] = "شرکت ویرایش شده";
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostForm("/AdminArea/Peymankar/EditPeymankar", fields, "/AdminArea/Peymankar/EditPeymankar?IDPeymankar=" + id)).StatusCode);
            // The details page must show the edited company and the signature under
            // /Upload/SignatureImage, which proves the edit kept the uploaded file name.
            string details = Decode(await browser.Page("/AdminArea/Peymankar/PeymankarDetails?IdPeymankar=" + id));
            Assert.Contains("شرکت ویرایش شده", details);
            Assert.Contains("/Upload/SignatureImage/" + signature, details);

            // Posting Activity 1 for this contractor must leave it shown as inactive on the
            // details page.
            await browser.PostForm("/AdminArea/Peymankar/ActiveOrDeActivePeymankarPost", new Dictionary<string, string> { ["IDPeymankar"] = id.ToString(), ["Activity"] = "1" },
                "/AdminArea/Peymankar/ActiveOrDeActivePeymankar?Activity=1&IDPeymankar=" + id);
            Assert.Contains("<td>غیرفعال</td>", Decode(await browser.Page("/AdminArea/Peymankar/PeymankarDetails?IdPeymankar=" + id)));

            await browser.PostForm("/AdminArea/Peymankar/DeletePey", new Dictionary<string, string> { ["IDPeymankar"] = id.ToString() }, "/AdminArea/Peymankar/Delete?IDPeymankar=" + id);
            // After deletion, ListPageWith must run out of pages without finding the number.
            Assert.Null(await ListPageWith(browser, "/AdminArea/Peymankar", number));
            // Removes the uploaded file from the web root's Upload/SignatureImage folder so runs
            // leave no files behind.
            File.Delete(Path.Combine(_app.Services.GetRequiredService<IWebHostEnvironment>().WebRootPath, "Upload", "SignatureImage", signature));
        }

        [Fact]
        public async Task UnitPriceIsSavedForSelectedContractorsOnceTheOperationIsPickedFromItsCategory()
        {
            var browser = await _app.SignedIn("ghe-" + Unique());
            var first = AddContractor();
            var second = AddContractor();
            // A level-0 operation serves as the category. The next operation is nested under it by
            // passing the category's ID as its level, so the getOperation call below returns
            // exactly that child.
            var category = AddOperation(0);
            var operation = AddOperation(category.OpertionChartID);
            int vahed = AddVahed();
            // The contractors are selected as a comma-separated ID list, the form the price page
            // takes in its query string.
            string selected = first.IDPeymankar + "," + second.IDPeymankar;
            string formUrl = "/AdminArea/GheymatGharadadHajmOperation/AddGheymatGharadadHajmOperation?IDSelectPeymankar=" + selected;

            string list = Decode(await browser.Page("/AdminArea/GheymatGharadadHajmOperation"));
            Assert.Contains(first.NumberGharadad, list);
            // getOperation is the cascade endpoint. Posting the category ID must return a data
            // array holding exactly one option, the child operation, with its id and cname.
            var cascade = JsonDocument.Parse(await (await browser.Post("/AdminArea/GheymatGharadadHajmOperation/getOperation", Pairs(("id", category.OpertionChartID.ToString())))).Content.ReadAsStringAsync());
            var option = cascade.RootElement.GetProperty("data").EnumerateArray().Single();
            Assert.Equal(operation.OpertionChartID, option.GetProperty("id").GetInt32());
            Assert.Equal(operation.OpertionChartName, option.GetProperty("cname").GetString());

            // MonyGheymatVahed is the fourth pair and starts empty, so the first submit must
            // produce the enter-unit-price message. It is replaced by index below, so the order of
            // the pairs must not change.
            var price = Pairs(("IDSelectPeymankar", selected), ("OpertionChartID", operation.OpertionChartID.ToString()), ("IDVahed", vahed.ToString()), ("MonyGheymatVahed", ""), ("HajmGharadad", "50"), ("YearCreate", "1404"));
            string page = await browser.Follow(await Submit(browser, formUrl, "/AdminArea/GheymatGharadadHajmOperation/AddGheymatGharadadHajmOperationSabt", price));
            Assert.Contains("قیمت واحد را وارد کنید", page);

            price[3] = new KeyValuePair<string, string>("MonyGheymatVahed", "120000");
            page = await browser.Follow(await Submit(browser, formUrl, "/AdminArea/GheymatGharadadHajmOperation/AddGheymatGharadadHajmOperationSabt", price));
            Assert.Contains("تخصیص قیمت ها با موفقیت ثبت گردید", page);
            using (var context = _app.NewContext())
            {
                // One price row must exist per selected contractor, each holding the posted price
                // as a float.
                var rows = context.Tbl_GheymatGharadadHajmOperation.Where(g => g.OpertionChartID == operation.OpertionChartID).ToList();
                Assert.Equal(new[] { first.IDPeymankar, second.IDPeymankar }, rows.Select(g => g.IDPeymankar).OrderBy(i => i));
                Assert.All(rows, g => Assert.Equal(120000f, g.MonyGheymatVahed));
            }
        }

        [Fact]
        public async Task OperationIsAssignedToSelectedContractorsAndEnded()
        {
            var browser = await _app.SignedIn("ep-" + Unique());
            var first = AddContractor();
            var second = AddContractor();
            // Category then child, as in the price test: the inner call creates the category, and
            // its ID becomes the child's level.
            var operation = AddOperation(AddOperation(0).OpertionChartID);
            string selected = first.IDPeymankar + "," + second.IDPeymankar;
            string formUrl = "/AdminArea/EntesabPeymankar/AddEntesabToPeymankar?IDSelectPeymankar=" + selected;

            Assert.Contains(second.NumberGharadad, Decode(await browser.Page("/AdminArea/EntesabPeymankar")));
            // The form page embeds the operation tree as JSON nodes, so finding the id entry shows
            // the child is offered for selection.
            Assert.Contains("{\"id\":\"" + operation.OpertionChartID + "\"", Decode(await browser.Page(formUrl)));
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankar/AddEntesabToPeymankarSabt", Pairs(("IDSelectPeymankar", selected), ("OperitionID", operation.OpertionChartID.ToString())));

            // Both selected contractors must receive the assignment. The second contractor's
            // history shows the operation name, and the first's shows it active.
            string history = Decode(await browser.Page("/AdminArea/EntesabPeymankar/EntesabHistoriList?IDPeymankar=" + second.IDPeymankar));
            Assert.Contains(operation.OpertionChartName, history);
            history = Decode(await browser.Page("/AdminArea/EntesabPeymankar/EntesabHistoriList?IDPeymankar=" + first.IDPeymankar));
            Assert.Contains("<td>فعال</td>", history);

            // The end link is scraped from the first contractor's already-decoded history. Its
            // full path and query are reused both as the form page for the token and as the page
            // to read the hidden assignment ID from.
            string end = Regex.Match(history, "href=\"(/AdminArea/EntesabPeymankar/DeleteEntesabPeymankar\\?[^\"]+)\"").Groups[1].Value;
            history = await browser.Follow(await Submit(browser, end, "/AdminArea/EntesabPeymankar/DeleteEntesabPeymankar",
                Pairs(("EntesabPeymanKarID", Hidden(await browser.Page(end), "EntesabPeymanKarID")), ("IDPeymankar", first.IDPeymankar.ToString()))));
            // Ending the only assignment must leave it ended, with no active row remaining in the
            // history.
            Assert.Contains("<td>پایان یافته</td>", history);
            Assert.DoesNotContain("<td>فعال</td>", history);
        }

        [Fact]
        public async Task ContractorsAreAssignedToSelectedUsersAndEnded()
        {
            var browser = await _app.SignedIn("ept-" + Unique());
            var first = AddContractor();
            var second = AddContractor();
            var other = await _app.SignedIn("ept-" + Unique());
            // Both users are selected; the browser's own ID also fills userId in the form URL.
            string users = browser.UserId + "," + other.UserId;
            string formUrl = "/AdminArea/EntesabPeymankarToUser/AddEntesabToUser?userId=" + browser.UserId + "&IDSelectUser=" + users;

            Assert.Contains(other.UserId, await browser.Page("/AdminArea/EntesabPeymankarToUser"));
            Assert.Contains(first.NumberGharadad, Decode(await browser.Page(formUrl)));
            // IDPeymankarSelect is repeated once per contractor, the way checked boxes are posted.
            // A dictionary could not hold the repeated key, which is why Pairs builds a list.
            string history = await browser.Follow(await Submit(browser, formUrl, "/AdminArea/EntesabPeymankarToUser/AddEntesabToUserSabt",
                Pairs(("IDSelectUser", users), ("UserID", browser.UserId), ("IDPeymankarSelect", first.IDPeymankar.ToString()), ("IDPeymankarSelect", second.IDPeymankar.ToString()))));
            Assert.Contains(first.NumberGharadad, history);

            history = Decode(await browser.Page("/AdminArea/EntesabPeymankarToUser/EntesabHistoriList?userId=" + other.UserId));
            Assert.Contains(first.NumberGharadad, history);
            Assert.Contains(second.NumberGharadad, history);
            // Regex.Match takes the first end link in the other user's history, which ends one of
            // that user's two contractor assignments.
            string end = WebUtility.HtmlDecode(Regex.Match(history, "href=\"(/AdminArea/EntesabPeymankarToUser/DeleteEntesabToUser\\?[^\"]+)\"").Groups[1].Value);
            string form = await browser.Page(end);
            history = await browser.Follow(await Submit(browser, end, "/AdminArea/EntesabPeymankarToUser/DeleteEntesabToUser",
                Pairs(("UserEntesabUserToPeymankarID", Hidden(form, "UserEntesabUserToPeymankarID")), ("userId", other.UserId))));
            // Exactly one ended row and one active row must remain, showing that ending touches
            // only the chosen assignment.
            Assert.Single(Regex.Matches(history, "<td>پایان یافته</td>"));
            Assert.Single(Regex.Matches(history, "<td>فعال</td>"));
        }

        [Fact]
        public async Task PostIsGivenFromTheTreeAndEndedBeforeAnother()
        {
            var browser = await _app.SignedIn("job-" + Unique());
            // The post is written directly to the jobs table at level 1. The target is a second
            // signed-in account, so the user exists.
            var job = AddJob();
            var user = await _app.SignedIn("job-" + Unique());
            string historyUrl = "/AdminArea/AddEntesabJobToUser/JobHistoriList?userId=" + user.UserId;
            string formUrl = "/AdminArea/AddEntesabJobToUser/AddJobEntesabToUser?userid=" + user.UserId;

            Assert.NotNull(await ListPageWith(browser, "/AdminArea/AddEntesabJobToUser", user.UserId));
            // Before any post is given, the user's history offers the link to give one.
            Assert.Contains("AddJobEntesabToUser?userid=" + user.UserId, await browser.Page(historyUrl));
            Assert.Contains("{\"id\":\"" + job.jobsChartID + "\"", Decode(await browser.Page(formUrl)));
            string history = await browser.Follow(await Submit(browser, formUrl, "/AdminArea/AddEntesabJobToUser/AddJobEntesabToUser",
                Pairs(("UserID", user.UserId), ("jobsChartID", job.jobsChartID.ToString()))));
            Assert.Contains(job.JobsChartName, history);
            Assert.Contains("<td>فعال</td>", history);
            // While a post is active, the history must not offer the add link; the last assertion
            // shows the link returning once the post has ended.
            Assert.DoesNotContain("AddJobEntesabToUser?userid=", history);

            // The scraped href is HTML-decoded before use so encoded ampersands in its query
            // become real separators.
            string end = WebUtility.HtmlDecode(Regex.Match(history, "href=\"(/AdminArea/AddEntesabJobToUser/DeleteJobEntesabToUser\\?[^\"]+)\"").Groups[1].Value);
            string form = await browser.Page(end);
            history = await browser.Follow(await Submit(browser, end, "/AdminArea/AddEntesabJobToUser/DeleteJobEntesabToUserPost",
                Pairs(("UserEntesabJobID", Hidden(form, "UserEntesabJobID")), ("userId", user.UserId))));
            Assert.Contains("<td>پایان یافته</td>", history);
            Assert.Contains("AddJobEntesabToUser?userid=" + user.UserId, history);
        }

        [Fact]
        public async Task OperationAssignmentSkipsAnActiveDuplicateButNotAnEndedOne()
        {
            var browser = await _app.SignedIn("epd-" + Unique());
            var first = AddContractor();
            var second = AddContractor();
            var operation = AddOperation(AddOperation(0).OpertionChartID);
            // The form page is loaded only for its token, so its query names just one contractor
            // while the posts below select two.
            string formUrl = "/AdminArea/EntesabPeymankar/AddEntesabToPeymankar?IDSelectPeymankar=" + first.IDPeymankar;
            var assign = Pairs(("IDSelectPeymankar", first.IDPeymankar + "," + second.IDPeymankar), ("OperitionID", operation.OpertionChartID.ToString()));

            // The operation is first given to the first contractor alone, then to both. The first
            // contractor must still have a single active row because an active duplicate is
            // skipped, while the second contractor gets its own row.
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankar/AddEntesabToPeymankarSabt", Pairs(("IDSelectPeymankar", first.IDPeymankar.ToString()), ("OperitionID", operation.OpertionChartID.ToString())));
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankar/AddEntesabToPeymankarSabt", assign);
            Assert.Equal(new[] { true }, Assignments(first.IDPeymankar));
            Assert.Equal(new[] { true }, Assignments(second.IDPeymankar));

            using (var context = _app.NewContext())
            {
                // The assignment is ended through the repository directly, bypassing the UI. The
                // false entry asserted below shows the row is kept and marked ended, not removed.
                new UserJobRepository(context).DeleteJobFromPeymankar(context.Tbl_EntesabPeymankar.Single(e => e.IDPeymankar == first.IDPeymankar).EntesabPeymanKarID);
            }
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankar/AddEntesabToPeymankarSabt", assign);
            // Oldest first: the ended row, then a new active row, because an ended duplicate does
            // not block a new assignment.
            Assert.Equal(new[] { false, true }, Assignments(first.IDPeymankar));
            Assert.Equal(new[] { true }, Assignments(second.IDPeymankar));
        }

        [Fact]
        public async Task UserAssignmentSkipsAnActiveDuplicateButNotAnEndedOne()
        {
            var browser = await _app.SignedIn("eptd-" + Unique());
            var contractor = AddContractor();
            var other = await _app.SignedIn("eptd-" + Unique());
            // As in the operation test, the form page only supplies the token, so it selects one
            // user while the posts select two.
            string formUrl = "/AdminArea/EntesabPeymankarToUser/AddEntesabToUser?userId=" + browser.UserId + "&IDSelectUser=" + browser.UserId;
            var both = Pairs(("IDSelectUser", browser.UserId + "," + other.UserId), ("UserID", browser.UserId), ("IDPeymankarSelect", contractor.IDPeymankar.ToString()));

            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankarToUser/AddEntesabToUserSabt", Pairs(("IDSelectUser", browser.UserId), ("UserID", browser.UserId), ("IDPeymankarSelect", contractor.IDPeymankar.ToString())));
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankarToUser/AddEntesabToUserSabt", both);
            Assert.Equal(new[] { true }, UserAssignments(browser.UserId));
            Assert.Equal(new[] { true }, UserAssignments(other.UserId));

            using (var context = _app.NewContext())
            {
                // DeleteOprationFromUser ends this user's contractor assignment; the row stays
                // with status false, as the next assertions show.
                new UserJobRepository(context).DeleteOprationFromUser(context.Tbl_EntesabPeymankarToUser.Single(e => e.UserID == browser.UserId).UserEntesabUserToPeymankarID);
            }
            await Submit(browser, formUrl, "/AdminArea/EntesabPeymankarToUser/AddEntesabToUserSabt", both);
            // The ended row is kept and a fresh active one follows it, while the other user's
            // single active row is untouched.
            Assert.Equal(new[] { false, true }, UserAssignments(browser.UserId));
            Assert.Equal(new[] { true }, UserAssignments(other.UserId));
        }

        [Fact]
        public async Task UnitPriceIsKeptOncePerOperationAndYear()
        {
            var browser = await _app.SignedIn("ghd-" + Unique());
            var contractor = AddContractor();
            var operation = AddOperation(0);
            int vahed = AddVahed();
            string formUrl = "/AdminArea/GheymatGharadadHajmOperation/AddGheymatGharadadHajmOperation?IDSelectPeymankar=" + contractor.IDPeymankar;

            // Worked case: 100 and then 200 for the same year, then 300 for a later year. The
            // second post must be ignored, so the stored rows hold 100 and 300, one per year.
            foreach (var (price, year) in new[] { ("100", "1404"), ("200", "1404"), ("300", "1405") })
            {
                await Submit(browser, formUrl, "/AdminArea/GheymatGharadadHajmOperation/AddGheymatGharadadHajmOperationSabt",
                    Pairs(("IDSelectPeymankar", contractor.IDPeymankar.ToString()), ("OpertionChartID", operation.OpertionChartID.ToString()), ("IDVahed", vahed.ToString()),
                        ("MonyGheymatVahed", price), ("HajmGharadad", "10"), ("YearCreate", year)));
            }
            using (var context = _app.NewContext())
            {
                // Rows are ordered by year so the expected arrays line up with the posts.
                var rows = context.Tbl_GheymatGharadadHajmOperation.Where(g => g.IDPeymankar == contractor.IDPeymankar).OrderBy(g => g.YearCreate).ToList();
                Assert.Equal(new[] { "1404", "1405" }, rows.Select(g => g.YearCreate));
                Assert.Equal(new[] { 100f, 300f }, rows.Select(g => g.MonyGheymatVahed));
            }
        }

        [Fact]
        public async Task UserSearchPassesOverUsersWithoutAPersonnelCode()
        {
            string name = "usr-" + Unique();
            var browser = await _app.SignedIn(name);
            // Searching by the name the account signed in with must list the account's ID.
            Assert.Contains(browser.UserId, await browser.Page("/AdminArea/AddEntesabJobToUser?inputsearch=" + name));
        }

        [Fact]
        public async Task ContractorSearchPassesOverContractorsWithoutANationalCode()
        {
            var browser = await _app.SignedIn("pes-" + Unique());
            var found = AddContractor();
            // A second contractor has its national code cleared, so the search must get past a row
            // whose code is null and still find the first contractor by contract number.
            using (var context = _app.NewContext())
            {
                var other = AddContractor();
                other.CodeMeli = null;
                context.Update(other);
                context.SaveChanges();
            }
            Assert.Contains(found.NumberGharadad, await browser.Page("/AdminArea/Peymankar?inputsearch=" + found.NumberGharadad));
        }

        private static string Unique()
        {
            // Eight hex digits of a new GUID, e.g. 3fa85f64, tag every record so lookups by name
            // or number hit only this test's rows.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static string Decode(string html)
        {
            return WebUtility.HtmlDecode(html);
        }

        private static string Hidden(string html, string name)
        {
            // Finds the first tag whose name attribute matches, takes the value that follows it
            // inside the same tag, and decodes entities. It relies on name coming before value,
            // and a missing field yields an empty string, since an unmatched group's Value is
            // empty.
            return WebUtility.HtmlDecode(Regex.Match(html, "name=\"" + name + "\"[^>]*?value=\"([^\"]*)\"").Groups[1].Value);
        }

        private static List<KeyValuePair<string, string>> Pairs(params (string Key, string Value)[] fields)
        {
            // Builds an ordered list rather than a dictionary so a key can repeat and a pair can
            // be replaced by position.
            return fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)).ToList();
        }

        /// <summary>
        /// Posts the fields, repeated names as a browser sends checked boxes, with the antiforgery
        /// token of the form page.
        /// </summary>
        private static async Task<HttpResponseMessage> Submit(Browser browser, string formUrl, string url, List<KeyValuePair<string, string>> fields)
        {
            // Copies the caller's list so adding the token leaves it unchanged; the price tests
            // reuse their list for several submits.
            var values = new List<KeyValuePair<string, string>>(fields);
            // The form page is fetched again on every call, so each post carries the token the
            // page currently holds.
            values.Add(new KeyValuePair<string, string>("__RequestVerificationToken", Hidden(await browser.Page(formUrl), "__RequestVerificationToken")));
            return await browser.Post(url, values);
        }

        /// <summary>
        /// The page of the list that shows the text, or null when no page does.
        /// </summary>
        private static async Task<string> ListPageWith(Browser browser, string url, string text)
        {
            // Pages are requested from 1 upward with no upper bound. On page 2, for example, the
            // loop stops unless the pager offers an option with value 3, so the last page ends the
            // search.
            for (int page = 1; ; page++)
            {
                string html = Decode(await browser.Page(url + "?page=" + page));
                if (html.Contains(text))
                {
                    return html;
                }
                if (!html.Contains("value=\"" + (page + 1) + "\">صفحه"))
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates the Office, Dastgah and NoeeMojri rows the contractor form refers to, then
        /// returns field values naming them by their new IDs. The empty signature name makes the
        /// first add in the registration test fail.
        /// </summary>
        private Dictionary<string, string> ContractorForm(string number)
        {
            int office, dastgah, noee;
            using (var context = _app.NewContext())
            {
                var o = new Office { OfficeChartName = "اداره " + number };
                var d = new Dastgah { NameDastgah = "ادوات " + number };
                var n = new NoeeMojri { NameNoeeMojri = "مجری " + number };
                context.AddRange(o, d, n);
                // SaveChanges fills in the generated keys, which is why the IDs are read only
                // after it.
                context.SaveChanges();
                office = o.OfficeChartID;
                dastgah = d.IDNameDastgah;
                noee = n.IDNoeeMojri;
            }
            return new Dictionary<string, string>
            {
                ["NamePeymankar"] = "حسن",
                ["FamilyPeymankar"] = "کریمی",
                ["FatherName"] = "احمد",
                ["CodeMeli"] = "1234567890",
                ["ComponyName"] = "شرکت آبادان",
                ["Mobile"] = "09121234567",
                ["IDNoeeMojri"] = noee.ToString(),
                ["OfficeChartID"] = office.ToString(),
                ["IDNameDastgah"] = dastgah.ToString(),
                ["NumberGharadad"] = number,
                ["YearCreate"] = "1404",
                ["MonyGharardad"] = "5000000",
                ["DateGharardad"] = "1404/01/15",
                ["StartGharardad"] = "1404/01/20",
                ["EndGharardad"] = "1404/12/29",
                ["newSignaturepathname"] = ""
            };
        }

        private PeymankarUser Contractor(string number)
        {
            using (var context = _app.NewContext())
            {
                // The context is disposed on return, so the entity comes back no longer tracked.
                return context.Tbl_PeymankarUser.Single(p => p.NumberGharadad == number);
            }
        }

        /// <summary>
        /// Inserts a contractor directly, with new Office, Dastgah and NoeeMojri rows attached
        /// through its navigation properties. One SaveChanges writes all four rows and fills in
        /// IDPeymankar.
        /// </summary>
        private PeymankarUser AddContractor()
        {
            string number = "C-" + Unique();
            using (var context = _app.NewContext())
            {
                var contractor = new PeymankarUser
                {
                    NamePeymankar = "مریم",
                    FamilyPeymankar = "احمدی " + number,
                    FatherName = "علی",
                    ComponyName = "شرکت سبز",
                    CodeMeli = "2222222222",
                    NumberGharadad = number,
                    Activity = 1,
                    Office_FK = new Office { OfficeChartName = "اداره " + number },
                    Dastgah_FK = new Dastgah { NameDastgah = "ادوات " + number },
                    NoeeMojri_FK = new NoeeMojri { NameNoeeMojri = "مجری " + number }
                };
                context.Tbl_PeymankarUser.Add(contractor);
                context.SaveChanges();
                return contractor;
            }
        }

        private Operation AddOperation(int level)
        {
            using (var context = _app.NewContext())
            {
                // level is stored as OpertionChartLevel; callers pass 0 for a category, or a
                // category's ID to nest an operation under it.
                var operation = new Operation { OpertionChartName = "عملیات " + Unique(), OpertionChartLevel = level };
                context.Tbl_Opertion.Add(operation);
                context.SaveChanges();
                return operation;
            }
        }

        private JobsChart AddJob()
        {
            using (var context = _app.NewContext())
            {
                // Level 1 places the post directly under the root, so the assignment form's tree
                // offers it.
                var job = new JobsChart { JobsChartName = "پست " + Unique(), JobsChartLevel = 1 };
                context.Tbl_Jobs.Add(job);
                context.SaveChanges();
                return job;
            }
        }

        private int AddVahed()
        {
            using (var context = _app.NewContext())
            {
                // The Unique suffix keeps unit names distinct, and the caller needs only the
                // generated ID.
                var vahed = new Vahed { NameVahed = "هکتار " + Unique() };
                context.Tbl_Vahed.Add(vahed);
                context.SaveChanges();
                return vahed.IDVahed;
            }
        }

        /// <summary>
        /// The status of each operation assignment of the contractor, oldest first.
        /// </summary>
        private bool[] Assignments(int contractor)
        {
            using (var context = _app.NewContext())
            {
                // StstusEntesabPeymankar is true while an assignment is active and false once it
                // has been ended, as the duplicate tests rely on.
                return context.Tbl_EntesabPeymankar.Where(e => e.IDPeymankar == contractor).OrderBy(e => e.EntesabPeymanKarID).Select(e => e.StstusEntesabPeymankar).ToArray();
            }
        }

        private bool[] UserAssignments(string userId)
        {
            using (var context = _app.NewContext())
            {
                // Same as Assignments but for user assignments: the statuses in key order, true
                // for active and false for ended.
                return context.Tbl_EntesabPeymankarToUser.Where(e => e.UserID == userId).OrderBy(e => e.UserEntesabUserToPeymankarID).Select(e => e.StstusEntesab).ToArray();
            }
        }
    }
}
