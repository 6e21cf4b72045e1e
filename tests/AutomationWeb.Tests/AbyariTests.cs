/*
 * Exercises the irrigation pages end to end through signed-in browsers against the shared
 * application, checking both the HTML or JSON each action returns and the rows it leaves in the
 * database. Each test builds its own users, posts, farms, contractors and records with the private
 * helpers, all tagged with a per-instance run suffix so rows from different tests never collide.
 * Some steps go through the pages, for example saving, sending, editing and approving. Others are
 * inserted straight into the context to set up a state quickly, for example a closed record, a
 * send or a referral. Signature images written to the web root are listed and removed again when
 * the instance is disposed.
 */
using AutomationWeb.CommenLayer.PublicClass;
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
    /// Irrigation and fertilising records and their statements between signed-in users who hold
    /// posts: written by one, sent to a second, referred to a third, approved and printed.
    /// </summary>
    [Collection("app")]
    public class AbyariTests : IDisposable
    {
        /// <summary>
        /// Shamsi year and month of the moment the type is initialised, shared by every test;
        /// records, forms and report queries all use these so the pages filter them into the
        /// current period.
        /// </summary>
        private static readonly string Year = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy");
        private static readonly string Month = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "MM");

        /// <summary>
        /// Shared application fixture from the "app" collection; it supplies signed-in browsers,
        /// new database contexts and the service provider.
        /// </summary>
        private readonly AppFactory _app;
        /// <summary>
        /// First eight hex digits of a fresh GUID. xUnit makes a new instance per test, so each
        /// test gets its own suffix, and every name, number and office it creates can be found
        /// again by that suffix alone.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Signature image paths written by NewClerk, deleted in Dispose after the test.
        /// </summary>
        private readonly List<string> _files = new List<string>();
        /// <summary>
        /// Running counter that makes contractor families and record numbers unique within one
        /// test; NewContractor and Record both increment it, so the values interleave, for example
        /// P1, then a record ending in -2.
        /// </summary>
        private int _count;

        /// <summary>
        /// Receives the collection fixture from xUnit; nothing else is initialised here.
        /// </summary>
        public AbyariTests(AppFactory app)
        {
            _app = app;
        }

        public void Dispose()
        {
            // Deletes each signature file this instance created, so the web root does not fill up
            // across runs.
            _files.ForEach(File.Delete);
        }

        [Fact]
        public async Task RecordsAreRegisteredClosedSentEditedPrintedAndDeleted()
        {
            // Two users with separate posts: one creates the records and the other is the receiver
            // the send tree must offer.
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            int farm1 = Farm(ali, "F1");
            int farm2 = Farm(ali, "F2");
            // The contractor is priced only for operation 12, the operation RecordForm posts.
            var contractor = NewContractor(ali, 12);
            // HtmlDecode turns entities back into characters so the farm numbers can be searched
            // as plain text; both farms must appear in the add form's list because both are
            // assigned to this user for the crop year.
            string form = WebUtility.HtmlDecode(await ali.Browser.Page("/AdminArea/AbyariSabt/AddAbyariSabt"));
            Assert.Contains("F1-" + _run, form);
            Assert.Contains("F2-" + _run, form);
            // The search takes part of the family name and returns a JSON array; the first hit
            // must carry the contractor id and the id of its first price row.
            var found = JsonDocument.Parse(await ali.Browser.Page("/AdminArea/AbyariSabt/SearchInPeymankar?term=" + contractor.Family)).RootElement[0];
            Assert.Equal(contractor.Id, found.GetProperty("idPeymankar").GetInt32());
            Assert.Equal(contractor.Price, found.GetProperty("idMonyGharadad").GetInt32());

            // Asks for the running totals of farm 1 for operation 12 with 2.5 done today. The
            // expected 0.25 equals 2.5 over the 10 cultivated hectares Farm gives every farm, and
            // the office name comes back under cname4.
            var totals = JsonDocument.Parse(await (await ali.Browser.Post("/AdminArea/AbyariSabt/getMazaree", new Dictionary<string, string>
            {
                ["id"] = farm1.ToString(), ["idgetidOpration"] = "12", ["getMonth"] = Month, ["getYear"] = Year, ["getEmroz"] = "2.5",
                ["getHektar"] = "0", ["getAbyaritakmily"] = "1", ["getKodTakmili"] = "0", ["getEmrozCod"] = "1"
            })).Content.ReadAsStringAsync()).RootElement;
            Assert.Equal(0.25, totals.GetProperty("va").GetDouble());
            Assert.Equal("Office-" + _run, totals.GetProperty("ataemroz_abyari")[0].GetProperty("cname4").GetString());
            // Saves one open record per farm from the same totals; a successful save redirects
            // with a msg query value.
            foreach (int farm in new[] { farm1, farm2 })
            {
                var saved = await ali.Browser.PostForm("/AdminArea/AbyariSabt/AddAbyariSabt", RecordForm(contractor, farm, totals));
                Assert.Contains("msg=", saved.Headers.Location.OriginalString);
            }
            // Farm id -1 must be refused: the redirect leads to a page that shows the
            // farm-selection message.
            var refused = await ali.Browser.PostForm("/AdminArea/AbyariSabt/AddAbyariSabt", RecordForm(contractor, -1, totals));
            Assert.Contains("مزرعه جهت آبیاری راانتخاب کنید", WebUtility.HtmlDecode(await ali.Browser.Page(refused.Headers.Location.OriginalString)));
            Abyari first;
            int second;
            // Reads the stored rows back. The first record must still be open (no end date),
            // because RecordForm posts an empty end date.
            using (var context = _app.NewContext())
            {
                first = context.Tbl_Abyari.Single(a => a.UserID == ali.Id && a.IDMazraee == farm1);
                second = context.Tbl_Abyari.Single(a => a.UserID == ali.Id && a.IDMazraee == farm2).AbyariID;
                Assert.Null(first.EndDateAmaliyat);
                Assert.Equal(0.25f, first.RandAbyari);
                Assert.Equal(Year, first.YearZeraee);
            }
            // The creator's list page shows the new record number.
            Assert.Contains(first.AbyariNumber, await ali.Browser.Page("/AdminArea/AbyariSabt"));

            // Picks the receiver's node from the send page's tree so the send posts exactly what
            // the page would.
            string node = await Node(ali.Browser, "/AdminArea/AbyariSabt/AbyariSend?AbyariID=" + first.AbyariID + "&mainUserId=" + ali.Id, reza);
            // The order of these three sends matters. While the record has no end date the send
            // answers NoTime; the GET to EtmamAbyariKodDahi closes it (it redirects); after that
            // the send is ok; a second identical send answers repeat.
            Assert.Equal("NoTime", await Json(await SendRecord(ali, first.AbyariID, node), "state"));
            Assert.Equal(HttpStatusCode.Redirect, (await ali.Browser.Client.GetAsync("/AdminArea/AbyariSabt/EtmamAbyariKodDahi?abyariId=" + first.AbyariID)).StatusCode);
            Assert.Equal("ok", await Json(await SendRecord(ali, first.AbyariID, node), "state"));
            Assert.Equal("repeat", await Json(await SendRecord(ali, first.AbyariID, node), "state"));
            // After the send there is exactly one send row, addressed to the receiver, and the
            // record's DraftType has become 2.
            using (var context = _app.NewContext())
            {
                Assert.Equal(reza.Id, context.Tbl_AbyariSend.Single(s => s.AbyariID == first.AbyariID).userId_reciver);
                Assert.Equal(2, context.Tbl_Abyari.Single(a => a.AbyariID == first.AbyariID).DraftType);
            }

            string editUrl = "/AdminArea/AbyariSabt/Edit?abyariId=" + first.AbyariID;
            // Scrapes hidden and text inputs whose type attribute comes before name and whose
            // value comes after it, HTML-decoding each value, so the edit post resends the form's
            // own values. Inputs written in any other shape are not captured.
            var fields = Regex.Matches(await ali.Browser.Page(editUrl), "<input type=\"(?:hidden|text)\" name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Sets the farm explicitly and changes today's amount from 2.5 to 4.5; all other
            // fields keep the scraped values.
            fields["IDMazraee"] = farm1.ToString();
            fields["EmrozAbyari"] = "4.5";
            // The third argument is the edit page itself, the page that shows this form.
            var edited = await ali.Browser.PostForm("/AdminArea/AbyariSabt/Edit", fields, editUrl);
            Assert.Equal(HttpStatusCode.OK, edited.StatusCode);
            // The edit must store 4.5 and keep the record number, and the end date set when the
            // record was closed must survive the edit.
            using (var context = _app.NewContext())
            {
                var stored = context.Tbl_Abyari.Single(a => a.AbyariID == first.AbyariID);
                Assert.Equal(4.5f, stored.EmrozAbyari);
                Assert.Equal(first.AbyariNumber, stored.AbyariNumber);
                Assert.NotNull(stored.EndDateAmaliyat);
            }

            // The daily print is queried by contractor full name, month and year. It must list
            // both farms, since both records share contractor and period, and show the edited 4.5
            // in a cell.
            string print = await ali.Browser.Page("/AdminArea/AbyariSabt/ReadAbyariKodDahi?abyariId=" + first.AbyariID + "&FullNamePeymankar=" + contractor.FullName + "&monthReport=" + Month + "&yearReport=" + Year);
            Assert.Contains("F1-" + _run, print);
            Assert.Contains("F2-" + _run, print);
            Assert.Contains("<td>4.5</td>", print);

            // Deletes the second record through its confirmation page; the row must then be gone.
            await ali.Browser.PostForm("/AdminArea/AbyariSabt/DeleteAbyari", new Dictionary<string, string> { ["AbyariID"] = second.ToString() }, "/AdminArea/AbyariSabt/Delete?AbyariID=" + second);
            Assert.False(_app.NewContext().Tbl_Abyari.Any(a => a.AbyariID == second));
        }

        [Fact]
        public async Task RecordWithABlankStartDateIsListedWithTheDateBlank()
        {
            var ali = await NewClerk("ali");
            // Hand-written totals with zero values stand in for a getMazaree reply, giving
            // RecordForm the three keys it reads without calling the page.
            var form = RecordForm(NewContractor(ali, 12), Farm(ali, "F1"), JsonDocument.Parse("{\"maxhectartotal\":0,\"va\":0,\"ataemroz_abyari\":[{\"cname4\":\"o\"}]}").RootElement);
            // An empty start date is posted on purpose; the save must still redirect with msg, and
            // the list must still render the row.
            form["StartDateAmaliyat"] = "";
            Assert.Contains("msg=", (await ali.Browser.PostForm("/AdminArea/AbyariSabt/AddAbyariSabt", form)).Headers.Location.OriginalString);
            Assert.Contains(_app.NewContext().Tbl_Abyari.Single(a => a.UserID == ali.Id).AbyariNumber, await ali.Browser.Page("/AdminArea/AbyariSabt"));
        }

        [Fact]
        public async Task ReceiverRefersApprovesAndPrintsOnlyTheirOwnSend()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            var sara = await NewClerk("sara");
            var other = await NewClerk("other");
            var contractor = NewContractor(ali, 12);
            // The record is inserted already closed and sent; the pages are only used for the
            // receiver's steps.
            int record = Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now);
            Send(record, ali, reza, DateTime.Now);
            // A second send to an unrelated user lets the test check afterwards that the
            // receiver's actions touch only their own send row.
            Send(record, ali, other, DateTime.Now);
            Assert.Contains("F1-" + _run, await reza.Browser.Page("/AdminArea/AbyariList"));

            // The refer tree comes from the receiver's own list controller, not the creator's send
            // page.
            string node = await Node(reza.Browser, "/AdminArea/AbyariList/ReferAbyari?AbyariID=" + record + "&mainUserId=" + ali.Id, sara);
            var referred = await reza.Browser.Post("/AdminArea/AbyariList/ReferallAbyari", new Dictionary<string, string>
            {
                ["AbyariID"] = record.ToString(), ["SelectedUserToRefer"] = node, ["mainUserId"] = ali.Id, ["Description"] = "check"
            });
            Assert.Equal("ok", await Json(referred, "message"));
            // Approval posts the receiver's job id as loginjobId and answers with a redirect to
            // the list.
            Assert.Equal(HttpStatusCode.Redirect, (await reza.Browser.PostForm("/AdminArea/AbyariList/TaeedAbyari", new Dictionary<string, string>
            {
                ["AbyariID"] = record.ToString(), ["mainUserId"] = ali.Id, ["loginjobId"] = reza.Job.ToString()
            }, "/AdminArea/AbyariList")).StatusCode);
            string print = await reza.Browser.Page("/AdminArea/AbyariList/ReadAbyariKodDahi?AbyariID=" + record + "&FullNamePeymankar=" + contractor.FullName + "&monthReport=" + Month + "&yearReport=" + Year);
            Assert.Contains("F1-" + _run, print);

            // The referral must name the third user as its receiver and carry the referring user's
            // job id as text and their signature id. The receiver's send row has all three flags
            // (sent, approved, read) set, while the other user's send row has none.
            using (var context = _app.NewContext())
            {
                var referral = context.Tbl_AbyariReferal.Single(r => r.AbyariID == record);
                Assert.Equal(sara.Id, referral.RecieveReferUserID);
                Assert.Equal(reza.Job.ToString(), referral.SenderJobID);
                Assert.Equal(reza.Id, referral.UserSenderSignaturID);
                var mine = context.Tbl_AbyariSend.Single(s => s.AbyariID == record && s.userId_reciver == reza.Id);
                var theirs = context.Tbl_AbyariSend.Single(s => s.AbyariID == record && s.userId_reciver == other.Id);
                Assert.True(mine.statusErsal && mine.statusTaeed && mine.ReadType);
                Assert.False(theirs.statusErsal || theirs.statusTaeed || theirs.ReadType);
            }
        }

        [Fact]
        public async Task ReferralIsForwardedToTheHolderItNamesApprovedAndPrinted()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            var sara = await NewClerk("sara");
            var mina = await NewClerk("mina");
            // This user shares the fourth user's post, so two holders of one post appear in the
            // tree; Node tells them apart only by the name and family in the node text.
            var dara = await NewClerk("dara", mina);
            var contractor = NewContractor(ali, 12);
            int record = Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now);
            Send(record, ali, reza, DateTime.Now);
            // Sets the sender signature on the referral, which the PDF checked later is expected
            // to show as the referring user's post.
            Refer(record, ali, reza, sara, DateTime.Now, r => r.UserSenderSignaturID = reza.Id);
            Assert.Contains("F1-" + _run, await sara.Browser.Page("/AdminArea/AbyariRecive"));
            // Opening the PDF once is what marks the referral as read, so the read flag is
            // asserted right after it.
            await Pdf(sara.Browser, "/AdminArea/AbyariRecive/ReadAbyari?abyariId=" + record);
            using (var context = _app.NewContext())
                Assert.Equal(1, context.Tbl_AbyariReferal.Single(r => r.AbyariID == record).ReadTypeRecive);

            // Forwarding must reach the named holder of the shared post, not the other holder.
            string node = await Node(sara.Browser, "/AdminArea/AbyariRecive/ReciveAbyari?AbyariID=" + record + "&mainUserId=" + ali.Id, dara);
            var forwarded = await sara.Browser.Post("/AdminArea/AbyariRecive/ReciveAbyari", new Dictionary<string, string>
            {
                ["AbyariID"] = record.ToString(), ["SelectedUserToRefer"] = node, ["mainUserId"] = ali.Id, ["Description"] = "on", ["userJobId"] = sara.Job.ToString()
            });
            Assert.Equal("ok", await Json(forwarded, "message"));
            Assert.Equal(HttpStatusCode.Redirect, (await sara.Browser.PostForm("/AdminArea/AbyariRecive/TaeedAbyari", new Dictionary<string, string>
            {
                ["AbyariID"] = record.ToString(), ["mainUserId"] = ali.Id, ["loginjobId"] = sara.Job.ToString()
            }, "/AdminArea/AbyariRecive")).StatusCode);

            // The PDF text must contain the farm and the posts of both the referring and the
            // receiving user.
            string pdf = await Pdf(sara.Browser, "/AdminArea/AbyariRecive/ReadAbyari?abyariId=" + record);
            Assert.Contains("F1-" + _run, pdf);
            Assert.Contains(reza.Post, pdf);
            Assert.Contains(sara.Post, pdf);
            string daily = await sara.Browser.Page("/AdminArea/AbyariRecive/ReadAbyariKodDahi?AbyariID=" + record + "&FullNamePeymankar=" + contractor.FullName + "&monthReport=" + Month + "&yearReport=" + Year);
            Assert.Contains("F1-" + _run, daily);

            // The received referral must be forwarded, approved, signed by the receiver and read.
            // A new referral sent by the receiver must name the user who shares the post.
            using (var context = _app.NewContext())
            {
                var received = context.Tbl_AbyariReferal.Single(r => r.AbyariID == record && r.RecieveReferUserID == sara.Id);
                Assert.True(received.statusErja && received.statusTaeedRecive);
                Assert.Equal(sara.Id, received.UserReciveSignaturID);
                Assert.Equal(1, received.ReadTypeRecive);
                Assert.Equal(dara.Id, context.Tbl_AbyariReferal.Single(r => r.AbyariID == record && r.ReferUserID == sara.Id).RecieveReferUserID);
            }
        }

        [Fact]
        public async Task MyReferralsAreListedWithTheirReceiverAndPrinted()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            var sara = await NewClerk("sara");
            var contractor = NewContractor(ali, 12);
            int record = Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now);
            Send(record, ali, reza, DateTime.Now);
            Refer(record, ali, reza, sara, DateTime.Now);

            // The referrals list shows the receiver's first name and family, decoded, next to the
            // farm number.
            string list = WebUtility.HtmlDecode(await reza.Browser.Page("/AdminArea/AbyariReferall"));
            Assert.Contains("sara F" + _run, list);
            Assert.Contains("F1-" + _run, list);
            Assert.Contains("F1-" + _run, await reza.Browser.Page("/AdminArea/AbyariReferall/ReadAbyariKodDahi?AbyariID=" + record + "&FullNamePeymankar=" + contractor.FullName + "&monthReport=" + Month + "&yearReport=" + Year));
        }

        [Fact]
        public async Task ReviewDocumentsAreListed()
        {
            var ali = await NewClerk("ali");
            var contractor = NewContractor(ali, 12);
            int record = Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now);
            // A review document needs a saved statement and a tax row first: SaveChanges fills
            // their identity keys, which the review row then references.
            using (var context = _app.NewContext())
            {
                var statement = new AbyariStatus { AbyariID = record, IDPeymankar = contractor.Id, UserID = ali.Id, NumberStatus = "S-" + _run, Jarimeh = 3, DateCreate = DateTime.Now };
                var tax = new Tax { TaxMeghdar = 9, CreateDate = DateTime.Now };
                context.AddRange(statement, tax);
                context.SaveChanges();
                context.Tbl_AbyariPResidegi.Add(new AbyariPResidegi { IDStatusAbyari = statement.IDStatusAbyari, TaxID = tax.TaxID, UserID = ali.Id, PeymankarID = contractor.Id, JobID = ali.Job, SendSanadDate = DateTime.Now, DateSendMoavenat = DateTime.Now });
                context.SaveChanges();
            }

            // The review list must show the contractor's full name taken from the linked
            // statement.
            Assert.Contains(contractor.FullName, WebUtility.HtmlDecode(await ali.Browser.Page("/AdminArea/AbyariPResidegi")));
        }

        [Fact]
        public async Task StatementIsSavedListedSentPrintedAndDeleted()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            // The contractor is priced for both operations, so each matrix entry has a price.
            var contractor = NewContractor(ali, 12, 13);
            int farm = Farm(ali, "F1");
            // Two records on the same farm and contractor, one per operation; the first statement
            // row is expected to point at the operation-12 record.
            int onTwelve = Record(ali, farm, contractor, 12, DateTime.Now);
            Record(ali, farm, contractor, 13, DateTime.Now);
            string number = "S-" + _run;
            string today = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // One matrix entry per operation with done 3, penalty 0.5, approved 2.5 and the amount
            // in words. Saving creates one statement row per entry, all sharing the posted number.
            var matrix = JsonSerializer.Serialize(new[]
            {
                new { operationId = 12, operatioName = "12", done = 3.0, penalty = 0.5, complete = 2.5, horof = "دو ممیز پنج" },
                new { operationId = 13, operatioName = "13", done = 3.0, penalty = 0.5, complete = 2.5, horof = "دو ممیز پنج" }
            });
            var saved = await ali.Browser.Post("/AdminArea/AbyariStatus/SaveMohasebat", new Dictionary<string, string>
            {
                ["getMonth"] = Month, ["getYear"] = Year, ["getDateAz"] = today, ["getDateTa"] = today, ["getIDCodeHazine"] = "0",
                ["getIDPeymankar"] = contractor.Id.ToString(), ["getDesc"] = "d", ["getNumber"] = number, ["matrix"] = matrix
            });
            Assert.Equal("ok", await Json(saved, "status"));
            List<AbyariStatus> rows;
            using (var context = _app.NewContext())
            {
                // Ordering by id puts the rows in matrix order, so index 0 is operation 12 and
                // index 1 is operation 13.
                rows = context.Tbl_AbyariStatus.Where(s => s.NumberStatus == number).OrderBy(s => s.IDStatusAbyari).ToList();
            }
            Assert.Equal(2, rows.Count);
            Assert.Equal(onTwelve, rows[0].AbyariID);
            Assert.Equal(Year, rows[0].YearZeraee);
            Assert.Contains(number, await ali.Browser.Page("/AdminArea/AbyariStatus"));

            // Sends the first row; the send also gives it a document number made of the creator's
            // job id, a slash and the row id, checked at the end.
            string node = await Node(ali.Browser, "/AdminArea/AbyariStatus/AbyariStatusSend?idstatusabyari=" + rows[0].IDStatusAbyari + "&mainUserId=" + ali.Id, reza);
            var sent = await ali.Browser.Post("/AdminArea/AbyariStatus/AbyariStatusSend", new Dictionary<string, string>
            {
                ["getIDStatusAbyaei"] = rows[0].IDStatusAbyari.ToString(), ["getDesc"] = "to check", ["getSelectedUserToSent"] = node
            });
            Assert.Equal("ok", await Json(sent, "status"));
            // The statement print is looked up by contractor name, number, day range and period;
            // it must label both operations.
            string print = WebUtility.HtmlDecode(await ali.Browser.Page("/AdminArea/AbyariStatus/ReadAbyariStatusKodDahi?fullnamepeymankar=" + contractor.FullName + "&NumberStatus=" + number
                + "&DateAz=" + today + "&DateTa=" + today + "&Month=" + Month + "&Year=" + Year));
            Assert.Contains("عملیات 12", print);
            Assert.Contains("عملیات 13", print);
            // Deletes only the second row; the first must keep its send and document number.
            await ali.Browser.PostForm("/AdminArea/AbyariStatus/DeleteAbyariStatus", new Dictionary<string, string> { ["IDStatusAbyari"] = rows[1].IDStatusAbyari.ToString() },
                "/AdminArea/AbyariStatus/Delete?IDStatusAbyari=" + rows[1].IDStatusAbyari);

            using (var context = _app.NewContext())
            {
                Assert.Equal(reza.Id, context.Tbl_AbyariStatusSend.Single(s => s.AbyariStatusID == rows[0].IDStatusAbyari).userId_reciver);
                Assert.Equal(ali.Job + "/" + rows[0].IDStatusAbyari, context.Tbl_AbyariStatus.Single(s => s.IDStatusAbyari == rows[0].IDStatusAbyari).NumberDoc);
                Assert.False(context.Tbl_AbyariStatus.Any(s => s.IDStatusAbyari == rows[1].IDStatusAbyari));
            }
        }

        [Fact]
        public async Task StatementCalculationShowsTheTypedValuesWithTheMonthsSupplementary()
        {
            var ali = await NewClerk("ali");
            var contractor = NewContractor(ali, 12);
            // The only record carries a stored supplementary amount of 1.5.
            Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now, a => a.Abyaritakmily = 1.5f);
            // Four fields the user types into the statement form; the form must render each as a
            // number input that accepts decimals.
            var typed = new[] { ("pasAnjamShodehAbKhakPlant", "10"), ("pasjarimehAbKhakPlant", "2"), ("pasTaeedShodehAbKhakPlant", "8"), ("sumTakmili_AnjamShodeKhakPlant", "11") };
            string form = await ali.Browser.Page("/AdminArea/AbyariStatus/AddAbyariSabtStatus");
            Assert.All(typed, t => Assert.Contains("type=\"number\" step=\"any\" name=\"" + t.Item1 + "\"", form));
            // The typed values go to the calculation as query parameters next to the contractor
            // and period.
            string page = await ali.Browser.Page("/AdminArea/AbyariStatus/Mohasebeh?getidPeymankar=" + contractor.Id + "&getMonth=" + Month + "&getYear=" + Year + string.Concat(typed.Select(t => "&" + t.Item1 + "=" + t.Item2)));
            // The table cells must read, in order: the typed 10 and 2, then 11.5, which is the
            // typed 11 plus the record's 1.5, then 9.
            Assert.Equal(new[] { "10", "2", "11.5", "9" }, Regex.Matches(page, "<td>([^<]*)</td>").Select(m => m.Groups[1].Value));
        }

        [Fact]
        public async Task StatementIsReferredForwardedApprovedAndPrintedThroughTheCartables()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            var sara = await NewClerk("sara");
            var mina = await NewClerk("mina");
            var other = await NewClerk("other");
            var contractor = NewContractor(ali, 12);
            // A statement is inserted over a closed record, then sent to the receiver and to an
            // unrelated user.
            int statement = Statement(ali, Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now), contractor);
            SendStatement(statement, ali, reza, DateTime.Now);
            SendStatement(statement, ali, other, DateTime.Now);
            string number = "S-" + _run;
            // One relative print URL serves all three statement controllers, each under its own
            // prefix.
            string print = "ReadAbyariStatusKodDahi?IDStatusAbyari=" + statement + "&fullnamepeymankar=" + contractor.FullName + "&NumberStatus=" + number + "&Month=" + Month + "&Year=" + Year;

            Assert.Contains(number, await reza.Browser.Page("/AdminArea/AbyariStatusList"));
            // The receiver refers the statement to the third user; this reply reports success
            // under result, not message.
            string toSara = await Node(reza.Browser, "/AdminArea/AbyariStatusList/ReferAbyariStatus?IDStatusAbyari=" + statement + "&mainUserId=" + ali.Id, sara);
            Assert.Equal("ok", await Json(await reza.Browser.Post("/AdminArea/AbyariStatusList/ReferAbyariStatus", new Dictionary<string, string>
            {
                ["IDStatusAbyari"] = statement.ToString(), ["SelectedUserToRefer"] = toSara, ["mainUserId"] = ali.Id, ["Description"] = "check"
            }), "result"));
            Assert.Equal(HttpStatusCode.Redirect, (await reza.Browser.PostForm("/AdminArea/AbyariStatusList/TaeedAbyaristatus", new Dictionary<string, string>
            {
                ["IDStatusAbyari"] = statement.ToString(), ["mainUserId"] = ali.Id, ["loginjobId"] = reza.Job.ToString()
            }, "/AdminArea/AbyariStatusList")).StatusCode);
            Assert.Contains("عملیات 12", WebUtility.HtmlDecode(await reza.Browser.Page("/AdminArea/AbyariStatusList/" + print)));

            // The third user sees the statement in the received cartable and forwards it to the
            // fourth.
            Assert.Contains(number, await sara.Browser.Page("/AdminArea/AbyariReciveStatus"));
            string toMina = await Node(sara.Browser, "/AdminArea/AbyariReciveStatus/ReciveStatusAbyari?IDStatusAbyari=" + statement + "&mainUserId=" + ali.Id, mina);
            Assert.Equal("ok", await Json(await sara.Browser.Post("/AdminArea/AbyariReciveStatus/ReciveStatusAbyari", new Dictionary<string, string>
            {
                ["IDStatusAbyari"] = statement.ToString(), ["SelectedUserToRefer"] = toMina, ["mainUserId"] = ali.Id, ["Description"] = "on", ["userJobId"] = sara.Job.ToString()
            }), "result"));
            Assert.Equal(HttpStatusCode.Redirect, (await sara.Browser.PostForm("/AdminArea/AbyariReciveStatus/TaeedAbyariStatus", new Dictionary<string, string>
            {
                ["IDStatusAbyari"] = statement.ToString(), ["mainUserId"] = ali.Id, ["loginjobId"] = sara.Job.ToString()
            }, "/AdminArea/AbyariReciveStatus")).StatusCode);
            Assert.Contains("عملیات 12", WebUtility.HtmlDecode(await sara.Browser.Page("/AdminArea/AbyariReciveStatus/" + print)));

            // The referring user's referral list shows the statement and can print it.
            Assert.Contains(number, await reza.Browser.Page("/AdminArea/AbyariStatusReferall"));
            Assert.Contains("عملیات 12", WebUtility.HtmlDecode(await reza.Browser.Page("/AdminArea/AbyariStatusReferall/" + print)));

            // As with records: only the acting receiver's send row is marked; the received
            // referral is forwarded, approved and read; and the forward names the fourth user.
            using (var context = _app.NewContext())
            {
                var mine = context.Tbl_AbyariStatusSend.Single(s => s.AbyariStatusID == statement && s.userId_reciver == reza.Id);
                var theirs = context.Tbl_AbyariStatusSend.Single(s => s.AbyariStatusID == statement && s.userId_reciver == other.Id);
                Assert.True(mine.statusErsal && mine.statusTaeed && mine.ReadType);
                Assert.False(theirs.statusErsal || theirs.statusTaeed || theirs.ReadType);
                var received = context.Tbl_AbyariStatusReferal.Single(r => r.AbyariStatusID == statement && r.RecieveReferUserID == sara.Id);
                Assert.True(received.statusErja && received.statusTaeedRecive);
                Assert.Equal(1, received.ReadTypeRecive);
                Assert.Equal(mina.Id, context.Tbl_AbyariStatusReferal.Single(r => r.AbyariStatusID == statement && r.ReferUserID == sara.Id).RecieveReferUserID);
            }
        }

        [Fact]
        public async Task ScheduleIsEnteredThroughTheOfficeOperationAndFarmCascades()
        {
            var ali = await NewClerk("ali");
            // The cascade expects fixed office and operation ids that the test itself does not
            // insert: the add page lists an office, an office id gives an operation, and getOffice
            // gives an office.
            string page = WebUtility.HtmlDecode(await ali.Browser.Page("/AdminArea/AbyariZamanbadiKarkard/AddAbyariZamanbadiKarkard"));
            Assert.Contains("اداره 5", page);
            Assert.Contains("\"opertionChartID\":12", await (await ali.Browser.Post("/AdminArea/AbyariZamanbadiKarkard/getOperation", new Dictionary<string, string> { ["id"] = "4" })).Content.ReadAsStringAsync());
            Assert.Contains("\"officeChartID\":6", await (await ali.Browser.Post("/AdminArea/AbyariZamanbadiKarkard/getOffice", new Dictionary<string, string> { ["idd"] = "1" })).Content.ReadAsStringAsync());
            int farmNode;
            using (var context = _app.NewContext())
            {
                // A two-level farm tree: a group node, then a child whose MazareeLevel holds the
                // group's id. getMazaree with the group id must list the child's id and number.
                int farm = Farm(ali, "F1");
                var group = new MazareeManage { IDMazareeKshtShodeh = farm, NumberMazraee = "G-" + _run, MazareeLevel = 1 };
                context.Tbl_MazareeManage.Add(group);
                context.SaveChanges();
                var node = new MazareeManage { IDMazareeKshtShodeh = farm, NumberMazraee = "F1-" + _run, MazareeLevel = group.IDMazraeeManage };
                context.Tbl_MazareeManage.Add(node);
                context.SaveChanges();
                farmNode = node.IDMazraeeManage;
                var farms = await ali.Browser.Post("/AdminArea/AbyariZamanbadiKarkard/getMazaree", new Dictionary<string, string> { ["idm"] = group.IDMazraeeManage.ToString() });
                Assert.Contains("\"idMazraeeManage\":" + farmNode + ",\"numberMazraee\":\"F1-" + _run + "\"", await farms.Content.ReadAsStringAsync());
            }

            // Dates are posted in ISO form. The record is keyed by the child node's id, not the
            // planted farm id.
            var saved = await ali.Browser.PostForm("/AdminArea/AbyariZamanbadiKarkard/AddAbyariZamanbadiKarkard", new Dictionary<string, string>
            {
                ["OfficeChartID"] = "5", ["OpertionChartID"] = "12", ["IDMazraee"] = farmNode.ToString(), ["HektarAbyari"] = "7.5",
                ["MonthAbyari"] = Month, ["YearAbyari"] = Year, ["StartAbyari"] = "2026-01-10", ["EndAbyari"] = "2026-01-12"
            });
            Assert.Equal(HttpStatusCode.Redirect, saved.StatusCode);
            // The stored hectares and end date must match the post, and the creation time is set
            // by the server at save, within the last five minutes.
            var schedule = _app.NewContext().Tbl_AbyariZamanbandi.Single(z => z.IDMazraee == farmNode);
            Assert.Equal(7.5f, schedule.HektarAbyari);
            Assert.Equal(new DateTime(2026, 1, 12), schedule.EndAbyari);
            Assert.True(schedule.CreatDate > DateTime.Now.AddMinutes(-5));
        }

        /// <summary>
        /// Per priced operation of the contractor, over the records of the month and year made from
        /// the first day through the last: done is today's irrigation, fertilising, weeding and
        /// furrow mending, the penalty that of irrigation and fertilising, the approved amount done
        /// less the penalty, also in words.
        /// </summary>
        [Fact]
        public async Task StatementCountsThePricedOperationsOfTheContractorMonthAndPeriod()
        {
            // Each excluded case has its own record, so a leak of any one would change the totals.
            var ali = await NewClerk("ali");
            var contractor = NewContractor(ali, 12, 13);
            var someoneElse = NewContractor(ali, 12);
            int farm = Farm(ali, "F1");
            // Start and end of the queried period, both converted from Shamsi; only records
            // created in between count.
            DateTime from = ConvertDateTime.ConvertShamsiToMiladi("1404/02/01");
            DateTime to = ConvertDateTime.ConvertShamsiToMiladi("1404/02/10");
            // Builds a setter so every record gets the same side amounts. Per record, done is
            // today's amount plus 1 + 0.5 + 0.25, which is 1.75 on top, and the penalty is 0.5 +
            // 0.25, which is 0.75. The stored supplementary of 9 is never what the statement
            // reports.
            Action<Abyari> amounts(string month, float emroz) => a =>
            {
                a.Month = month;
                a.Year = "1404";
                a.EmrozAbyari = emroz;
                a.EmrozCod = 1;
                a.VajinAlafHarz = 0.5f;
                a.TarmimSarfaroo = 0.25f;
                a.JarimehAbyari = 0.5f;
                a.JarimehCood = 0.25f;
                a.Abyaritakmily = 9;
            };
            // Included: operation 12 at the period's first day, and at 23:00 on its last day,
            // which shows the end day counts in full.
            Record(ali, farm, contractor, 12, from.AddHours(8), amounts("02", 2));
            Record(ali, farm, contractor, 12, to.AddHours(23), amounts("02", 3));
            // Included under operation 13. The large amount gives a total with a thousands part
            // and a half, so the words conversion is exercised.
            Record(ali, farm, contractor, 13, from.AddDays(4), amounts("02", 1249.5f));
            // Excluded for several reasons: operation 14 has no price for this contractor, month
            // 01 is the wrong month, one record falls a day after the end, one a minute before the
            // start, and one belongs to another contractor.
            Record(ali, farm, contractor, 14, from.AddDays(4), amounts("02", 7));
            Record(ali, farm, contractor, 12, from.AddDays(4), amounts("01", 7));
            Record(ali, farm, contractor, 12, to.AddDays(1), amounts("02", 7));
            Record(ali, farm, contractor, 12, from.AddMinutes(-1), amounts("02", 7));
            Record(ali, farm, someoneElse, 12, from.AddDays(4), amounts("02", 7));

            var built = await ali.Browser.Post("/AdminArea/AbyariStatus/MohasbehStatusAbyari", new Dictionary<string, string>
            {
                ["getMonth"] = "02", ["getYear"] = "1404", ["getDateAz"] = "1404/02/01", ["getDateTa"] = "1404/02/10", ["getIDPeymankar"] = contractor.Id.ToString()
            });
            // The rows are keyed by operation id, which fails if the reply repeats an operation.
            var rows = JsonDocument.Parse(await built.Content.ReadAsStringAsync()).RootElement.GetProperty("data").EnumerateArray()
                .ToDictionary(r => r.GetProperty("opId").GetInt32());

            Assert.Equal(new[] { 12, 13 }, rows.Keys.OrderBy(k => k));
            // Operation 12 worked through: done = 2 + 3 + 2 × 1.75 = 8.5, penalty = 2 × 0.75 =
            // 1.5, approved = 8.5 − 1.5 = 7.
            Assert.Equal(2 + 3 + 2 * 1.75, rows[12].GetProperty("sum_FazayeAmaliyAb").GetDouble());
            Assert.Equal(1.5, rows[12].GetProperty("sum_JarimehAbyari").GetDouble());
            Assert.Equal(7, rows[12].GetProperty("sum_Abyaritakmily").GetDouble());
            Assert.Equal("هفت", rows[12].GetProperty("convertToHororf").GetString());
            // Operation 13: done = 1249.5 + 1.75 = 1251.25, minus the 0.75 penalty = 1250.5. Its
            // words must equal AddToHarf.GetStr of that value.
            Assert.Equal(1250.5, rows[13].GetProperty("sum_Abyaritakmily").GetDouble());
            Assert.Equal(AddToHarf.GetStr("1250.5"), rows[13].GetProperty("convertToHororf").GetString());
        }

        [Fact]
        public async Task CartablesKeepTheRowsTheSearchNames()
        {
            var ali = await NewClerk("ali");
            var reza = await NewClerk("reza");
            var sara = await NewClerk("sara");
            var contractor = NewContractor(ali, 12, 13);
            // A day inside the search period used below; rows dated now are the ones the date
            // searches must leave out.
            DateTime past = ConvertDateTime.ConvertShamsiToMiladi("1404/03/05");
            int early = Record(ali, Farm(ali, "F1"), contractor, 12, DateTime.Now);
            int late = Record(ali, Farm(ali, "F2"), contractor, 13, DateTime.Now);
            // The early record is sent and referred on the past day, the late one now, so the date
            // searches split them.
            Send(early, ali, reza, past);
            Send(late, ali, reza, DateTime.Now);
            Refer(early, ali, reza, sara, past);
            Refer(late, ali, reza, sara, DateTime.Now);
            string earlyNumber = _app.NewContext().Tbl_Abyari.Single(a => a.AbyariID == early).AbyariNumber;
            string lateNumber = _app.NewContext().Tbl_Abyari.Single(a => a.AbyariID == late).AbyariNumber;
            string period = "&fromdate=1404/03/01&todate=1404/03/10";

            // Search type 2 matches the farm number, and type 4 the send date between fromdate and
            // todate.
            string byFarm = await reza.Browser.Page("/AdminArea/AbyariList?searchTypeselected=2&inputsearch=F2-" + _run);
            Assert.Contains(lateNumber, byFarm);
            Assert.DoesNotContain(earlyNumber, byFarm);
            string bySendDate = await reza.Browser.Page("/AdminArea/AbyariList?searchTypeselected=4" + period);
            Assert.Contains(earlyNumber, bySendDate);
            Assert.DoesNotContain(lateNumber, bySendDate);
            // In the received cartable, type 6 matches the record number; in the referrals list,
            // type 5 matches the refer date.
            string byNumber = await sara.Browser.Page("/AdminArea/AbyariRecive?searchTypeselected=6&inputsearch=" + earlyNumber);
            Assert.Contains("F1-" + _run, byNumber);
            Assert.DoesNotContain("F2-" + _run, byNumber);
            string byReferDate = await reza.Browser.Page("/AdminArea/AbyariReferall?searchTypeselected=5" + period);
            Assert.Contains(earlyNumber, byReferDate);
            Assert.DoesNotContain(lateNumber, byReferDate);

            int first = Statement(ali, early, contractor);
            // The second statement gets its own number so the statement lists can be told apart.
            int second = Statement(ali, late, contractor, "T-" + _run);
            SendStatement(first, ali, reza, past);
            SendStatement(second, ali, reza, DateTime.Now);
            ReferStatement(first, ali, reza, sara, past);
            ReferStatement(second, ali, reza, sara, DateTime.Now);
            string statements = await reza.Browser.Page("/AdminArea/AbyariStatusList?searchTypeselected=3" + period);
            Assert.Contains("S-" + _run, statements);
            Assert.DoesNotContain("T-" + _run, statements);
            string received = await sara.Browser.Page("/AdminArea/AbyariReciveStatus?searchTypeselected=4" + period);
            Assert.Contains("S-" + _run, received);
            Assert.DoesNotContain("T-" + _run, received);
            // Type 1 in the statement referral list matches the operation label; the text is
            // URL-encoded because it contains a space and non-ASCII letters.
            string referred = await reza.Browser.Page("/AdminArea/AbyariStatusReferall?searchTypeselected=1&inputsearch=" + WebUtility.UrlEncode("عملیات 13"));
            Assert.Contains("T-" + _run, referred);
            Assert.DoesNotContain("S-" + _run, referred);
        }

        /// <summary>
        /// A signed-in user with a name, a signature picture and a post: a new one of their own,
        /// or the post of another holder.
        /// </summary>
        private async Task<Clerk> NewClerk(string name, Clerk sharing = null)
        {
            // Signs in a new user whose login name carries the run suffix, so parallel runs do not
            // share users.
            var browser = await _app.SignedIn(name + "-" + _run);
            string signature = name + "-" + _run + ".png";
            // The page reads the signature by file name from the web root's Upload/SignatureImage
            // folder. The folder is created if missing, and a 4×4 PNG is written there and queued
            // for deletion.
            string path = Path.Combine(_app.Services.GetRequiredService<IWebHostEnvironment>().WebRootPath, "Upload", "SignatureImage", signature);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            _files.Add(path);
            using (var context = _app.NewContext())
            {
                // Without sharing, a new post is made; with sharing, the other clerk's post row is
                // loaded, so two users hold one post.
                var job = sharing == null ? new JobsChart { JobsChartName = "post-" + name + "-" + _run, JobsChartLevel = 8 } : context.Tbl_Jobs.Single(j => j.jobsChartID == sharing.Job);
                if (sharing == null)
                {
                    context.Tbl_Jobs.Add(job);
                }
                var user = context.Users.Single(u => u.Id == browser.UserId);
                user.UserFirstName = name;
                user.UserFamily = "F" + _run;
                user.SignatursePath = signature;
                // This save writes the new post, filling in its id, and the name fields; the
                // active appointment below then points at that id.
                context.SaveChanges();
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = browser.UserId, jobsChartID = job.jobsChartID, StstusEntesabJob = true, StartEntesabJabDate = DateTime.Now });
                context.SaveChanges();
                // Post and name feed the tree-node text that Node searches for.
                return new Clerk { Browser = browser, Job = job.jobsChartID, Post = job.JobsChartName, Name = name, Family = "F" + _run };
            }
        }

        /// <summary>
        /// A farm of the crop year with its office, variety and age, given to the user.
        /// </summary>
        private int Farm(Clerk owner, string number)
        {
            using (var context = _app.NewContext())
            {
                // The office is reused by its run-specific name, so every farm of one test shares
                // one office, which is the name getMazaree is expected to return.
                var office = context.Tbl_Office.FirstOrDefault(o => o.OfficeChartName == "Office-" + _run) ?? new Office { OfficeChartName = "Office-" + _run, OfficeChartLevel = 4 };
                // The main farm, its status, variety and age rows must exist before the planted
                // row that references their keys.
                var main = new MazraeeAsli { NumberMazraee = number + "-" + _run, Hektar = 20, Office_FK = office };
                var status = new MazraeeStatus { Status = "s" };
                var variteh = new Variteh { NoeeVarite = "CP69" };
                var sen = new Sen { NameSen = "P" };
                context.AddRange(main, status, variteh, sen);
                context.SaveChanges();
                // The planted farm has 10 of 20 hectares under cane for the current crop year; its
                // id is what forms post as IDMazraee.
                var farm = new MazareeBankDashtAndAyesh
                {
                    IDMazraee = main.IDMazraee, IDStatusCurrent = status.IDStatusMazaree, IDVariteh = variteh.IDVariteh, IDSen = sen.IDSen,
                    NumberMazraee = number + "-" + _run, HektarAsli = 20, HektarKeshtShodeh = 10, YearZeraee = Year, NameBloke = "B", SystemKesht = "S"
                };
                context.Tbl_MazareeBankDashtAndAyesh.Add(farm);
                context.SaveChanges();
                // Assigns the planted farm to the owner for the crop year, which is what makes it
                // appear in that user's add form.
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = owner.Id, IDMazareeKshtShodeh = farm.IDMazareeKshtShodeh, StstusEntesabMazareeManage = true, YearZeraee = Year });
                context.SaveChanges();
                return farm.IDMazareeKshtShodeh;
            }
        }

        /// <summary>
        /// An active contractor with a unit price for each operation, given to the user.
        /// </summary>
        private Contractor NewContractor(Clerk owner, params int[] operations)
        {
            using (var context = _app.NewContext())
            {
                // The family combines the counter and the run suffix, so a search by family finds
                // exactly one contractor.
                string family = "P" + (++_count) + _run;
                var contractor = new PeymankarUser { NamePeymankar = "pey", FamilyPeymankar = family, Activity = 1, OfficeChartID = 4, IDNoeeMojri = 1, Dastgah_FK = new Dastgah { NameDastgah = "d" + family } };
                context.Tbl_PeymankarUser.Add(contractor);
                context.SaveChanges();
                // One price row per operation, at 100 per unit for a volume of 500. At least one
                // operation is required, since Price reads the first row.
                var prices = operations.Select(o => new GheymatGharadadHajmOperation { IDPeymankar = contractor.IDPeymankar, IDVahed = 1, OpertionChartID = o, MonyGheymatVahed = 100, HajmGharadad = 500 }).ToList();
                context.Tbl_GheymatGharadadHajmOperation.AddRange(prices);
                context.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { IDPeymankar = contractor.IDPeymankar, UserID = owner.Id, StartEntesabDate = DateTime.Now, StstusEntesab = true });
                context.SaveChanges();
                // Price holds the first price row's id (IDMonyGharadad), not an amount, and
                // FullName is the name as the print query expects it.
                return new Contractor { Id = contractor.IDPeymankar, Price = prices[0].IDMonyGharadad, Family = family, FullName = "pey " + family };
            }
        }

        /// <summary>
        /// A closed record of this month as AddAbyariSabt and EtmamAbyariKodDahi leave it.
        /// </summary>
        private int Record(Clerk creator, int farm, Contractor contractor, int operation, DateTime created, Action<Abyari> set = null)
        {
            using (var context = _app.NewContext())
            {
                // All dates are set to the given moment, including the end date, so the record
                // counts as closed and sent. The default amounts are 2 done, 1 fertilising and a
                // 0.5 penalty.
                var abyari = new Abyari
                {
                    UserID = creator.Id, JobID = creator.Job, IDMazraee = farm, IDOpration = operation, IDPeymankar = contractor.Id, IDMonyGharadad = contractor.Price,
                    Month = Month, Year = Year, YearZeraee = Year, AbyariNumber = Year + "/" + _run + "-" + (++_count), DraftType = 2,
                    CreateDateAmaliyat = created, StartDateAmaliyat = created, EndDateAmaliyat = created, SendSanadDate = created, DateSendModiriyat = created,
                    EmrozAbyari = 2, EmrozCod = 1, JarimehAbyari = 0.5f
                };
                // The optional setter runs before the save, so it can override any default, such
                // as the month or the amounts.
                set?.Invoke(abyari);
                context.Tbl_Abyari.Add(abyari);
                context.SaveChanges();
                return abyari.AbyariID;
            }
        }

        /// <summary>
        /// Inserts a send row with only its date set, leaving the sent, approved and read flags at
        /// their defaults.
        /// </summary>
        private void Send(int record, Clerk from, Clerk to, DateTime sent)
        {
            using (var context = _app.NewContext())
            {
                context.Tbl_AbyariSend.Add(new AbyariSend { AbyariID = record, userId_sender = from.Id, userId_reciver = to.Id, SentAbyariDate = sent });
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Inserts a referral from one user to another for the creator's record; the sender job id
        /// is stored as text.
        /// </summary>
        private void Refer(int record, Clerk creator, Clerk from, Clerk to, DateTime referred, Action<AbyariReferal> set = null)
        {
            using (var context = _app.NewContext())
            {
                var referral = new AbyariReferal { AbyariID = record, mainUserID = creator.Id, ReferUserID = from.Id, RecieveReferUserID = to.Id, SenderJobID = from.Job.ToString(), ReferDate = referred };
                set?.Invoke(referral);
                context.Tbl_AbyariReferal.Add(referral);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// A statement row as SaveMohasebat and AbyariStatusSend leave it.
        /// </summary>
        private int Statement(Clerk creator, int record, Contractor contractor, string number = null)
        {
            using (var context = _app.NewContext())
            {
                // Fixed amounts of 3 done, 0.5 penalty and 2.5 approved for the current period,
                // marked as draft. The number defaults to the run's S- number.
                var statement = new AbyariStatus
                {
                    AbyariID = record, IDPeymankar = contractor.Id, UserID = creator.Id, JobID = creator.Job, NumberStatus = number ?? "S-" + _run, Month = Month, Year = Year,
                    YearZeraee = Year, AnjamShode = 3, Jarimeh = 0.5, TaeedShodeh = 2.5, ConvertToHororf = "دو ممیز پنج", DateCreate = DateTime.Now, IsInDraft = true
                };
                context.Tbl_AbyariStatus.Add(statement);
                context.SaveChanges();
                return statement.IDStatusAbyari;
            }
        }

        /// <summary>
        /// The sender id is written to both userId_sender and UserId.
        /// </summary>
        private void SendStatement(int statement, Clerk from, Clerk to, DateTime sent)
        {
            using (var context = _app.NewContext())
            {
                context.Tbl_AbyariStatusSend.Add(new AbyariStatusSend { AbyariStatusID = statement, userId_sender = from.Id, UserId = from.Id, userId_reciver = to.Id, SentAbyariDate = sent });
                context.SaveChanges();
            }
        }

        private void ReferStatement(int statement, Clerk creator, Clerk from, Clerk to, DateTime referred)
        {
            using (var context = _app.NewContext())
            {
                context.Tbl_AbyariStatusReferal.Add(new AbyariStatusReferal { AbyariStatusID = statement, mainUserID = creator.Id, ReferUserID = from.Id, RecieveReferUserID = to.Id, SenderJobID = from.Job.ToString(), ReferDate = referred });
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The add form's fields for operation 12 with a start date of today and an empty end date,
        /// so the record stays open. The three opid fields carry the getMazaree totals:
        /// JsonElement.ToString gives a number's raw text.
        /// </summary>
        private Dictionary<string, string> RecordForm(Contractor contractor, int farm, JsonElement totals)
        {
            return new Dictionary<string, string>
            {
                ["IDPeymankar"] = contractor.Id.ToString(), ["IDMonyGharadad"] = contractor.Price.ToString(), ["OpertionChartID"] = "12", ["IDMazraee"] = farm.ToString(),
                ["Month"] = Month, ["Year"] = Year, ["StartDateAmaliyat"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd"), ["EndDateAmaliyat"] = "",
                ["EmrozAbyari"] = "2.5", ["JarimehAbyari"] = "0.5", ["Abyaritakmily"] = "1", ["EmrozCod"] = "1", ["KodTakmili"] = "0",
                ["opidTaEmroz"] = totals.GetProperty("maxhectartotal").ToString(), ["sumopidRandAbyari"] = totals.GetProperty("va").ToString(),
                ["opidNameOffice"] = totals.GetProperty("ataemroz_abyari")[0].GetProperty("cname4").GetString()
            };
        }

        /// <summary>
        /// Posts the send with the chosen tree node; the JSON reply's state field tells the
        /// outcome.
        /// </summary>
        private static async Task<HttpResponseMessage> SendRecord(Clerk from, int record, string node)
        {
            return await from.Browser.Post("/AdminArea/AbyariSabt/SendAbyari", new Dictionary<string, string>
            {
                ["getIDAbyaei"] = record.ToString(), ["getSelectedUserToSent"] = node, ["gettxtdescription"] = "for you"
            });
        }

        /// <summary>
        /// The send or refer page's tree node that names the user, as the page posts it.
        /// </summary>
        private static async Task<string> Node(Browser browser, string url, Clerk to)
        {
            // Captures the first "data": [...] array in the page. The pattern stops at the first
            // closing bracket, so it only works while the tree is a flat list of nodes.
            string tree = Regex.Match(await browser.Page(url), "\"data\": (\\[[^\\]]*\\])").Groups[1].Value;
            // The node text is the post followed by the name and family in brackets; Single fails
            // if no node, or more than one, matches.
            var node = JsonDocument.Parse(tree).RootElement.EnumerateArray().Single(n => n.GetProperty("text").GetString() == to.Post + "(" + to.Name + " " + to.Family + ")");
            // The page posts the selection as a JSON array, so the single node is wrapped in
            // brackets.
            return "[" + node.GetRawText() + "]";
        }

        private static async Task<string> Json(HttpResponseMessage response, string key)
        {
            // Reads one string property of a JSON reply; GetString fails if the value is not a
            // string.
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty(key).GetString();
        }

        /// <summary>
        /// The print's text: the PDF is a picture of the report, its text lines the picture's /ActualText.
        /// </summary>
        private static async Task<string> Pdf(Browser browser, string url)
        {
            // Fails the test unless the response is a 200 with a PDF content type, and only then
            // extracts its text.
            var response = await browser.Client.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            return Browser.PdfText(await response.Content.ReadAsByteArrayAsync());
        }

        /// <summary>
        /// A test user: their browser, the post they hold and the name parts that make up their
        /// tree-node text.
        /// </summary>
        private class Clerk
        {
            public Browser Browser { get; set; }
            public int Job { get; set; }
            public string Post { get; set; }
            public string Name { get; set; }
            public string Family { get; set; }
            /// <summary>
            /// The user id is taken from the signed-in browser.
            /// </summary>
            public string Id => Browser.UserId;
        }

        /// <summary>
        /// What the tests need of a contractor: its id, the first price row's id, and the family
        /// and full name used in search and print queries.
        /// </summary>
        private class Contractor
        {
            public int Id { get; set; }
            public int Price { get; set; }
            public string Family { get; set; }
            public string FullName { get; set; }
        }
    }
}
