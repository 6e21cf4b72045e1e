using AutomationWeb.DataModelLayer.Entities;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>The report stand-in's rules that the report pages rest on, seen through a report page.</summary>
    [Collection("app")]
    public class StimulsoftStandInTests
    {
        private readonly ReportRows _rows;

        public StimulsoftStandInTests(AppFactory app)
        {
            _rows = new ReportRows(app);
        }

        /// <summary>The controllers set every variable before Load; the printed report still holds them.</summary>
        [Fact]
        public async Task VariableSetBeforeLoadSurvivesIt()
        {
            var (browser, r) = await _rows.Start("sload");

            string html = await browser.Page(ReportRows.Url("ReportTaheeGhalamehKeshtRozaneh1/ReadReportKeshtRozaneh", ("NumberReport", "n-" + r.Tag), ("StartDate", "1404/01/15")));
            ReportRows.Variable(html, "شماره گزارش", "n-" + r.Tag);
            ReportRows.Variable(html, "تاریخ شروع کشت", "1404/01/15");
        }

        /// <summary>
        /// A value with quotes is bound as a parameter: it matches itself, and SQL written into it
        /// matches nothing.
        /// </summary>
        [Fact]
        public async Task ParameterIsNeverSplicedIntoSql()
        {
            var (browser, r) = await _rows.Start("ssql");
            string name = "o'" + r.Tag;
            _rows.Write(new logUser { LogUserNameIn = name, LogDateClouckIn = "2025-04-24 08:15:00", LogAction = "act" + r.Tag });

            Assert.Contains("act" + r.Tag, await browser.Page(ReportRows.Url("ReportLogUser/ReadReport", ("NameUser", name))));
            string injected = await browser.Page(ReportRows.Url("ReportLogUser/ReadReport", ("NameUser", "' OR '1'='1")));
            ReportRows.Variable(injected, "نام کاربری", "' OR '1'='1");
            Assert.DoesNotContain("act" + r.Tag, injected);
        }
    }
}
