/*
 * Checks which rows each LetterRepository farm-work list returns and how it fills joined fields.
 * Each test builds its own World through World.Create and writes records with their send or
 * referral rows in one context. It then reads through LetterRepository in a second, fresh context,
 * so the queries run against stored data rather than entities already tracked. Expected names,
 * posts and signatures are recomputed by World from the user id and the tag kept in Farm, so no
 * copies need storing. Other tests' rows share the tables, so the lists that span every user are
 * filtered to this test's ids.
 */
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using System;
using System.Linq;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// The farm-work lists of LetterRepository (pest control, planting, land preparation, cutting
    /// preparation, manhole readings) over rows each test writes: one case per rule.
    /// </summary>
    [Collection("app")]
    public class LetterRepositoryRecordsTests
    {
        /// <summary>
        /// From and To form a span wide enough to include the DateTime.Now values used for send and
        /// referral dates.
        /// </summary>
        private static readonly DateTime From = new DateTime(1921, 3, 21);
        private static readonly DateTime To = new DateTime(2121, 3, 21);
        private readonly AppFactory _app;

        public LetterRepositoryRecordsTests(AppFactory app)
        {
            _app = app;
            // The program makes the schema at start.
            _app.Scoped(s => 0);
        }

        [Fact]
        public void InboxHoldsWhatWasSentToTheUserFilledFromItsJoins()
        {
            var w = World.Create(_app);
            int afatId;
            using (var context = _app.NewContext())
            {
                // The dose is saved first so its generated id exists before it is put on the pest
                // record.
                var dose = new AfatDozSemom { MeghdarSam = 4.5f, DozSam = 1.5f };
                context.Tbl_AfatDozSemom.Add(dose);
                context.SaveChanges();
                var afat = w.Afat(context, w.A);
                // The record has already been saved by World.Afat, so this assignment is written
                // by the following SaveChanges as an update.
                afat.IDSamTofordi = dose.IDDozSemoom;
                context.SaveChanges();
                afatId = afat.AfatID;
                context.Tbl_AfatSend.Add(new AfatSend { AfatID = afatId, userId_sender = w.A, userId_reciver = w.B, SentAfatDate = DateTime.Now });
                // The same record is also sent to C. B's inbox must still hold exactly one row,
                // the send addressed to B.
                context.Tbl_AfatSend.Add(new AfatSend { AfatID = afatId, userId_sender = w.A, userId_reciver = w.C, SentAfatDate = DateTime.Now });
                context.SaveChanges();
            }
            // A new context, so the repository reads from the database rather than from entities
            // tracked above.
            using (var context = _app.NewContext())
            {
                var letters = new LetterRepository(context);
                var row = Assert.Single(letters.MyAfat(w.B, From, To));
                Assert.Equal(afatId, row.AfatID);
                Assert.Equal(w.B, row.userId_reciver);
                Assert.Equal(w.Name(w.A), row.FullNameSender);
                Assert.Equal(w.Post(w.A), row.JobNameSender);
                Assert.Equal(w.Signature(w.A), row.SignatureSender);
                Assert.Equal(w.Name(w.B), row.FullNameRecive);
                Assert.Equal(w.Post(w.B), row.JobNameRecive);
                Assert.Equal(w.Name(w.A), row.FullNameCreator);
                Assert.Equal(w.Signature(w.A), row.SignatureCreator);
                Assert.Equal(w.Farm + "-farm", row.NumberMazraee);
                Assert.Equal(w.Farm + "-variety", row.Variteh);
                Assert.Equal(w.Farm + "-office", row.NameOffice);
                Assert.Equal(w.Farm + "-op", row.OpertionName);
                Assert.Equal(w.Farm + "-mojri", row.Mojri);
                Assert.Equal(w.Farm + "-machine", row.NameDastgah);
                // The expected value 4.5 is the dose's MeghdarSam, not its DozSam of 1.5.
                Assert.Equal(4.5f, row.MeghdarSamTofordi);
                // This is the text expected for a send row whose ReadType was left at its default.
                Assert.Equal("خوانده نشده", row.ReadTypeText);
                // A sent the record but received nothing, so A's inbox is empty.
                Assert.Empty(letters.MyAfat(w.A, From, To));
            }
        }

        [Fact]
        public void CreatorListHoldsOnlyTheUsersOwnRecords()
        {
            var w = World.Create(_app);
            int mine;
            using (var context = _app.NewContext())
            {
                mine = w.Kesht(context, w.A).KeshtID;
                // C's record sits in the same table, so A's list must leave it out.
                w.Kesht(context, w.C);
            }
            using (var context = _app.NewContext())
            {
                var row = Assert.Single(new LetterRepository(context).Vw_KeshtViewModel(w.A));
                Assert.Equal(mine, row.KeshtID);
                // The contractor's full name is NamePeymankar, a space and FamilyPeymankar, and
                // the family name is the tag.
                Assert.Equal("pey " + w.Farm, row.FullNamePeymankarKeshtDasti);
                // The number field holds the farm id, which the view turns into that farm's number
                // text.
                Assert.Equal(w.Farm + "-farm", row.NumberMazraeeTaheeGhalamehConvert);
            }
        }

        [Fact]
        public void ReceivedAndReferredListsFollowTheReferral()
        {
            var w = World.Create(_app);
            using (var context = _app.NewContext())
            {
                var kesht = w.Kesht(context, w.A);
                // A's record is referred from B to C, and Description is expected to surface as
                // PaNevesht.
                context.Tbl_KeshtReferal.Add(new KeshtReferal { KeshtID = kesht.KeshtID, mainUserID = w.A, ReferUserID = w.B, RecieveReferUserID = w.C, ReferDate = DateTime.Now, Description = "note" });
                context.SaveChanges();
            }
            using (var context = _app.NewContext())
            {
                var letters = new LetterRepository(context);
                // The receiver (C) sees the referral only in MyKeshtRecive, and the referrer (B)
                // only in MyKeshtReferall; each list is empty for the other user.
                var received = Assert.Single(letters.MyKeshtRecive(w.C, From, To));
                Assert.Equal(w.Name(w.B), received.FullNameSender);
                Assert.Equal("note", received.PaNevesht);
                Assert.Empty(letters.MyKeshtRecive(w.B, From, To));
                var referred = Assert.Single(letters.MyKeshtReferall(w.B, From, To));
                Assert.Equal(w.Name(w.C), referred.FullNameRecive);
                Assert.Empty(letters.MyKeshtReferall(w.C, From, To));
            }
        }

        [Fact]
        public void ApprovalShowsItsTextAndTheReceiversSignature()
        {
            var w = World.Create(_app);
            int approved;
            using (var context = _app.NewContext())
            {
                approved = w.Afat(context, w.A).AfatID;
                // The first record's send is approved. The second record is made inline and its
                // send keeps the default statusTaeed.
                context.Tbl_AfatSend.Add(new AfatSend { AfatID = approved, userId_sender = w.A, userId_reciver = w.B, SentAfatDate = DateTime.Now, statusTaeed = true });
                context.Tbl_AfatSend.Add(new AfatSend { AfatID = w.Afat(context, w.A).AfatID, userId_sender = w.A, userId_reciver = w.B, SentAfatDate = DateTime.Now });
                context.SaveChanges();
            }
            using (var context = _app.NewContext())
            {
                var rows = new LetterRepository(context).MyAfat(w.B, From, To);
                // Both sends go to B, so B's inbox holds both records.
                Assert.Equal(2, rows.Count);
                var yes = rows.Single(r => r.AfatID == approved);
                var no = rows.Single(r => r.AfatID != approved);
                Assert.Equal("تایید شده", yes.statusTaeedText);
                // An approved row carries the receiver's signature path, and an unapproved row has
                // null.
                Assert.Equal(w.Signature(w.B), yes.SignatureRecive);
                Assert.Equal("تایید نشده", no.statusTaeedText);
                Assert.Null(no.SignatureRecive);
            }
        }

        /// <summary>
        /// The ...All lists serve the referral-management post (51), which sees every user's rows.
        /// </summary>
        [Fact]
        public void SupervisorListsSpanEveryUser()
        {
            var w = World.Create(_app);
            int first, second;
            using (var context = _app.NewContext())
            {
                // The first record is made by A, sent to B and referred from B to C. The second is
                // made by C and sent to A, with no referral.
                first = w.TBazooee(context, w.A).TBazoeeID;
                second = w.TBazooee(context, w.C).TBazoeeID;
                context.Tbl_TBazooeeSend.Add(new TBazooeeSend { TBazoeeID = first, userId_sender = w.A, userId_reciver = w.B, SentTBazoeeDate = DateTime.Now });
                context.Tbl_TBazooeeSend.Add(new TBazooeeSend { TBazoeeID = second, userId_sender = w.C, userId_reciver = w.A, SentTBazoeeDate = DateTime.Now });
                context.Tbl_TBazooeeReferal.Add(new TBazooeeReferal { TBazoeeID = first, mainUserID = w.A, ReferUserID = w.B, RecieveReferUserID = w.C, ReferDate = DateTime.Now });
                context.SaveChanges();
            }
            using (var context = _app.NewContext())
            {
                var letters = new LetterRepository(context);
                var ids = new[] { first, second };
                // These lists take no user, so both records appear. Ids are filtered to this
                // test's records and sorted to compare with the ordered array.
                Assert.Equal(ids, letters.Vw_TBazooeeViewModelAll().Where(r => ids.Contains(r.TBazoeeID)).Select(r => r.TBazoeeID).OrderBy(i => i));
                Assert.Equal(ids, letters.MyTBazoeeAll(From, To).Where(r => ids.Contains(r.TBazoeeID)).Select(r => r.TBazoeeID).OrderBy(i => i));
                // Only the first record has a referral, so the received and referred lists that
                // span all users hold it alone among this test's ids.
                Assert.Equal(first, Assert.Single(letters.MyTBazoeeReciveAll(From, To), r => ids.Contains(r.TBazoeeID)).TBazoeeID);
                Assert.Equal(first, Assert.Single(letters.MyTBazoeeReferallAll(From, To), r => ids.Contains(r.TBazoeeID)).TBazoeeID);
            }
        }

        [Fact]
        public void ReportReadsOneRecordWithItsCreatorsSignature()
        {
            var w = World.Create(_app);
            int id;
            using (var context = _app.NewContext())
            {
                // Two readings exist, so the report must pick the one matching the id rather than
                // any row by A.
                id = w.Reading(context, w.A).IDMenholDayView;
                w.Reading(context, w.A);
            }
            using (var context = _app.NewContext())
            {
                var report = new LetterRepository(context).Vw_ReportMenholViewModel(id);
                Assert.Equal(id, report.IDMenholDayView);
                Assert.Equal(w.Signature(w.A), report.SignatureCreator);
                Assert.Equal(w.Farm + "-manhole", report.NameManhol);
            }
        }

        /// <summary>
        /// Three users with active posts (A writes, B receives, C is a third party) and the farm,
        /// operation, contractor, machine and manhole the records point to, all named after one tag.
        /// </summary>
        private class World
        {
            public string A { get; private set; }
            public string B { get; private set; }
            public string C { get; private set; }
            public string Farm { get; private set; }
            /// <summary>
            /// Generated keys copied in Create, which the record builders use as foreign keys.
            /// </summary>
            private int _farmId, _operationId, _contractorId, _machineId, _manholeId, _jobId;

            public string Name(string userId)
            {
                // Matches UserFirstName, a space and UserFamily as stored by Create. For example,
                // tag "lrX" and an id starting "abcd" give "lrXabcd family".
                return Farm + userId.Substring(0, 4) + " family";
            }

            public string Post(string userId)
            {
                // The post name stored as JobsChartName for the user whose id starts with these
                // four characters.
                return Farm + "-post-" + userId.Substring(0, 4);
            }

            public string Signature(string userId)
            {
                // The signature path stored on the user, built from only the first four characters
                // of the id.
                return userId.Substring(0, 4) + ".png";
            }

            public static World Create(AppFactory app)
            {
                // The random Farm value doubles as the tag that prefixes every name this World
                // writes.
                var w = new World { Farm = "lr" + Guid.NewGuid().ToString("N").Substring(0, 8) };
                using (var context = app.NewContext())
                {
                    var ids = new string[3];
                    for (int i = 0; i < 3; i++)
                    {
                        string id = Guid.NewGuid().ToString();
                        context.Users.Add(new ApplicationUsers { Id = id, UserName = w.Farm + i, UserFirstName = w.Farm + id.Substring(0, 4), UserFamily = "family", SignatursePath = w.Signature(id) });
                        var job = new JobsChart { JobsChartName = w.Post(id) };
                        context.Tbl_Jobs.Add(job);
                        // Saving inside the loop gives the post its id before the appointment
                        // references it. The last appointment is written by the save further down.
                        context.SaveChanges();
                        context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = id, jobsChartID = job.jobsChartID, StstusEntesabJob = true });
                        // After the loop this holds the third user's post, and every record built
                        // later uses it as JobID.
                        w._jobId = job.jobsChartID;
                        ids[i] = id;
                    }
                    w.A = ids[0];
                    w.B = ids[1];
                    w.C = ids[2];
                    var office = new Office { OfficeChartName = w.Farm + "-office" };
                    var variety = new Variteh { NoeeVarite = w.Farm + "-variety" };
                    var age = new Sen { NameSen = w.Farm + "-age" };
                    var status = new MazraeeStatus { Status = w.Farm + "-status" };
                    var mojri = new NoeeMojri { NameNoeeMojri = w.Farm + "-mojri" };
                    var machine = new Dastgah { NameDastgah = w.Farm + "-machine" };
                    var operation = new Operation { OpertionChartName = w.Farm + "-op" };
                    var manhole = new MenholManage { NameManhol = w.Farm + "-manhole" };
                    context.AddRange(office, variety, age, status, mojri, machine, operation, manhole);
                    context.SaveChanges();
                    // The main farm ties the planted farm to the office, which is how the expected
                    // office name is reached.
                    var main = new MazraeeAsli { IDOffice = office.OfficeChartID, NumberMazraee = "main" };
                    context.Tbl_MazraeeAsli.Add(main);
                    context.SaveChanges();
                    // The planted farm belongs to A and holds the farm number the tests assert.
                    var farm = new MazareeBankDashtAndAyesh { IDMazraee = main.IDMazraee, IDVariteh = variety.IDVariteh, IDSen = age.IDSen, IDStatusCurrent = status.IDStatusMazaree, NumberMazraee = w.Farm + "-farm", UserID = w.A };
                    // The contractor carries the mojri type and the machine whose tagged names
                    // appear in the pest-control rows.
                    var contractor = new PeymankarUser { NamePeymankar = "pey", FamilyPeymankar = w.Farm, IDNoeeMojri = mojri.IDNoeeMojri, IDNameDastgah = machine.IDNameDastgah, OfficeChartID = office.OfficeChartID };
                    context.AddRange(farm, contractor);
                    context.SaveChanges();
                    w._farmId = farm.IDMazareeKshtShodeh;
                    w._operationId = operation.OpertionChartID;
                    w._contractorId = contractor.IDPeymankar;
                    w._machineId = machine.IDNameDastgah;
                    w._manholeId = manhole.IDMenholManage;
                }
                return w;
            }

            public Afat Afat(ApplicationDbContex context, string userId)
            {
                // Each builder saves at once so the caller gets the generated id. All records
                // share the same farm, operation, contractor, machine and post.
                var afat = new Afat { UserID = userId, IDMazraee = _farmId, OperitionID = _operationId, IDPeymankar = _contractorId, IDCodeDastgah = _machineId, JobID = _jobId, DraftType = 2 };
                context.Tbl_Afat.Add(afat);
                context.SaveChanges();
                return afat;
            }

            public Kesht Kesht(ApplicationDbContex context, string userId)
            {
                // The farm id fills both farm fields and the contractor id fills both contractor
                // fields, so the view can resolve either one.
                var kesht = new Kesht { UserID = userId, IDMazraee = _farmId, NumberMazraeeTaheeGhalameh = _farmId, OperitionID = _operationId, PeymankarIDKeshtDasti = _contractorId, PeymankarNameTaheeGhalameh = _contractorId, IDCodeDastgah = _machineId, JobID = _jobId, DraftType = 1 };
                context.Tbl_Kesht.Add(kesht);
                context.SaveChanges();
                return kesht;
            }

            public TBazooee TBazooee(ApplicationDbContex context, string userId)
            {
                var tbazooee = new TBazooee { UserID = userId, IDMazraee = _farmId, OperitionID = _operationId, IDPeymankar = _contractorId, IDCodeDastgah = _machineId, JobID = _jobId, DraftType = 2 };
                context.Tbl_TBazooee.Add(tbazooee);
                context.SaveChanges();
                return tbazooee;
            }

            public MenholDayView Reading(ApplicationDbContex context, string userId)
            {
                // The reading points at the tagged manhole, whose name the report is expected to
                // return.
                var reading = new MenholDayView { UserID = userId, IDMenholManage = _manholeId, JobID = _jobId, CreateDate = DateTime.Now, DraftType = 2 };
                context.Tbl_MenholDayView.Add(reading);
                context.SaveChanges();
                return reading;
            }
        }
    }
}
