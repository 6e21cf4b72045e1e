/*
 * Prints each admin report over HTTP with the query its form would send, and checks the HTML
 * against rows written straight to the database for that one test. Every test first calls
 * ReportRows.Start, which signs a user in and writes the office, operation, farm, contractor and
 * post that a record points at, all named with a tag unique to the test. The tests then build
 * records with the private factories at the bottom and save them through ReportRows.Write. Many
 * records use the tag itself as their year, so a report filtered on it never matches rows other
 * tests left in the shared database. ReportRows.Variable checks that the form's values come back
 * in the printed variables table.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.WebUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// Each report page printed over HTTP as its form asks for it: the printed HTML holds the rows
    /// written for the test and the variables the form sent.
    /// </summary>
    [Collection("app")]
    public class ReportTests
    {
        /// <summary>
        /// Shared row writer for every test in the class; it holds the AppFactory that xUnit passes
        /// to the constructor.
        /// </summary>
        private readonly ReportRows _rows;

        public ReportTests(AppFactory app)
        {
            _rows = new ReportRows(app);
        }

        [Fact]
        public async Task AbyariPrintsTheRecordsOfThePeriodAndAllOfThemWithoutOne()
        {
            // The tag begins with "rabyari"; both records below carry it in their number field, so
            // the page can be searched for each record on its own.
            var (browser, r) = await _rows.Start("rabyari");
            // 1404/02/04 is the last day of the period and 1404/02/05 is one day past it. Abyari
            // stores each date at 10:00 of its Gregorian day, so the end date must cover the whole
            // day for the first record to appear.
            _rows.Write(Abyari(r, "1404/02/04", "in" + r.Tag), Abyari(r, "1404/02/05", "out" + r.Tag));

            string html = await browser.Page(ReportRows.Url("ReportAbyari/ReadAbyariKodDahiAllWithZamanbandi", ("startdate", "1404/02/01"), ("enddate", "1404/02/04")));
            Assert.Contains("in" + r.Tag, html);
            Assert.DoesNotContain("out" + r.Tag, html);
            Assert.Contains(r.Contractor, html);
            Assert.Contains(r.Farm, html);
            // The preparer row must print the family name that Start wrote onto the signed-in
            // user.
            ReportRows.Variable(html, "از تاریخ", "1404/02/01");
            ReportRows.Variable(html, "تهیه کننده", r.Family);

            // Empty start and end dates are still sent, as "startdate=" and "enddate="; they
            // remove the date bound, so both records show.
            string all = await browser.Page(ReportRows.Url("ReportAbyari/ReadAbyariKodDahiAllWithZamanbandi", ("startdate", ""), ("enddate", "")));
            Assert.Contains("in" + r.Tag, all);
            Assert.Contains("out" + r.Tag, all);
        }

        [Fact]
        public async Task AbyariRandPrintsTheRoundsOfTheChosenOperationMonthAndYear()
        {
            var (browser, r) = await _rows.Start("rrand");
            // Built like the first record but pointed at the operation of a fresh WriteRefs call.
            // It shares the date, month and year, so only the operation filter can keep it out.
            var other = Abyari(r, "1404/02/04", "other" + r.Tag);
            other.IDOpration = _rows.WriteRefs("o" + r.Tag).OperationId;
            _rows.Write(Abyari(r, "1404/02/04", "mine" + r.Tag), other);

            // The index page must offer the operation field that the print query below fills.
            Assert.Contains("name=\"operation\"", await browser.Page("/AdminArea/ReportAbyariRand/Index"));
            // The year is the tag, so only this test's rows can match; month 02 matches the Month
            // the Abyari factory always sets.
            string html = await browser.Page(ReportRows.Url("ReportAbyariRand/ReadAbyariKodDahiRand", ("operation", r.OperationId.ToString()), ("month", "02"), ("year", r.Tag)));
            Assert.Contains("mine" + r.Tag, html);
            Assert.Contains(r.Operation, html);
            Assert.DoesNotContain("other" + r.Tag, html);
            ReportRows.Variable(html, "سال", r.Tag);
        }

        [Fact]
        public async Task AfatFindsTheContractorAndPrintsHisRecordsOfTheDay()
        {
            var (browser, r) = await _rows.Start("rafat");
            // Two records for the same contractor a day apart; the distinct 11.5 and 22.5 cells
            // tell the days apart.
            _rows.Write(Afat(r, "1404/02/06", 11.5f), Afat(r, "1404/02/07", 22.5f));

            // The search is by the tag with OpertionChartID 0, and its JSON title is the
            // contractor's full name, "contractor " plus the tag, the same string Refs.Contractor
            // holds.
            Assert.Contains("\"title\":\"" + r.Contractor + "\"", await browser.Page(ReportRows.Url("ReportAfat/SearchInPeymankarAfat", ("term", r.Tag), ("OpertionChartID", "0"))));

            // The contractor is chosen by full name and the day by DateEmroz, so only the
            // 1404/02/06 record's 11.5 prints.
            string html = await browser.Page(ReportRows.Url("ReportAfat/ReadReportAfat", ("year", r.Tag), ("month", "02"), ("userfullname", r.Contractor), ("DateEmroz", "1404/02/06")));
            Assert.Contains("<td>11.5</td>", html);
            Assert.DoesNotContain("<td>22.5</td>", html);
            Assert.Contains(r.Contractor, html);
            ReportRows.Variable(html, "پیمانکار", r.Contractor);
        }

        [Fact]
        public async Task ControlProjehSumsTheVolumeDoneInThePeriodAndOnTheDay()
        {
            var (browser, r) = await _rows.Start("rcp");
            // A project of volume 500 for the test's office and operation. It is written on its
            // own first because Sabt reads its generated IDProjeh.
            var project = new ControlProjeh { OfficeChartID = r.OfficeId, OpertionChartID = r.OperationId, HajmAmaliyat = 500, CountDayProjeh = 61, YearCreate = r.Tag, YearZeraee = "1403-1404" };
            _rows.Write(project);
            // Two amounts fall inside 1404/02/01 to 1404/02/31 (37.25 and 2); the third, 100,
            // falls in month 03.
            _rows.Write(Sabt(project, "1404/02/04", 37.25f), Sabt(project, "1404/02/20", 2f), Sabt(project, "1404/03/09", 100f));

            string html = await browser.Page(ReportRows.Url("ReportControlProjeh/ReadAbyariKodDahi", ("searchyear", r.Tag), ("searchyearZeraee", "1403-1404"), ("startdate", "1404/02/01"), ("enddate", "1404/02/31"), ("DateEmroz", "1404/02/04")));
            Assert.Contains("<td>" + r.Office + "</td><td>" + r.Operation + "</td>", html);
            // Columns traced from the rows above: volume 500; period total 37.25 + 2 = 39.25; the
            // day 1404/02/04 alone, 37.25; and 139.25, the sum of all three amounts, including the
            // 100 outside the period.
            Assert.Contains("<td>500</td><td>39.25</td><td>37.25</td><td>139.25</td>", html);
            ReportRows.Variable(html, "تا تاریخ", "1404/02/31");
        }

        [Fact]
        public async Task KeshtTaheeGhalamehPrintsTheOfficesCuttingsAndPlanting()
        {
            var (browser, r) = await _rows.Start("rkg");
            // The cutting record is saved through the real form page, so the report reads what
            // that page writes.
            await Ghalameh(browser, r, "1404/02/03");
            // Planting on 1404/02/04 falls inside the period that ends 1404/02/10, and planting on
            // 1404/02/11 falls after it. No other row carries 1404/02/11, so its absence from the
            // whole page shows the filter worked.
            _rows.Write(Kesht(r, "1404/02/04", 4.25f), Kesht(r, "1404/02/11", 9.75f));

            string html = await browser.Page(ReportRows.Url("ReportKeshtTaheeGhalameh/ReadKeshtTaheeGhalameh", ("Yearserch", r.Tag), ("GetOffice", r.Office), ("startdate", "1404/02/01"), ("enddate", "1404/02/10")));
            // Cutting rows and planting rows both begin with their date, followed by the office
            // name.
            Assert.Contains("<td>1404/02/03</td><td>" + r.Office + "</td>", html);
            Assert.Contains("<td>1404/02/04</td><td>" + r.Office + "</td>", html);
            Assert.DoesNotContain("1404/02/11", html);
            ReportRows.Variable(html, "واحد", r.Office);
        }

        [Fact]
        public async Task KeshtTaheeGhalamehKholasehSumsThePlantingOfTheDayAndThePeriod()
        {
            var (browser, r) = await _rows.Start("rkh");
            // 4.25 on the day, 2 two days later inside the period, and 50 after the period ends on
            // 1404/02/10.
            _rows.Write(Kesht(r, "1404/02/04", 4.25f), Kesht(r, "1404/02/06", 2f), Kesht(r, "1404/02/20", 50f));

            string html = await browser.Page(ReportRows.Url("ReportKeshtTaheeGhalamehKholaseh/ReadKeshtTaheeGhalamehKholaseh", ("CreateDate", "1404/02/04"), ("DateAz", "1404/02/01"), ("DateTa", "1404/02/10")));
            // The row begins with office and operation and ends with the day's 4.25.
            Assert.Contains("<td>" + r.Office + "</td><td>" + r.Operation + "</td><td>2</td><td>4.25</td>", html);
            // The period total: 4.25 + 2 = 6.25, with the 50 of 1404/02/20 left out.
            Assert.Contains("<td>6.25</td>", html);
            ReportRows.Variable(html, "تاریخ روز", "1404/02/04");
        }

        [Fact]
        public async Task LogUserPrintsTheUsersEntriesBetweenTheDates()
        {
            var (browser, r) = await _rows.Start("rlog");
            // Log times are stored as Gregorian strings, while the form sends Shamsi dates.
            // 2025-04-24 lies inside the period; 2025-06-01 lies after it.
            _rows.Write(new logUser { LogUserNameIn = r.Tag, LogDateClouckIn = "2025-04-24 08:15:00", LogAction = "in" + r.Tag },
                new logUser { LogUserNameIn = r.Tag, LogDateClouckIn = "2025-06-01 08:15:00", LogAction = "out" + r.Tag });

            string html = await browser.Page(ReportRows.Url("ReportLogUser/ReadReport", ("NameUser", r.Tag), ("DateAz", "1404/02/01"), ("DateTa", "1404/02/10")));
            Assert.Contains("in" + r.Tag, html);
            Assert.DoesNotContain("out" + r.Tag, html);
            // The page prints the start date 1404/02/01 converted to Gregorian 2025/04/21. That
            // conversion places the 2025-04-24 entry inside the period ending 1404/02/10.
            ReportRows.Variable(html, "از تاریخ", "2025/04/21");

            // With empty dates there is no bound, so the later entry appears as well.
            string all = await browser.Page(ReportRows.Url("ReportLogUser/ReadReport", ("NameUser", r.Tag), ("DateAz", ""), ("DateTa", "")));
            Assert.Contains("out" + r.Tag, all);
        }

        [Fact]
        public async Task MenholDayViewPrintsTheReadingsOfTheOfficesManholes()
        {
            var (browser, r) = await _rows.Start("rmen");
            // The manhole is written first so that its generated id is set before the readings
            // point at it.
            var manhole = new MenholManage { Office = r.Office, NameManhol = "manhole" + r.Tag };
            _rows.Write(manhole);
            // The readings differ in their Month field, 02 and 03. The report filters on Year and
            // Month, so only 14321 prints.
            _rows.Write(new MenholDayView { IDMenholManage = manhole.IDMenholManage, JobID = r.JobId, GheraatManholDay = 14321, Year = "1404", Month = "02", CreateDate = new DateTime(2025, 4, 27) },
                new MenholDayView { IDMenholManage = manhole.IDMenholManage, JobID = r.JobId, GheraatManholDay = 14399, Year = "1404", Month = "03", CreateDate = new DateTime(2025, 5, 27) });

            // The index page must offer the office field that the print query fills.
            Assert.Contains("name=\"GetOffice\"", await browser.Page("/AdminArea/ReportMenholDayView/Index"));
            string html = await browser.Page(ReportRows.Url("ReportMenholDayView/ReadMenhol", ("GetOffice", r.Office), ("Year", "1404"), ("Month", "02")));
            Assert.Contains("<td>manhole" + r.Tag + "</td><td>14321</td>", html);
            Assert.DoesNotContain("14399", html);
            ReportRows.Variable(html, "ماه", "02");
        }

        [Fact]
        public async Task TBazooeFindsTheContractorAndPrintsHisLandPreparation()
        {
            var (browser, r) = await _rows.Start("rtb");
            // A second, unrelated set of rows whose contractor must not appear in the print.
            var other = _rows.WriteRefs("o" + r.Tag);
            // Both records share the date, month 02 and year 1404, so only the contractor chosen
            // by full name separates them.
            _rows.Write(TBazooee(r, 6.5f), TBazooee(other, 7.5f));

            // This search returns the full name under fullNamePeymankar, whereas the pest search
            // returns it under title.
            Assert.Contains("\"fullNamePeymankar\":\"" + r.Contractor + "\"", await browser.Page(ReportRows.Url("ReportTBazooe/SearchInPeymankarTzamin", ("term", r.Tag), ("OpertionChartID", "0"))));

            string html = await browser.Page(ReportRows.Url("ReportTBazooe/ReadTBazoee", ("userfullname", r.Contractor), ("MonthBazoee", "02"), ("YearBazoee", "1404")));
            Assert.Contains("<td>" + r.Contractor + "</td>", html);
            Assert.Contains("<td>6.5</td>", html);
            Assert.DoesNotContain(other.Contractor, html);
            ReportRows.Variable(html, "پیمانکار", r.Contractor);
        }

        [Fact]
        public async Task TaheeGhalamehPrintsTheOfficesCuttingsOfThePeriod()
        {
            var (browser, r) = await _rows.Start("rtg");
            // Two cutting records saved through the form: one inside the one-day period, one six
            // days later.
            await Ghalameh(browser, r, "1404/02/03");
            await Ghalameh(browser, r, "1404/02/09");

            Assert.Contains("name=\"GetOffice\"", await browser.Page("/AdminArea/ReportTaheeGhalameh/Index"));
            // Start and end are the same day, so the period includes its end day or the 1404/02/03
            // row would be missing.
            string html = await browser.Page(ReportRows.Url("ReportTaheeGhalameh/ReadtaheeGhalameh", ("Yearserch", r.Tag), ("GetOffice", r.Office), ("startdate", "1404/02/03"), ("enddate", "1404/02/03")));
            Assert.Contains("<td>1404/02/03</td><td>" + r.Office + "</td>", html);
            Assert.DoesNotContain("1404/02/09", html);
            ReportRows.Variable(html, "از تاریخ", "1404/02/03");
        }

        [Fact]
        public async Task TaheeGhalamehKeshtRozanehPrintsTheDayInEachOutput()
        {
            var (browser, r) = await _rows.Start("rkr");
            _rows.Write(Kesht(r, "1404/02/04", 4.25f), Kesht(r, "1404/02/05", 8.75f));
            // Builds the print URL for one output kind. Start and end dates are empty, so
            // dateEmroz 1404/02/04 picks the day; every other field is the same for all outputs.
            string Print(string output) => ReportRows.Url("ReportTaheeGhalamehKeshtRozaneh/ReadReportTaheeGhalamehKeshtRozaneh", ("Yearserch", r.Tag), ("NumberReport", "17"), ("StartDateKesht", "1404/01/15"), ("dateEmroz", "1404/02/04"), ("startdate", ""), ("enddate", ""), ("GetReport", output));

            string html = await browser.Page(Print("Html"));
            Assert.Contains("<td>1404/02/04</td><td>" + r.Office + "</td>", html);
            Assert.DoesNotContain("1404/02/05", html);
            ReportRows.Variable(html, "سال", r.Tag);
            // The Excel output holds the same row as quoted, comma-separated values.
            Assert.Contains("\"1404/02/04\",\"" + r.Office + "\"", await browser.Page(Print("Excel")));
            // For the remaining outputs only the OK status and the media type are checked; their
            // bodies are not read.
            foreach (var (output, type) in new[] { ("Word", "application/msword"), ("PowePoint", "application/vnd.ms-powerpoint"), ("Image", "image/png") })
            {
                var response = await browser.Client.GetAsync(Print(output));
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal(type, response.Content.Headers.ContentType.MediaType);
            }
        }

        [Fact]
        public async Task TaheeGhalamehKeshtRozaneh1PrintsTheCropYearsFigures()
        {
            var (browser, r) = await _rows.Start("rkr1");
            var first = Kesht(r, "1404/02/04", 4.25f);
            var second = Kesht(r, "1404/02/08", 1.5f);
            // Both records get the tag as their crop year, so the crop-year report finds them and
            // nothing else.
            first.YearZeraee = second.YearZeraee = r.Tag;
            _rows.Write(first, second);

            string html = await browser.Page(ReportRows.Url("ReportTaheeGhalamehKeshtRozaneh1/ReadReportKeshtRozaneh", ("Yearserch", r.Tag), ("NumberReport", "18"), ("StartDate", "1404/01/15"), ("DateAz", "1404/02/01"), ("DateTa", "1404/02/10")));
            // 5.75 is the period's planting, 4.25 + 1.5, since both records are dated inside
            // 1404/02/01 to 1404/02/10.
            Assert.Contains("<td>" + r.Office + "</td><td>" + r.Operation + "</td><td>2</td><td>1</td><td>5.75</td>", html);
            ReportRows.Variable(html, "سال زراعی", r.Tag);
        }

        /// <summary>
        /// Builds an Abyari record that points at every row in r. The Shamsi date is converted to
        /// Gregorian and moved to 10:00; Month is always 02 and Year is the tag.
        /// </summary>
        private static Abyari Abyari(ReportRows.Refs r, string shamsi, string number)
        {
            return new Abyari { UserID = r.UserId, IDMazraee = r.FarmId, IDOpration = r.OperationId, IDPeymankar = r.ContractorId, JobID = r.JobId, CreateDateAmaliyat = ConvertDateTime.ConvertShamsiToMiladi(shamsi).AddHours(10), Month = "02", Year = r.Tag, AbyariNumber = number, EmrozAbyari = 7.5f, RandAbyari = 3 };
        }

        /// <summary>
        /// Unlike Abyari, Afat keeps CreateDate as the Shamsi string it was given.
        /// </summary>
        private static Afat Afat(ReportRows.Refs r, string shamsi, float hectares)
        {
            return new Afat { UserID = r.UserId, IDMazraee = r.FarmId, OperitionID = r.OperationId, IDPeymankar = r.ContractorId, IDCodeDastgah = r.MachineId, JobID = r.JobId, CreateDate = shamsi, Month = "02", Year = r.Tag, HektarAnjamEmroz = hectares };
        }

        /// <summary>
        /// The project must already be written so that its IDProjeh is set. The date is stored at
        /// 09:00 of its Gregorian day.
        /// </summary>
        private static ControlProjehSabtAmaliyat Sabt(ControlProjeh project, string shamsi, float volume)
        {
            return new ControlProjehSabtAmaliyat { IDProjeh = project.IDProjeh, CreateDate = ConvertDateTime.ConvertShamsiToMiladi(shamsi).AddHours(9), HajmAnjamShodeh = volume };
        }

        /// <summary>
        /// The day's total equals hectares; the machine figure is always 1.5, and the month field
        /// Manth is 02.
        /// </summary>
        private static Kesht Kesht(ReportRows.Refs r, string shamsi, float hectares)
        {
            return new Kesht { UserID = r.UserId, IDMazraee = r.FarmId, OperitionID = r.OperationId, PeymankarIDKeshtDasti = r.ContractorId, IDCodeDastgah = r.MachineId, JobID = r.JobId, CreateDate = shamsi, Manth = "02", Year = r.Tag, HektarKeshtShodehEmroz = hectares, HektarKeshtShodehEmrozMashini = 1.5f, SumHektarDastiMashiniEmroz = hectares };
        }

        /// <summary>A cutting-preparation record of the test's farm written through the form, as a user does.</summary>
        private static async Task Ghalameh(Browser browser, ReportRows.Refs r, string shamsi)
        {
            // OpertionChartID 55 and sumDarsadOft "0%" are fixed values; the farm id is sent both
            // as IDMazraee and as MahalErsal.
            var saved = await browser.PostForm("/AdminArea/TahieeGhalameh/TahieeGhalamehSabt", new Dictionary<string, string>
            {
                ["IDPeymankar"] = r.ContractorId.ToString(), ["OpertionChartID"] = "55", ["IDMazraee"] = r.FarmId.ToString(), ["MahalErsal"] = r.FarmId.ToString(),
                ["IDNameDastgah"] = r.MachineId.ToString(), ["CreateDate"] = shamsi, ["Month"] = "02", ["Year"] = r.Tag, ["sumDarsadOft"] = "0%"
            });
            // The save answers with a redirect whose location carries a msg parameter. Checking it
            // here makes a refused save fail at this point rather than later, in the report.
            Assert.Contains("msg=", saved.Headers.Location.OriginalString);
        }

        private static TBazooee TBazooee(ReportRows.Refs r, float work)
        {
            // Date, month and year are fixed to 1404/02/05, 02 and 1404, not to the tag, so only
            // the contractor keeps one test's records apart from another's.
            return new TBazooee { UserID = r.UserId, IDMazraee = r.FarmId, OperitionID = r.OperationId, IDPeymankar = r.ContractorId, IDCodeDastgah = r.MachineId, IDVahed = r.UnitId, JobID = r.JobId, DateCreate = "1404/02/05", MonthBazoee = "02", YearBazoee = "1404", KarkardEmroz = work };
        }
    }

    /// <summary>
    /// Writes the rows the report tests print: a signed-in user with a post, the office, operation,
    /// farm and contractor a record points at, and the records themselves.
    /// </summary>
    public sealed class ReportRows
    {
        private readonly AppFactory _app;

        public ReportRows(AppFactory app)
        {
            _app = app;
        }

        /// <summary>The rows a record points at, made for one test; Tag makes its names its own.</summary>
        public sealed class Refs
        {
            /// <summary>
            /// The test name followed by six hex digits of a new GUID. It is part of every name
            /// WriteRefs writes and often serves as the record year.
            /// </summary>
            public string Tag;
            /// <summary>
            /// UserId and Family are set only by Start; Refs made by WriteRefs alone leave them
            /// null.
            /// </summary>
            public string UserId;
            public string Family;
            public int OfficeId;
            public string Office;
            public int OperationId;
            public string Operation;
            /// <summary>
            /// FarmId is the id of the MazareeBankDashtAndAyesh row, not of its MazraeeAsli parent.
            /// </summary>
            public int FarmId;
            public string Farm;
            public int ContractorId;
            /// <summary>
            /// The full name as pages print it: NamePeymankar "contractor", a space, and
            /// FamilyPeymankar, the tag.
            /// </summary>
            public string Contractor;
            public int MachineId;
            public int UnitId;
            public int JobId;
        }

        /// <summary>
        /// A user signed in through the log-in page who holds a post and has a family name (the
        /// reports print it as their preparer), with an office, operation, farm and contractor of
        /// the test's own; the contractor is assigned to the user and priced for the operation, as
        /// the contractor search asks.
        /// </summary>
        public async Task<(Browser, Refs)> Start(string name)
        {
            // Six hex characters of a new GUID make the tag unique; the same tag is passed to
            // SignedIn.
            string tag = name + Guid.NewGuid().ToString("N").Substring(0, 6);
            var browser = await _app.SignedIn(tag);
            var r = WriteRefs(tag);
            r.UserId = browser.UserId;
            r.Family = "family" + tag;
            using (var context = _app.NewContext())
            {
                // Single throws unless exactly one user has the signed-in id.
                context.Users.Single(u => u.Id == r.UserId).UserFamily = r.Family;
                // The post assignment, the operation price row and the contractor-to-user
                // assignment are saved together in one SaveChanges.
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = r.UserId, jobsChartID = r.JobId, StstusEntesabJob = true });
                context.Tbl_GheymatGharadadHajmOperation.Add(new GheymatGharadadHajmOperation { IDPeymankar = r.ContractorId, OpertionChartID = r.OperationId, IDVahed = r.UnitId });
                context.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { UserID = r.UserId, IDPeymankar = r.ContractorId, StstusEntesab = true });
                context.SaveChanges();
            }
            return (browser, r);
        }

        public Refs WriteRefs(string tag)
        {
            using (var context = _app.NewContext())
            {
                var office = new Office { OfficeChartName = "office" + tag };
                var operation = new Operation { OpertionChartName = "operation" + tag };
                var machine = new Dastgah { NameDastgah = "machine" + tag };
                var status = new MazraeeStatus { Status = "status" + tag };
                var age = new Sen { NameSen = "age" + tag };
                var variety = new Variteh { NoeeVarite = "variety" + tag };
                var mojri = new NoeeMojri { NameNoeeMojri = "mojri" + tag };
                var unit = new Vahed { NameVahed = "unit" + tag };
                var job = new JobsChart { JobsChartName = "post" + tag };
                // First save: rows without foreign keys, whose generated ids the later rows need.
                context.AddRange(office, operation, machine, status, age, variety, mojri, unit, job);
                context.SaveChanges();
                // The main farm and the contractor point at the office, machine and mojri ids that
                // the first save set.
                var mainFarm = new MazraeeAsli { IDOffice = office.OfficeChartID, NumberMazraee = "farm" + tag };
                var contractor = new PeymankarUser { NamePeymankar = "contractor", FamilyPeymankar = tag, IDNameDastgah = machine.IDNameDastgah, OfficeChartID = office.OfficeChartID, IDNoeeMojri = mojri.IDNoeeMojri };
                context.AddRange(mainFarm, contractor);
                context.SaveChanges();
                // The planted farm points at the main farm and at the status, age and variety
                // rows, so it needs the second save to have run.
                var farm = new MazareeBankDashtAndAyesh { IDMazraee = mainFarm.IDMazraee, IDStatusCurrent = status.IDStatusMazaree, IDSen = age.IDSen, IDVariteh = variety.IDVariteh, NumberMazraee = "farm" + tag };
                context.Add(farm);
                context.SaveChanges();
                // Contractor is rebuilt as "contractor " plus the tag to match the NamePeymankar
                // and FamilyPeymankar written above.
                return new Refs
                {
                    Tag = tag,
                    OfficeId = office.OfficeChartID,
                    Office = office.OfficeChartName,
                    OperationId = operation.OpertionChartID,
                    Operation = operation.OpertionChartName,
                    FarmId = farm.IDMazareeKshtShodeh,
                    Farm = farm.NumberMazraee,
                    ContractorId = contractor.IDPeymankar,
                    Contractor = "contractor " + tag,
                    MachineId = machine.IDNameDastgah,
                    UnitId = unit.IDVahed,
                    JobId = job.jobsChartID
                };
            }
        }

        /// <summary>Writes the rows in one save (a row's generated id is set on it afterwards).</summary>
        public void Write(params object[] rows)
        {
            // A new context for each call, disposed after its single save.
            using (var context = _app.NewContext())
            {
                context.AddRange(rows);
                context.SaveChanges();
            }
        }

        public static string Url(string action, params (string Name, string Value)[] query)
        {
            // AddQueryString escapes each value and still sends an empty value as "name=", which
            // the reports read as no bound.
            return QueryHelpers.AddQueryString("/AdminArea/" + action, query.Select(q => new KeyValuePair<string, string>(q.Name, q.Value)));
        }

        /// <summary>The variable is printed under its caption with the value the form sent.</summary>
        public static void Variable(string html, string caption, string value)
        {
            // Only the value is HTML-encoded, as the page encodes it; the caption is matched as
            // written.
            Assert.Contains("<tr><th>" + caption + "</th><td>" + WebUtility.HtmlEncode(value) + "</td></tr>", html);
        }
    }
}
