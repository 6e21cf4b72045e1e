/*
 * Drives the planting (Kesht) and cutting (TahieeGhalameh) screens over HTTP, as three signed-in
 * users who each hold their own post, and checks both the pages and the rows the database keeps.
 * Each test first builds a fresh World through NewWorld. Every name in that World carries a random
 * tag, so tests that share one app and database can't see each other's rows. Records are either
 * posted through the forms or inserted directly by the Kesht and Ghalameh helpers. The tests then
 * send, refer, approve and print them, and finally compare the month-to-date totals and the
 * cartable filters with values traced by hand. Dispose removes the signature images that NewWorld
 * writes under the web root.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
    /// Planting (Kesht) and cutting-preparation (TahieeGhalameh) records written, sent, referred,
    /// approved and printed over HTTP by three signed-in users holding posts; then the month-to-date
    /// totals and the cartable search filters those jobs rest on.
    /// </summary>
    [Collection("app")]
    public class KeshtTahieeGhalamehTests : IDisposable
    {
        /// <summary>
        /// The app fixture shared by the "app" collection. All tests in the collection use the same
        /// running app and the same database.
        /// </summary>
        private readonly AppFactory _app;
        /// <summary>
        /// Paths of the signature PNGs written by NewWorld. Dispose deletes them after the test so
        /// files don't pile up in the web root.
        /// </summary>
        private readonly List<string> _signatures = new List<string>();

        /// <summary>
        /// xUnit passes in the collection fixture here. Nothing is reset between tests, so each
        /// test must keep its data apart through its own tag.
        /// </summary>
        public KeshtTahieeGhalamehTests(AppFactory app)
        {
            _app = app;
        }

        public void Dispose()
        {
            // The List.ForEach call runs File.Delete on each path, once per World the test built.
            _signatures.ForEach(File.Delete);
        }

        /// <summary>
        /// Goes through the whole writing path: the form first refuses a bad farm and a missing
        /// contractor, then saves. After that the record is edited, given a worker count, sent to B
        /// and printed, and a separate draft is deleted.
        /// </summary>
        [Fact]
        public async Task PlantingRecordIsWrittenEditedSentPrintedAndDeleted()
        {
            var w = await NewWorld();
            // The form is HTML-decoded so the farm names can be matched as plain text. Both farms
            // appear only because NewWorld assigns them to A for the crop year.
            string form = Decode(await w.A.Page("/AdminArea/Kesht/KeshtSabt"));
            Assert.Contains(w.FarmName, form);
            Assert.Contains(w.SourceFarmName, form);
            // The contractor search returns JSON built from the planter, its contract price row
            // and operation 56. The term is the tag, which matches the planter's family name.
            Assert.Contains("\"idPeymankar\":" + w.Planter + ",\"idMonyGharadad\":" + w.PlanterPrice + ",\"opertionChartID\":56",
                await w.A.Page("/AdminArea/Kesht/SearchInPeymankarKeshtGhalameh?term=" + w.Tag));

            var fields = KeshtForm(w);
            // A farm id of -1 must be refused. The page the redirect leads to carries the
            // farm-choice error message.
            fields["IDMazraee"] = "-1";
            Assert.Contains("مزرعه تهیه جهت کشت راانتخاب کنید", await w.A.Follow(await w.A.PostForm("/AdminArea/Kesht/KeshtSabt", fields)));
            fields["IDMazraee"] = w.Farm.ToString();
            // Contractor 0 counts as "none chosen", so the post is refused with the contractor
            // error.
            fields["PeymankarIDKeshtDasti"] = "0";
            Assert.Contains("پیمانکار کشت را انتخاب کنید", await w.A.Follow(await w.A.PostForm("/AdminArea/Kesht/KeshtSabt", fields)));
            fields["PeymankarIDKeshtDasti"] = w.Planter.ToString();
            Assert.Contains("سند با موفقیت ثبت گردید", await w.A.Follow(await w.A.PostForm("/AdminArea/Kesht/KeshtSabt", fields)));
            // Single also proves that the two refused posts saved nothing: a second row on this
            // farm would make it throw.
            int id = _app.NewContext().Tbl_Kesht.Single(k => k.IDMazraee == w.Farm).KeshtID;
            Assert.Contains(w.PlanterName, Decode(await w.A.Page("/AdminArea/Kesht")));

            // Reads the edit form's current inputs and selects, so the post sends back every field
            // unchanged except the hectares.
            var edit = FormFields(await w.A.Page("/AdminArea/Kesht/Edit?KeshtID=" + id), "/AdminArea/Kesht/Edit");
            edit["HektarKeshtShodehEmroz"] = "2.5";
            Assert.Equal(HttpStatusCode.Redirect, (await w.A.PostForm("/AdminArea/Kesht/Edit", edit, "/AdminArea/Kesht/Edit?KeshtID=" + id)).StatusCode);
            await w.A.PostForm("/AdminArea/Kesht/GetSetKargarPeymankar", new Dictionary<string, string>
            {
                ["KeshtID"] = id.ToString(), ["IDPeymankar"] = w.Planter.ToString(), ["NameGroup"] = "g", ["CountKargar"] = "12"
            }, "/AdminArea/Kesht/GetSetKargarPeymankar?KeshtID=" + id);
            // Sends the record to the single node for B's post. The Nodes helper builds the JSON
            // shape the tree dialog posts.
            Assert.Contains("\"status\":\"ok\"", await Json(w.A, "/AdminArea/Kesht/SendKesht", ("getIDKesht", id.ToString()), ("getSelectedUserToSent", Nodes(w.JobB))));
            using (var db = _app.NewContext())
            {
                var kesht = db.Tbl_Kesht.Find(id);
                // A sent record has DraftType 2, the same value the Kesht helper gives when
                // receivers are passed. The 2.5 is the hectare value from the edit.
                Assert.Equal((2.5f, w.A.UserId, w.Year, (byte)2), (kesht.HektarKeshtShodehEmroz, kesht.UserID, kesht.YearZeraee, kesht.DraftType));
                Assert.Equal(12, db.Tbl_PersonelPerymankarKesht.Single(c => c.KeshtID == id).CountKargar);
                Assert.Equal(w.B.UserId, db.Tbl_KeshtSend.Single(s => s.KeshtID == id).userId_reciver);
            }

            // Prints with the month and year and the planter's name passed in the query. The name
            // is escaped because it contains a space.
            string print = Decode(await w.A.Page("/AdminArea/Kesht/ReadKesht?keshtid=" + id + "&Manth=02&Year=" + w.Year + "&FullNamePeymankarKeshtDasti=" + Uri.EscapeDataString(w.PlanterName)));
            Assert.Contains("گزارش روزانه کشت", print);
            // The print must show the planted farm, the source farm, the planter and the edited
            // hectares in that order.
            Assert.Matches(w.FarmName + ".*" + w.SourceFarmName + ".*" + w.PlanterName + ".*2.5", print);
            // A's signature image is embedded inline in the print, not linked.
            Assert.Contains("data:image/png;base64", print);

            // A record with no receivers stays a draft (DraftType 1). Reading it back through a
            // new context after the delete shows the row is really gone.
            int draft = Kesht(w, k => { });
            await w.A.PostForm("/AdminArea/Kesht/DeleteKesht", new Dictionary<string, string> { ["KeshtID"] = draft.ToString() }, "/AdminArea/Kesht/Delete?KeshtID=" + draft);
            Assert.Null(_app.NewContext().Tbl_Kesht.Find(draft));
        }

        /// <summary>
        /// A record sent to both B and C goes around the cartables. B refers it to C and approves
        /// it. C, from its received list, refers it on to the second holder of A's post and
        /// approves it. Finally B reads it under its referrals.
        /// </summary>
        [Fact]
        public async Task PlantingRecordIsReferredApprovedAndPrintedAlongTheCartables()
        {
            var w = await NewWorld();
            // Gives A's post a second holder, d. This makes the referral tree show two nodes for
            // that post, so the test can check that the chosen one, and not A, receives the
            // record.
            Browser d = await SecondHolder(w, w.JobA);
            int id = Kesht(w, k => { }, w.B.UserId, w.C.UserId);

            Assert.Contains(w.FarmName, Decode(await w.B.Page("/AdminArea/KeshtList")));
            // The same field set is posted twice. The second post repeats an existing referral and
            // must answer "repeat" instead of "ok".
            var refer = new[] { ("KeshtID", id.ToString()), ("mainUserId", w.A.UserId), ("SelectedUserToRefer", Nodes(w.JobC)), ("Description", "note" + w.Tag) };
            Assert.Contains("\"state\":\"ok\"", await Json(w.B, "/AdminArea/KeshtList/ReferallKesht", refer));
            Assert.Contains("\"state\":\"repeat\"", await Json(w.B, "/AdminArea/KeshtList/ReferallKesht", refer));
            Assert.Equal(HttpStatusCode.Redirect, (await w.B.PostForm("/AdminArea/KeshtList/TaeedKesht", new Dictionary<string, string>
            {
                ["KeshtID"] = id.ToString(), ["mainUserId"] = w.A.UserId, ["loginjobId"] = w.JobB.ToString()
            }, "/AdminArea/KeshtList")).StatusCode);
            Assert.Contains("گزارش روزانه کشت", await w.B.Page("/AdminArea/KeshtList/ReadKesht?keshtid=" + id));

            // C sees the record through B's referral. The page shows the farm and also the
            // description B typed.
            string recived = Decode(await w.C.Page("/AdminArea/KeshtRecive"));
            Assert.Contains(w.FarmName, recived);
            Assert.Contains("note" + w.Tag, recived);
            // The GET returns the referral dialog. NextHolderNode takes from its tree data the
            // node of d, the other holder of A's post.
            string tree = await w.C.Page("/AdminArea/KeshtRecive/ReciveKesht?KeshtID=" + id + "&mainUserId=" + w.A.UserId);
            Assert.Contains("\"message\":\"ok\"", await Json(w.C, "/AdminArea/KeshtRecive/ReciveKesht", ("KeshtID", id.ToString()), ("mainUserId", w.A.UserId),
                ("userJobId", w.JobC.ToString()), ("SelectedUserToRefer", "[{\"id\":\"" + NextHolderNode(tree, w.JobA) + "\"}]")));
            Assert.Equal(HttpStatusCode.Redirect, (await w.C.PostForm("/AdminArea/KeshtRecive/TaeedKesht", new Dictionary<string, string>
            {
                ["KeshtID"] = id.ToString(), ["mainUserId"] = w.A.UserId, ["loginjobId"] = w.JobC.ToString()
            }, "/AdminArea/KeshtRecive")).StatusCode);
            Assert.Contains("گزارش روزانه کشت", await w.C.Page("/AdminArea/KeshtRecive/ReadKesht?keshtid=" + id));

            Assert.Contains(w.FarmName, Decode(await w.B.Page("/AdminArea/KeshtReferall")));
            Assert.Contains("گزارش روزانه کشت", await w.B.Page("/AdminArea/KeshtReferall/ReadKesht?keshtid=" + id));
            using (var db = _app.NewContext())
            {
                // Keys the send rows by receiver. B acted on its own send row, so that row is
                // sent, approved and read. C acted only through B's referral, so C's own send row
                // keeps all flags false.
                var sends = db.Tbl_KeshtSend.Where(s => s.KeshtID == id).ToDictionary(s => s.userId_reciver, s => (s.statusErsal, s.statusTaeed, s.ReadType));
                Assert.Equal((true, true, true), sends[w.B.UserId]);
                Assert.Equal((false, false, false), sends[w.C.UserId]);
                var toC = db.Tbl_KeshtReferal.Single(r => r.KeshtID == id && r.ReferUserID == w.B.UserId);
                // B's referral to C: C received it, approved it and signed it, and its receive
                // read type is 1.
                Assert.Equal((w.C.UserId, true, w.C.UserId, (byte)1), (toC.RecieveReferUserID, toC.statusTaeedRecive, toC.UserReciveSignaturID, toC.ReadTypeRecive));
                // C's referral went to d, the node picked from the tree, even though d and A hold
                // the same post.
                Assert.Equal(d.UserId, db.Tbl_KeshtReferal.Single(r => r.KeshtID == id && r.ReferUserID == w.C.UserId).RecieveReferUserID);
            }
        }

        /// <summary>
        /// Same path as the planting test for cutting records. The contractor list for operation
        /// 55, the search JSON, the refusal with no contractor, the save, edit, worker count, send,
        /// print and draft delete are all checked.
        /// </summary>
        [Fact]
        public async Task CuttingRecordIsWrittenEditedSentPrintedAndDeleted()
        {
            var w = await NewWorld();
            Assert.Contains(w.CutterName, Decode(await w.A.Page("/AdminArea/TahieeGhalameh/AddPeymankar?idoperation=55")));
            // In the cutting search the JSON key names and their order differ from the planting
            // search. The string is matched exactly as the page writes it.
            Assert.Contains("\"fullName\":\"" + w.CutterName + "\",\"id\":" + w.Cutter + ",\"idMonyGha\":" + w.CutterPrice + ",\"operitoinId\":55",
                await w.A.Page("/AdminArea/TahieeGhalameh/SearchInPeymankarTaheehGhalameh?term=" + w.Tag));

            var fields = GhalamehForm(w);
            fields["IDPeymankar"] = "0";
            string refused = await w.A.Follow(await w.A.PostForm("/AdminArea/TahieeGhalameh/TahieeGhalamehSabt", fields));
            // The refusal must appear inside the danger alert. The regex allows other text before
            // the message but no tag in between.
            Assert.Matches("alert-danger\">[^<]*پیمانکار را انتخاب کنید", refused);
            fields["IDPeymankar"] = w.Cutter.ToString();
            Assert.Matches("alert-success\">سند با موفقیت ثبت گردید", await w.A.Follow(await w.A.PostForm("/AdminArea/TahieeGhalameh/TahieeGhalamehSabt", fields)));
            // A cutting record is keyed on the source farm, the farm the cuttings come from. The
            // planted farm is only its destination, MahalErsal.
            int id = _app.NewContext().Tbl_TahieeGhalameh.Single(g => g.IDMazraee == w.SourceFarm).GalamehID;
            Assert.Contains(w.CutterName, Decode(await w.A.Page("/AdminArea/TahieeGhalameh")));

            var edit = FormFields(await w.A.Page("/AdminArea/TahieeGhalameh/Edit?GalamehID=" + id), "/AdminArea/TahieeGhalameh/Edit");
            edit["CountBandelBorideEmroz"] = "120";
            Assert.Equal(HttpStatusCode.Redirect, (await w.A.PostForm("/AdminArea/TahieeGhalameh/Edit", edit, "/AdminArea/TahieeGhalameh/Edit?GalamehID=" + id)).StatusCode);
            await w.A.PostForm("/AdminArea/TahieeGhalameh/GetSetKargarPeymankar", new Dictionary<string, string>
            {
                ["GalamehID"] = id.ToString(), ["IDPeymankar"] = w.Cutter.ToString(), ["NameGroup"] = "g", ["CountKargar"] = "7"
            }, "/AdminArea/TahieeGhalameh/GetSetKargarPeymankar?GalamehID=" + id);
            // The cutting send answers with a "message" key where the planting send uses "status".
            // Each test checks the key its own endpoint writes.
            Assert.Contains("\"message\":\"ok\"", await Json(w.A, "/AdminArea/TahieeGhalameh/SendTaheeGhalameh", ("getIDGhlameh", id.ToString()), ("getSelectedUserToSent", Nodes(w.JobB))));
            using (var db = _app.NewContext())
            {
                var ghalameh = db.Tbl_TahieeGhalameh.Find(id);
                // 120 is the edited bundle count. MahalErsal must still be the planted farm after
                // the edit form is posted back.
                Assert.Equal((120, w.Farm, w.A.UserId, w.Year, (byte)2), (ghalameh.CountBandelBorideEmroz, ghalameh.MahalErsal, ghalameh.UserID, ghalameh.YearZeraee, ghalameh.DraftType));
                Assert.Equal(7, db.Tbl_PersonelPerymankarGhalameh.Single(c => c.GalamehID == id).CountKargar);
                Assert.Equal(w.B.UserId, db.Tbl_TahieeGhalamehSend.Single(s => s.GalamehID == id).userId_reciver);
            }

            string print = Decode(await w.A.Page("/AdminArea/TahieeGhalameh/ReadTaheeGhalameh?GalamehID=" + id + "&Month=02&Year=" + w.Year + "&FullNamePeymankar=" + Uri.EscapeDataString(w.CutterName)));
            Assert.Contains("گزارش روزانه تهیه قلمه", print);
            // In the cutting print the source farm comes before the planted farm, the reverse of
            // the planting print.
            Assert.Matches(w.SourceFarmName + ".*" + w.FarmName + ".*" + w.CutterName + ".*120", print);
            Assert.Contains("data:image/png;base64", print);

            int draft = Ghalameh(w, g => { });
            await w.A.PostForm("/AdminArea/TahieeGhalameh/DeleteGhalameh", new Dictionary<string, string> { ["GalamehID"] = draft.ToString() }, "/AdminArea/TahieeGhalameh/Delete?GalamehID=" + draft);
            Assert.Null(_app.NewContext().Tbl_TahieeGhalameh.Find(draft));
        }

        /// <summary>
        /// The cutting version of the cartable round. B refers the record to C and approves it. C
        /// refers it straight to A's post node and approves it. The send and referral rows are then
        /// compared as in the planting test.
        /// </summary>
        [Fact]
        public async Task CuttingRecordIsReferredApprovedAndPrintedAlongTheCartables()
        {
            var w = await NewWorld();
            int id = Ghalameh(w, g => { }, w.B.UserId, w.C.UserId);

            Assert.Contains(w.SourceFarmName, Decode(await w.B.Page("/AdminArea/TahieeGhalamehList")));
            // This endpoint reports success under a "data" key.
            Assert.Contains("\"data\":\"ok\"", await Json(w.B, "/AdminArea/TahieeGhalamehList/ReferallGalameh", ("GalamehID", id.ToString()),
                ("mainUserId", w.A.UserId), ("SelectedUserToRefer", Nodes(w.JobC))));
            Assert.Equal(HttpStatusCode.Redirect, (await w.B.PostForm("/AdminArea/TahieeGhalamehList/TaeedGalameh", new Dictionary<string, string>
            {
                ["GalamehID"] = id.ToString(), ["mainUserId"] = w.A.UserId, ["loginjobId"] = w.JobB.ToString()
            }, "/AdminArea/TahieeGhalamehList")).StatusCode);
            Assert.Contains("گزارش روزانه تهیه قلمه", await w.B.Page("/AdminArea/TahieeGhalamehList/ReadTaheeGhalameh?GalamehID=" + id));

            Assert.Contains(w.SourceFarmName, Decode(await w.C.Page("/AdminArea/TahieeGhalamehRecive")));
            Assert.Contains("\"status\":\"ok\"", await Json(w.C, "/AdminArea/TahieeGhalamehRecive/ReciveGalameh", ("GalamehID", id.ToString()),
                ("mainUserId", w.A.UserId), ("userJobId", w.JobC.ToString()), ("SelectedUserToRefer", Nodes(w.JobA))));
            Assert.Equal(HttpStatusCode.Redirect, (await w.C.PostForm("/AdminArea/TahieeGhalamehRecive/TaeedGalameh", new Dictionary<string, string>
            {
                ["GalamehID"] = id.ToString(), ["mainUserId"] = w.A.UserId, ["loginjobId"] = w.JobC.ToString()
            }, "/AdminArea/TahieeGhalamehRecive")).StatusCode);
            Assert.Contains("گزارش روزانه تهیه قلمه", await w.C.Page("/AdminArea/TahieeGhalamehRecive/ReadTaheeGhalameh?GalamehID=" + id));

            Assert.Contains(w.SourceFarmName, Decode(await w.B.Page("/AdminArea/TahieeGhalamehReferall")));
            Assert.Contains("گزارش روزانه تهیه قلمه", await w.B.Page("/AdminArea/TahieeGhalamehReferall/ReadTaheeGhalameh?GalamehID=" + id));
            using (var db = _app.NewContext())
            {
                var sends = db.Tbl_TahieeGhalamehSend.Where(s => s.GalamehID == id).ToDictionary(s => s.userId_reciver, s => (s.statusErsal, s.statusTaeed, s.ReadType));
                Assert.Equal((true, true, true), sends[w.B.UserId]);
                Assert.Equal((false, false, false), sends[w.C.UserId]);
                var toC = db.Tbl_TahieeGhalamehReferal.Single(r => r.GalamehID == id && r.ReferUserID == w.B.UserId);
                Assert.Equal((w.C.UserId, true, w.C.UserId, (byte)1), (toC.RecieveReferUserID, toC.statusTaeedRecive, toC.UserReciveSignaturID, toC.ReadTypeRecive));
                Assert.Equal(w.A.UserId, db.Tbl_TahieeGhalamehReferal.Single(r => r.GalamehID == id && r.ReferUserID == w.C.UserId).RecieveReferUserID);
            }
        }

        /// <summary>
        /// Both receivers refer the record to each other, then only C approves. Only C's own
        /// referral row may get a sender signature; B's row must stay unsigned.
        /// </summary>
        [Fact]
        public async Task ApprovalSignsTheApproversOwnReferralOnly()
        {
            var w = await NewWorld();
            int id = Kesht(w, k => { }, w.B.UserId, w.C.UserId);
            // B refers to C's post and C refers to B's post, so two referral rows exist, one for
            // each sender.
            foreach (var (from, to) in new[] { (w.B, w.JobC), (w.C, w.JobB) })
            {
                Assert.Contains("\"state\":\"ok\"", await Json(from, "/AdminArea/KeshtList/ReferallKesht", ("KeshtID", id.ToString()), ("mainUserId", w.A.UserId), ("SelectedUserToRefer", Nodes(to)), ("Description", "n")));
            }
            Assert.Equal(HttpStatusCode.Redirect, (await w.C.PostForm("/AdminArea/KeshtList/TaeedKesht", new Dictionary<string, string>
            {
                ["KeshtID"] = id.ToString(), ["mainUserId"] = w.A.UserId, ["loginjobId"] = w.JobC.ToString()
            }, "/AdminArea/KeshtList")).StatusCode);
            // Maps each referral's sender to the signature recorded on it. Only C's row should
            // carry a signer after C's approval.
            var signed = _app.NewContext().Tbl_KeshtReferal.Where(r => r.KeshtID == id).ToDictionary(r => r.ReferUserID, r => r.UserSenderSignaturID);
            Assert.Equal((null, w.C.UserId), (signed[w.B.UserId], signed[w.C.UserId]));
        }

        /// <summary>
        /// Asks for the month's planting totals, first with no stored record and then with one. The
        /// second call must add the stored record once to the figures posted for today.
        /// </summary>
        [Fact]
        public async Task PlantingTotalsOfTheMonthCountTodayOnceNetOfPenaltyAndBonus()
        {
            var w = await NewWorld();
            // Today's figures as the form posts them: 3 hand hectares, 0.25 bonus, no penalty, 0.5
            // machine hectares and 60 bundles.
            var today = new[] { ("id", w.Farm.ToString()), ("idgetidOpration", "56"), ("getManth", "02"), ("getYear", w.Year), ("getHektarKeshtShodehEmroz", "3"),
                ("getPadash", "0.25"), ("getjarimeh", "0"), ("getHektarKeshtShodehEmrozMashini", "0.5"), ("getCountBandelKeshtShodeEmroz", "60") };
            var first = JsonDocument.Parse(await Json(w.A, "/AdminArea/Kesht/getMazaree", today)).RootElement;
            // With nothing stored the expected values are 3 + 0.25 − 0 = 3.25, then 3.25 + 0.5
            // machine = 3.75, and 60 bundles.
            Assert.Equal((3.25, 3.75, 60), (first.GetProperty("sumTotalKhadamate").GetDouble(), first.GetProperty("countHektarDastiEmroz").GetDouble(), first.GetProperty("countBandelKeshtShodeEmroz").GetInt32()));

            // A stored record for the same farm and month: 2 hand hectares, 0.5 penalty, 1 machine
            // hectare and 40 bundles.
            Kesht(w, k => { k.HektarKeshtShodehEmroz = 2; k.jarimeh = 0.5f; k.HektarKeshtShodehEmrozMashini = 1; k.CountBandelKeshtShodeEmroz = 40; });
            var second = JsonDocument.Parse(await Json(w.A, "/AdminArea/Kesht/getMazaree", today)).RootElement;
            Assert.Equal("success", second.GetProperty("status").GetString());
            Assert.Equal(w.FarmName, second.GetProperty("list")[0].GetProperty("cname3").GetString());
            // Adds the stored record's 2 − 0.5 = 1.5 to today's 3.25, giving 4.75.
            Assert.Equal(4.75, second.GetProperty("sumTotalKhadamate").GetDouble());
            // Machine hectares are 0.5 today plus 1 stored.
            Assert.Equal(1.5, second.GetProperty("sumHektarDastiMashini").GetDouble());
            Assert.Equal(first.GetProperty("sumHektarDastiEmroz").GetDouble(), second.GetProperty("sumHektarDastiEmroz").GetDouble());
            // Adds the stored 2 − 0.5 + 1 = 2.5 to today's 3.75, giving 6.25. Bundles are 60 + 40
            // = 100.
            Assert.Equal(6.25, second.GetProperty("countHektarDastiEmroz").GetDouble());
            Assert.Equal(100, second.GetProperty("countBandelKeshtShodeEmroz").GetInt32());
        }

        /// <summary>
        /// The cutting version of the month totals. Bundles cut, bundles approved and bundles
        /// loaded are kept as separate sums, and a stored record on the source farm adds to each of
        /// them.
        /// </summary>
        [Fact]
        public async Task CuttingTotalsOfTheMonthKeepCutApprovedAndLoadedBundlesApart()
        {
            var w = await NewWorld();
            // Today's figures: 2 hectares, 80 bundles cut with no penalty, and 60 bundles loaded.
            var today = new[] { ("id", w.SourceFarm.ToString()), ("idgetidOpration", "55"), ("getMonth", "02"), ("getYear", w.Year), ("getCreateDate", "1405/02/11"),
                ("getHektarGhalamehDastiEmroz", "2"), ("getCountBandelBorideEmroz", "80"), ("getCountJarimehBandelBorideh", "0"), ("getCountBandelBargiri", "60") };
            var first = JsonDocument.Parse(await Json(w.A, "/AdminArea/TahieeGhalameh/getMazaree", today)).RootElement;
            // With nothing stored, each of the three cut or approved sums equals today's 80
            // bundles.
            Assert.Equal((80, 80, 80), (first.GetProperty("getrealHetKareAhedTaemroz").GetInt32(), first.GetProperty("getsumTaiidBandelBoridehEmroz").GetInt32(),
                first.GetProperty("getsumTaeedBandelBoridehTaEmroz").GetInt32()));

            // A stored record on the source farm: 1.5 hectares, 100 bundles cut with 10 penalised,
            // 90 approved, and 80 loaded with 5 penalised.
            Ghalameh(w, g => { g.HektarGhalamehEmroz = 1.5f; g.CountBandelBorideEmroz = 100; g.CountJarimehBandelBorideh = 10; g.TaeedBandelBorideEmroz = 90; g.CountBandelBargiri = 80; g.CountJarimehBandelBargiri = 5; });
            var second = JsonDocument.Parse(await Json(w.A, "/AdminArea/TahieeGhalameh/getMazaree", today)).RootElement;
            Assert.Equal("success", second.GetProperty("message").GetString());
            // Hectares are 2 today plus 1.5 stored.
            Assert.Equal(3.5, second.GetProperty("getTotal2").GetDouble());
            // Bundles cut are 80 + 100 = 180. Today's approved count stays 80, and approved to
            // date is 80 + 90 = 170.
            Assert.Equal(180, second.GetProperty("getrealHetKareAhedTaemroz").GetInt32());
            Assert.Equal(80, second.GetProperty("getsumTaiidBandelBoridehEmroz").GetInt32());
            Assert.Equal(170, second.GetProperty("getsumTaeedBandelBoridehTaEmroz").GetInt32());
            // Bundles loaded to date are 60 today plus the stored 80 minus its 5 penalised, giving
            // 135.
            Assert.Equal(135, second.GetProperty("getsumCountBandelBargiriTaEmroz").GetInt32());
            Assert.Equal("11%", second.GetProperty("result1").GetString());
        }

        /// <summary>
        /// Puts two planting and two cutting records in B's cartable, one of each on the planted
        /// farm and one on a third farm. The list filters are then checked by counting the rows
        /// that show one of this test's farms.
        /// </summary>
        [Fact]
        public async Task CartablesAreSearchedByOperationFarmSenderAndReceiveDate()
        {
            var w = await NewWorld();
            // The third farm is not assigned to A. It only gives the farm-number filter a second,
            // distinct value.
            int other = Farm(w.Tag, "other-" + w.Tag, w.Year);
            // Each record is sent to B, which sets its send date to now. That date is what the
            // today and tomorrow filters act on.
            Kesht(w, k => { }, w.B.UserId);
            Kesht(w, k => k.IDMazraee = other, w.B.UserId);
            Ghalameh(w, g => { }, w.B.UserId);
            Ghalameh(w, g => g.IDMazraee = other, w.B.UserId);
            // The receive-date filters are given Shamsi dates in this format.
            string today = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            string tomorrow = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now.AddDays(1), "yyyy/MM/dd");

            // Search type 1 matches the operation name, which both planting records share.
            Assert.Equal(2, Rows(await w.B.Page("/AdminArea/KeshtList?searchTypeselected=1&inputsearch=" + Uri.EscapeDataString("کشت دستی")), w.Tag));
            Assert.Equal(1, Rows(await w.B.Page("/AdminArea/KeshtList?searchTypeselected=2&inputsearch=other-" + w.Tag), w.Tag));
            // Search type 3 matches the sender. NewWorld names A "A"+tag, so both records match
            // that name and none match C's name.
            Assert.Equal(2, Rows(await w.B.Page("/AdminArea/KeshtList?searchTypeselected=3&inputsearch=A" + w.Tag), w.Tag));
            Assert.Equal(0, Rows(await w.B.Page("/AdminArea/KeshtList?searchTypeselected=3&inputsearch=C" + w.Tag), w.Tag));
            // Both records were sent today, so a range of only today finds both and a range
            // starting tomorrow finds none.
            Assert.Equal(2, Rows(await w.B.Page("/AdminArea/KeshtList?fromdate=" + today + "&todate=" + today), w.Tag));
            Assert.Equal(0, Rows(await w.B.Page("/AdminArea/KeshtList?fromdate=" + tomorrow), w.Tag));
            Assert.Equal(1, Rows(await w.B.Page("/AdminArea/TahieeGhalamehList?searchTypeselected=2&inputsearch=other-" + w.Tag), w.Tag));
            // A to-date of yesterday ends before the send time, so no cutting records are listed.
            Assert.Equal(0, Rows(await w.B.Page("/AdminArea/TahieeGhalamehList?todate=" + ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now.AddDays(-1), "yyyy/MM/dd")), w.Tag));
        }

        /// <summary>
        /// Three signed-in users A (who writes), B and C, each holding a post of their own under the
        /// CEO; A's signature image; two farms of the crop year given to A (one planted, one the
        /// cuttings come from), a machine, and two contractors given to A, priced for hand planting
        /// (operation 56) and for cutting (operation 55).
        /// </summary>
        private async Task<World> NewWorld()
        {
            // Eight hex characters of a new GUID, put into every user, farm and contractor name.
            // Searches and row counts then see only this test's data.
            var w = new World { Tag = Guid.NewGuid().ToString("N").Substring(0, 8) };
            w.A = await _app.SignedIn("kga" + w.Tag);
            w.B = await _app.SignedIn("kgb" + w.Tag);
            w.C = await _app.SignedIn("kgc" + w.Tag);
            // Reads the crop year the app keeps in its memory cache. Records are filtered by this
            // year, so every farm and record here uses it.
            w.Year = _app.Services.GetRequiredService<IMemoryCache>().Get<string>("year");
            w.FarmName = "plant-" + w.Tag;
            w.SourceFarmName = "cut-" + w.Tag;
            w.PlanterName = "planter " + w.Tag;
            w.CutterName = "cutter " + w.Tag;
            w.Farm = Farm(w.Tag, w.FarmName, w.Year);
            w.SourceFarm = Farm(w.Tag, w.SourceFarmName, w.Year);
            // The signature goes under the web root. Only its file name is stored on A's user row.
            string signature = Path.Combine(_app.Services.GetRequiredService<IWebHostEnvironment>().WebRootPath, "Upload", "SignatureImage", "sign-" + w.Tag + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(signature));
            // A blank 8×4 bitmap is enough as a PNG for the print to embed.
            using (var image = new Bitmap(8, 4))
            {
                image.Save(signature, ImageFormat.Png);
            }
            _signatures.Add(signature);
            using (var db = _app.NewContext())
            {
                // One new post per user. Their ids are known only after the first SaveChanges.
                var jobs = new[] { w.A, w.B, w.C }.Select(b => new JobsChart { JobsChartName = "post-" + b.UserId, JobsChartLevel = 8 }).ToList();
                db.Tbl_Jobs.AddRange(jobs);
                var machine = new Dastgah { NameDastgah = "machine-" + w.Tag };
                var planter = new PeymankarUser { NamePeymankar = "planter", FamilyPeymankar = w.Tag, Activity = 1, Dastgah_FK = machine, OfficeChartID = 5, IDNoeeMojri = 1 };
                var cutter = new PeymankarUser { NamePeymankar = "cutter", FamilyPeymankar = w.Tag, Activity = 1, Dastgah_FK = machine, OfficeChartID = 5, IDNoeeMojri = 1 };
                var planterPrice = new GheymatGharadadHajmOperation { Peymankar_FK = planter, IDVahed = 1, OpertionChartID = 56, MonyGheymatVahed = 150000 };
                var cutterPrice = new GheymatGharadadHajmOperation { Peymankar_FK = cutter, IDVahed = 1, OpertionChartID = 55, MonyGheymatVahed = 90000 };
                // The contract prices point to the contractors and the contractors point to the
                // machine through navigation properties, so one save creates them all and fills in
                // their keys.
                db.AddRange(machine, planter, cutter, planterPrice, cutterPrice);
                // This save must come before the loop below, which reads jobs[i].jobsChartID and
                // the contractors' IDPeymankar.
                db.SaveChanges();
                foreach (var (browser, i) in new[] { w.A, w.B, w.C }.Select((b, i) => (b, i)))
                {
                    db.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = browser.UserId, jobsChartID = jobs[i].jobsChartID, StstusEntesabJob = true });
                    var user = db.Users.Single(u => u.Id == browser.UserId);
                    // First names become "A", "B" or "C" followed by the tag, which the sender
                    // search depends on. Family names are all "user".
                    user.UserFirstName = "ABC".Substring(i, 1) + w.Tag;
                    user.UserFamily = "user";
                }
                db.Users.Single(u => u.Id == w.A.UserId).SignatursePath = Path.GetFileName(signature);
                foreach (int farm in new[] { w.Farm, w.SourceFarm })
                {
                    // Assigns both farms to A for this crop year. This is what makes them appear
                    // in A's forms.
                    db.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = w.A.UserId, IDMazareeKshtShodeh = farm, StstusEntesabMazareeManage = true, YearZeraee = w.Year });
                }
                foreach (var contractor in new[] { planter, cutter })
                {
                    // Assigns both contractors to A so that A's contractor search finds them.
                    db.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { UserID = w.A.UserId, IDPeymankar = contractor.IDPeymankar, StstusEntesab = true });
                }
                db.SaveChanges();
                (w.JobA, w.JobB, w.JobC) = (jobs[0].jobsChartID, jobs[1].jobsChartID, jobs[2].jobsChartID);
                (w.Machine, w.Planter, w.Cutter) = (machine.IDNameDastgah, planter.IDPeymankar, cutter.IDPeymankar);
                (w.PlanterPrice, w.CutterPrice) = (planterPrice.IDMonyGharadad, cutterPrice.IDMonyGharadad);
            }
            return w;
        }

        /// <summary>
        /// The ids and names one test's actions refer to. All of them are filled in by NewWorld.
        /// </summary>
        private class World
        {
            public string Tag, Year, FarmName, SourceFarmName, PlanterName, CutterName;
            public Browser A, B, C;
            public int JobA, JobB, JobC, Farm, SourceFarm, Machine, Planter, Cutter, PlanterPrice, CutterPrice;
        }

        /// <summary>
        /// A signed-in user who holds the post too, so that the post has a second holder.
        /// </summary>
        private async Task<Browser> SecondHolder(World w, int job)
        {
            // The "kgd" prefix keeps this user's name apart from the three users NewWorld creates.
            var browser = await _app.SignedIn("kgd" + w.Tag);
            using (var db = _app.NewContext())
            {
                // An active assignment to an existing post, so the post now has two holders.
                db.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = browser.UserId, jobsChartID = job, StstusEntesabJob = true });
                db.SaveChanges();
            }
            return browser;
        }

        /// <summary>
        /// Creates a farm whose number and block name are both the given text. Fresh variety, age
        /// and status rows are tagged too, so farms from different tests never share them. It
        /// returns the farm's generated id.
        /// </summary>
        private int Farm(string tag, string number, string year)
        {
            using (var db = _app.NewContext())
            {
                var farm = new MazareeBankDashtAndAyesh
                {
                    NumberMazraee = number,
                    NameBloke = number,
                    YearZeraee = year,
                    HektarKeshtShodeh = 24.5f,
                    MazraeeAsli_FK = new MazraeeAsli { NumberMazraee = number, IDOffice = 5 },
                    Variteh_FK = new Variteh { NoeeVarite = "CP" + tag },
                    Sen_FK = new Sen { NameSen = "R" + tag },
                    MazraeeStatus_FK = new MazraeeStatus { Status = "st" + tag }
                };
                db.Tbl_MazareeBankDashtAndAyesh.Add(farm);
                db.SaveChanges();
                return farm.IDMazareeKshtShodeh;
            }
        }

        /// <summary>
        /// A's planting record on the planted farm in month 02, set as the test needs; sent to each
        /// receiver given (then out of draft), else a draft.
        /// </summary>
        private int Kesht(World w, Action<Kesht> set, params string[] receivers)
        {
            // The helper writes straight to the database and skips the form and its checks. The
            // set callback runs after the defaults, so a test can override any field, including
            // the farm.
            using (var db = _app.NewContext())
            {
                var kesht = new Kesht
                {
                    UserID = w.A.UserId, JobID = w.JobA, IDMazraee = w.Farm, NumberMazraeeTaheeGhalameh = w.SourceFarm, PeymankarIDKeshtDasti = w.Planter,
                    PeymankarNameTaheeGhalameh = w.Cutter, IDCodeDastgah = w.Machine, OperitionID = 56, Manth = "02", Year = w.Year, YearZeraee = w.Year,
                    CreateDate = "1405/02/10", DraftType = (byte)(receivers.Length > 0 ? 2 : 1)
                };
                set(kesht);
                // The first save generates KeshtID, which the send rows below need.
                db.Tbl_Kesht.Add(kesht);
                db.SaveChanges();
                foreach (string receiver in receivers)
                {
                    // One send row per receiver, all dated now. The date filters in the search
                    // test rely on this.
                    db.Tbl_KeshtSend.Add(new KeshtSend { KeshtID = kesht.KeshtID, userId_sender = w.A.UserId, userId_reciver = receiver, SentKeshtDate = DateTime.Now });
                }
                db.SaveChanges();
                return kesht.KeshtID;
            }
        }

        /// <summary>
        /// A's cutting record on the cuttings' farm, sent to the planted farm, in month 02.
        /// </summary>
        private int Ghalameh(World w, Action<TahieeGhalameh> set, params string[] receivers)
        {
            using (var db = _app.NewContext())
            {
                // Same pattern as the Kesht helper. DraftType is fixed from the receivers before
                // set runs, so a callback that changes it would overwrite it.
                var ghalameh = new TahieeGhalameh
                {
                    UserID = w.A.UserId, JobID = w.JobA, IDMazraee = w.SourceFarm, MahalErsal = w.Farm, IDPeymankar = w.Cutter, IDNameDastgah = w.Machine,
                    OperitionID = 55, Month = "02", Year = w.Year, YearZeraee = w.Year, CreateDate = "1405/02/10", DraftType = (byte)(receivers.Length > 0 ? 2 : 1)
                };
                set(ghalameh);
                db.Tbl_TahieeGhalameh.Add(ghalameh);
                db.SaveChanges();
                foreach (string receiver in receivers)
                {
                    db.Tbl_TahieeGhalamehSend.Add(new TahieeGhalamehSend { GalamehID = ghalameh.GalamehID, userId_sender = w.A.UserId, userId_reciver = receiver, SentGalamehDate = DateTime.Now });
                }
                db.SaveChanges();
                return ghalameh.GalamehID;
            }
        }

        /// <summary>
        /// The planting form as the page posts it once its contractors, farms and totals are filled.
        /// </summary>
        private static Dictionary<string, string> KeshtForm(World w)
        {
            // The totals-to-date fields carry the same 2 hectares and 40 bundles as today's
            // values, matching a month with no earlier records.
            return new Dictionary<string, string>
            {
                ["PeymankarIDKeshtDasti"] = w.Planter.ToString(), ["PeymankarNameTaheeGhalameh"] = w.Cutter.ToString(), ["IDMonyGharadad"] = w.PlanterPrice.ToString(),
                ["OpertionChartID"] = "56", ["IDMazraee"] = w.Farm.ToString(), ["NumberMazraeeTaheeGhalameh"] = w.SourceFarm.ToString(),
                ["IDCodeDastgah"] = w.Machine.ToString(), ["CreateDate"] = "1405/02/10", ["Manth"] = "02", ["Year"] = w.Year,
                ["HektarKeshtShodehEmroz"] = "2", ["CountBandelKeshtShodeEmroz"] = "40", ["sumHektarKeshtShodehTaEmroz"] = "2", ["sumCountBandelKeshtShodeTaEmroz"] = "40"
            };
        }

        /// <summary>
        /// The cutting form as it is posted once filled. The to-date bundle sum equals today's 100
        /// and the percentage field is sent as "0%".
        /// </summary>
        private static Dictionary<string, string> GhalamehForm(World w)
        {
            return new Dictionary<string, string>
            {
                ["IDPeymankar"] = w.Cutter.ToString(), ["IDMonyGharadad"] = w.CutterPrice.ToString(), ["OpertionChartID"] = "55", ["IDMazraee"] = w.SourceFarm.ToString(),
                ["MahalErsal"] = w.Farm.ToString(), ["IDNameDastgah"] = w.Machine.ToString(), ["CreateDate"] = "1405/02/10", ["Month"] = "02", ["Year"] = w.Year,
                ["CountBandelBorideEmroz"] = "100", ["sumBandelBoridehTaEmroz"] = "100", ["sumDarsadOft"] = "0%"
            };
        }

        private static string Nodes(int job)
        {
            // A one-element JSON array in the shape the tree dialog posts. Its id is the post id
            // as a string.
            return "[{\"id\":\"" + job + "\",\"parent\":\"8\",\"text\":\"\"}]";
        }

        /// <summary>
        /// The node a send or refer dialog gives the post's second holder.
        /// </summary>
        private static string NextHolderNode(string dialog, int job)
        {
            // Takes the array passed to $.map in the dialog's script, up to the first "], ". It
            // then parses the array as JSON and enumerates the nodes.
            var nodes = JsonDocument.Parse(Regex.Match(dialog, "\"data\": \\$\\.map\\((\\[.*?\\]), ").Groups[1].Value).RootElement.EnumerateArray();
            string post = nodes.Single(n => n.GetProperty("id").GetString() == job.ToString()).GetProperty("text").GetString();
            // The post name is the node text before its first "(". Holders of the same post share
            // this prefix.
            post = post.Substring(0, post.IndexOf('('));
            // Single requires exactly one other node of the same post, so this throws unless the
            // post has precisely two holders.
            return nodes.Single(n => n.GetProperty("text").GetString().StartsWith(post + "(") && n.GetProperty("id").GetString() != job.ToString()).GetProperty("id").GetString();
        }

        private static async Task<string> Json(Browser browser, string url, params (string Key, string Value)[] fields)
        {
            // Any status other than 200 fails the test here, before the body is read.
            var response = await browser.Post(url, fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The fields a form posts: its inputs' values and each select's chosen (else first) option.
        /// </summary>
        private static Dictionary<string, string> FormFields(string html, string action)
        {
            // Singleline lets the lazy match span lines. The match stops at the first closing form
            // tag after the form with this action; if no such form exists, the result is empty.
            string form = Regex.Match(html, "<form[^>]*action=\"" + action + "\"[^>]*>(.*?)</form>", RegexOptions.Singleline).Groups[1].Value;
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(form, "<input[^>]*name=\"([^\"]*)\"[^>]*>"))
            {
                // An input without a value attribute gets an empty string. A later input with the
                // same name overwrites the earlier one.
                fields[input.Groups[1].Value] = Decode(Regex.Match(input.Value, " value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (Match select in Regex.Matches(form, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Matches only when "selected" is written before "value". Otherwise the first
                // option's value is taken.
                var option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                fields[select.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\"").Groups[1].Value;
            }
            // The antiforgery token read from the page is dropped from the returned fields.
            fields.Remove("__RequestVerificationToken");
            return fields;
        }

        /// <summary>
        /// The rows of a cartable page that show a farm of this test.
        /// </summary>
        private static int Rows(string page, string tag)
        {
            // Decodes first so that entity-encoded text can't split a match. It counts cells
            // holding this tag's planted, source or third farm.
            return Regex.Matches(Decode(page), "<td>(plant|cut|other)-" + tag + "</td>").Count;
        }

        private static string Decode(string html)
        {
            return WebUtility.HtmlDecode(html);
        }
    }
}
