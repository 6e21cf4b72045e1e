/*
 * Tests the repository layer directly against the program's database: each test opens a context
 * through Data, writes users and rows whose names carry a fresh suffix, saves them, and then
 * resolves IMazraeeRepository or IPeymankarRepository inside an application scope to check what
 * the queries return. Because every class shares the "app" collection and one database, assertions
 * match on the suffix rather than on table counts. Data.Context must run before any rows are
 * written, since it starts the program and so brings up the schema and its seed rows that several
 * expected values come from. The last class drives one signed-in HTTP request and reads the log
 * row it leaves.
 */
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// Farms, manholes and agent positions: each test writes its own users and rows.
    /// </summary>
    [Collection("app")]
    public class MazraeeRepositoryTests
    {
        private readonly AppFactory _app;

        public MazraeeRepositoryTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public void FarmAndManholeListsHoldTheUsersActiveAssignmentsOnly()
        {
            // Every name below ends in this suffix, so rows left by other tests in the shared
            // database never match the assertions.
            string s = Data.Suffix();
            string me, other;
            using (var context = Data.Context(_app))
            {
                me = Data.User(context, "me" + s);
                other = Data.User(context, "other" + s);
                // All three farms share the suffix, so Data.Farm creates the variety, age and
                // status rows for the first one and the other two reuse them.
                var mine = Data.Farm(context, "1." + s);
                var ended = Data.Farm(context, "2." + s);
                var theirs = Data.Farm(context, "3." + s);
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = me, IDMazareeKshtShodeh = mine.IDMazareeKshtShodeh, StstusEntesabMazareeManage = true });
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = me, IDMazareeKshtShodeh = ended.IDMazareeKshtShodeh, StstusEntesabMazareeManage = false });
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = other, IDMazareeKshtShodeh = theirs.IDMazareeKshtShodeh, StstusEntesabMazareeManage = true });
                // Rows for this user: one active and one ended assignment. A third, active row
                // belongs to the other user. Only the first should ever come back for this user.
                foreach (var (name, user, active) in new[] { ("m1" + s, me, true), ("m2" + s, me, false), ("m3" + s, other, true) })
                {
                    var menhol = new MenholManage { NameManhol = name };
                    context.Tbl_MenholManage.Add(menhol);
                    // Saving inside the loop gives the manhole its generated IDMenholManage before
                    // the assignment row refers to it.
                    context.SaveChanges();
                    context.Tbl_MenholManageEntesab.Add(new MenholManageEntesab { UserID = user, IDMenholManage = menhol.IDMenholManage, StstusEntesabMenholManage = active });
                }
                context.SaveChanges();
            }
            _app.Scoped(services =>
            {
                var repository = services.GetRequiredService<IMazraeeRepository>();
                // Single proves the ended assignment and the other user's farm are both left out.
                // The joined fields come from Data.Farm's rows, and "اداره 5" is the name the seed
                // rows give office 5.
                var farm = Assert.Single(repository.EntesabMazareeBankDashtAndAyeshInfo(me));
                Assert.Equal(new[] { "1." + s, "CP" + s, "R" + s, "اداره 5", "st" + s }, new[] { farm.NumberMazraee, farm.NameVariteh, farm.NameSen, farm.OfficeName, farm.Status });
                // The OnKeshtInfo variant of the query also yields only the active farm.
                Assert.Equal("1." + s, Assert.Single(repository.EntesabMazareeBankDashtAndAyeshOnKeshtInfo(me)).NumberMazraee);
                Assert.Equal("m1" + s, Assert.Single(repository.MenholManageEntesabInfo(me)).NameManhol);
                return 0;
            });
        }

        [Fact]
        public void FarmAndManholeSearchesMatchTheTerm()
        {
            string s = Data.Suffix();
            using (var context = Data.Context(_app))
            {
                Data.Farm(context, "7." + s);
                Data.Farm(context, "8." + s);
                context.Tbl_MenholManage.AddRange(new MenholManage { NameManhol = "a" + s }, new MenholManage { NameManhol = "b" + s });
                context.SaveChanges();
            }
            // Both search terms carry the suffix, so each one matches exactly one of the two rows
            // written above.
            _app.Scoped(services =>
            {
                var repository = services.GetRequiredService<IMazraeeRepository>();
                Assert.Equal("8." + s, Assert.Single(repository.MazareeBankDashtAndAyeshInfo("8." + s)).NumberMazraee);
                Assert.Equal("b" + s, Assert.Single(repository.MenholManageEntesabInfoSearch("b" + s)).NameManhol);
                return 0;
            });
        }

        /// <summary>
        /// The dashboard stores positions under the user's id; the report finds today's that lie
        /// inside a farm's four corners.
        /// </summary>
        [Fact]
        public void AgentReportHoldsTodaysPositionsInsideAFarm()
        {
            string s = Data.Suffix();
            string userId;
            int farmId;
            using (var context = Data.Context(_app))
            {
                userId = Data.User(context, "agent" + s);
                farmId = Data.Farm(context, "9." + s).IDMazraee;
                // Four corners spanning X 60.0–60.1 and Y 10.0–10.1. A point at longitude 60.05,
                // latitude 10.05 lies inside, and one at 61.0, 11.0 lies outside.
                foreach (var (x, y) in new[] { ("60.0", "10.0"), ("60.1", "10.0"), ("60.1", "10.1"), ("60.0", "10.1") })
                {
                    context.Tbl_MazaareeMokhtasaat4Goosh.Add(new MazaareeMokhtasaat4Goosh { IDMazraee = farmId, NumberMazraee = "9." + s, X_Mokhtasaat4Goosh = x, Y_Mokhtasaat4Goosh = y });
                }
                // Inside the farm but dated yesterday, so the report's restriction to today has to
                // exclude it.
                context.Tbl_AgentPosition.Add(new AgentPosition { UserId = userId, Latitude = 10.05, Longitude = 60.05, Date = DateTime.Now.AddDays(-1), Time = "0" });
                context.SaveChanges();
            }
            _app.Scoped(services =>
            {
                var repository = services.GetRequiredService<IMazraeeRepository>();
                // Stored under the user's id with time "1", inside the farm. The next call, time
                // "2", is outside it.
                repository.AgentPositionNew(userId, "", 10.05, 60.05, "1");
                repository.AgentPositionNew(userId, "", 11.0, 61.0, "2");
                // Three rows means yesterday's position plus the two new ones, so this list is not
                // limited to today.
                Assert.Equal(3, repository.AgentPositionList(userId).Count);
                // The report is looked up by user name, not id. Its single row is today's position
                // inside the farm, carrying the farm's id and number.
                var report = Assert.Single(repository.AgentReport("agent" + s));
                Assert.Equal(new object[] { "1", farmId, "9." + s }, new object[] { report.Time, report.mzId, report.mzName });
                return 0;
            });
        }
    }

    /// <summary>
    /// Contractors as a user reaches them through Tbl_EntesabPeymankarToUser.
    /// </summary>
    [Collection("app")]
    public class PeymankarRepositoryTests
    {
        private readonly AppFactory _app;

        public PeymankarRepositoryTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public void FormSearchHoldsTheUsersActiveAssignmentsOfActiveContractorsMatchingTheTerm()
        {
            string s = Data.Suffix();
            string me = Contractors(s);
            _app.Scoped(services =>
            {
                var repository = services.GetRequiredService<IPeymankarRepository>();
                // Only "active" survives: "ended" has StstusEntesab false, "inactive" has Activity
                // 0, and "theirs" is assigned to the other user. The full name is name, a space,
                // then family. The unit name and executor type come from the seed rows for ids 1.
                var row = Assert.Single(repository.GetForSerchInAutoCompeletPeymankar("active " + s, me));
                Assert.Equal(new object[] { "active " + s, 57, "واحد 1", "120000", "نوع مجری 1" }, new object[] { row.FullNamePeymankar, row.OpertionChartID, row.NameVahed, row.MonyGheymatVahed, row.NameNoeeMojri });
                // A term that matches no contractor gives an empty list, not null.
                Assert.Empty(repository.GetForSerchInAutoCompeletPeymankar("nobody" + s, me));
                return 0;
            });
        }

        [Fact]
        public void ReportSearchKeepsEndedAssignments()
        {
            string s = Data.Suffix();
            string me = Contractors(s);
            _app.Scoped(services =>
            {
                // Searching by the suffix (the shared family name) returns the user's three
                // contractors, including the ended and deactivated ones, but never the other
                // user's. Sorting makes the check independent of query order.
                var names = services.GetRequiredService<IPeymankarRepository>().GetForSerchInAutoCompeletPeymankarReport(s, me).Select(p => p.FullNamePeymankar).OrderBy(n => n);
                Assert.Equal(new[] { "active " + s, "ended " + s, "inactive " + s }, names);
                return 0;
            });
        }

        /// <summary>
        /// Four contractors priced for operation 57: active and assigned to the user, assigned
        /// once but ended, deactivated, and assigned to another user.
        /// </summary>
        private string Contractors(string s)
        {
            using (var context = Data.Context(_app))
            {
                string me = Data.User(context, "me" + s);
                string other = Data.User(context, "other" + s);
                var dastgah = new Dastgah { NameDastgah = "d" + s };
                context.Tbl_Dastgah.Add(dastgah);
                // Saved first so IDNameDastgah is set for the contractors that point to it.
                context.SaveChanges();
                foreach (var (name, user, active, activity) in new[] { ("active", me, true, 1), ("ended", me, false, 1), ("inactive", me, true, 0), ("theirs", other, true, 1) })
                {
                    var contractor = new PeymankarUser { NamePeymankar = name, FamilyPeymankar = s, Activity = (byte)activity, IDNameDastgah = dastgah.IDNameDastgah, OfficeChartID = 4, IDNoeeMojri = 1 };
                    context.Tbl_PeymankarUser.Add(contractor);
                    // Saving here gives the contractor its IDPeymankar, which both the price row
                    // and the assignment row need.
                    context.SaveChanges();
                    // Every contractor is priced the same way, so rows are told apart only by
                    // assignment status, Activity and owning user.
                    context.Tbl_GheymatGharadadHajmOperation.Add(new GheymatGharadadHajmOperation { IDPeymankar = contractor.IDPeymankar, IDVahed = 1, OpertionChartID = 57, MonyGheymatVahed = 120000 });
                    context.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { UserID = user, IDPeymankar = contractor.IDPeymankar, StstusEntesab = active });
                }
                context.SaveChanges();
                return me;
            }
        }
    }

    /// <summary>
    /// The schema's seed rows, the user log and the repositories the program registers.
    /// </summary>
    [Collection("app")]
    public class DataLayerStartTests
    {
        private readonly AppFactory _app;

        public DataLayerStartTests(AppFactory app)
        {
            _app = app;
        }

        [Fact]
        public async Task ARequestOfASignedInUserWritesALogRow()
        {
            string name = "log" + Data.Suffix();
            var browser = await _app.SignedIn(name);
            await browser.Client.GetAsync("/AdminArea/Afat/GetOperationList?id=48");
            // A fresh context after the request has finished, so it reads the row the request
            // saved.
            using (var context = _app.NewContext())
            {
                var row = Assert.Single(context.Tbl_logUser.Where(l => l.LogUserNameIn == name + "@example.com"));
                // The log keeps the path and the query string in separate columns, the query with
                // its leading "?".
                Assert.Equal(new[] { "/AdminArea/Afat/GetOperationList", "?id=48" }, new[] { row.LogAction, row.LogParameter });
            }
        }
    }

    /// <summary>
    /// Rows the data-layer tests share the shape of.
    /// </summary>
    internal static class Data
    {
        public static string Suffix()
        {
            // The first 8 hex digits of a GUID with no dashes: short enough for names, and unique
            // enough across the tests that share the database.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// A context on the program's database, made (with its seed rows) by starting the program.
        /// </summary>
        public static ApplicationDbContex Context(AppFactory app)
        {
            // An empty scoped callback only makes the program start, so the database and its seed
            // rows exist before the context is opened.
            app.Scoped(services => 0);
            return app.NewContext();
        }

        public static string User(ApplicationDbContex context, string userName)
        {
            var user = new ApplicationUsers { UserName = userName, UserFirstName = userName, UserFamily = "f" };
            context.Users.Add(user);
            context.SaveChanges();
            // The Id is read after SaveChanges, so callers get the value the row was stored with.
            return user.Id;
        }

        /// <summary>
        /// A farm of office 5 in crop year 1405, with variety, age and status named after the
        /// number's suffix.
        /// </summary>
        public static MazareeBankDashtAndAyesh Farm(ApplicationDbContex context, string number)
        {
            // Takes everything after the first '.', so "1.ab12cd34" gives "ab12cd34". A number
            // without a '.' makes IndexOf return -1, and the whole number is used.
            string s = number.Substring(number.IndexOf('.') + 1);
            var farm = new MazareeBankDashtAndAyesh
            {
                NumberMazraee = number,
                YearZeraee = "1405",
                MazraeeAsli_FK = new MazraeeAsli { NumberMazraee = number, IDOffice = 5 },
                Variteh_FK = context.Tbl_Variteh.FirstOrDefault(v => v.NoeeVarite == "CP" + s) ?? new Variteh { NoeeVarite = "CP" + s },
                Sen_FK = context.Tbl_Sen.FirstOrDefault(a => a.NameSen == "R" + s) ?? new Sen { NameSen = "R" + s },
                MazraeeStatus_FK = context.Tbl_MazraeeStatus.FirstOrDefault(a => a.Status == "st" + s) ?? new MazraeeStatus { Status = "st" + s }
            };
            context.Tbl_MazareeBankDashtAndAyesh.Add(farm);
            context.SaveChanges();
            return farm;
        }
    }
}
