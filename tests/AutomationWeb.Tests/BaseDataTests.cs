/*
 * Drives the admin base-data pages through a signed-in browser and checks the results both in the
 * database and in the rendered pages. Each test signs in its own user and builds names with
 * Unique, so tests that share the "app" collection fixture can run against the same data without
 * colliding on name lookups. A record is created by a form post, its generated ID is read back
 * through a fresh context, and then the edit form is posted with that ID. Finally the list or tree
 * page is searched for the changed name.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace AutomationWeb.Tests
{
    /// <summary>
    /// The base-data jobs: offices, operations and report trees, equipment, my password.
    /// </summary>
    [Collection("app")]
    public class BaseDataTests
    {
        /// <summary>
        /// Collection fixture that xUnit injects into every test class in the "app" collection; it
        /// hands out signed-in browsers and new database contexts.
        /// </summary>
        private readonly AppFactory _app;

        public BaseDataTests(AppFactory app)
        {
            _app = app;
        }

        private static string Unique(string name)
        {
            // Appends the first six hex digits of a new GUID, e.g. office + a3f09c. The suffix
            // matters because the tests find rows with Single on the name, and Single throws if
            // another row carries the same name.
            return name + Guid.NewGuid().ToString("N").Substring(0, 6);
        }

        [Fact]
        public async Task OfficeIsAddedAndEditedInTheTree()
        {
            var browser = await _app.SignedIn(Unique("office"));
            string name = Unique("اداره");
            // Level 1 puts the office under the root node. The posted name is the only key used
            // afterwards to find the new row.
            var added = await browser.PostForm("/AdminArea/OfficeChart/AddOfficeChart", new Dictionary<string, string>
            {
                ["OfficeChartLevel"] = "1", ["OfficeChartName"] = name, ["OfficeChartDescrition"] = "d"
            }, "/AdminArea/OfficeChart/AddOfficeChart?id=1&parentname=root");
            // A redirect means the form was accepted; the empty-name post below is judged by the
            // message in its body instead.
            Assert.Equal(HttpStatusCode.Redirect, added.StatusCode);
            // Single fails the test unless the add created exactly one row with this name.
            int id = _app.NewContext().Tbl_Office.Single(o => o.OfficeChartName == name).OfficeChartID;

            // The edit posts the ID back with every field and appends x to the name, so the tree
            // can be checked for the changed text.
            var edited = await browser.PostForm("/AdminArea/OfficeChart/EditOfficeChart", new Dictionary<string, string>
            {
                ["OfficeChartid"] = id.ToString(), ["OfficeChartLevel"] = "1", ["OfficeChartName"] = name + "x", ["OfficeChartDescrition"] = "d"
            }, "/AdminArea/OfficeChart/EditOfficeChart?id=" + id);
            Assert.Equal(HttpStatusCode.Redirect, edited.StatusCode);
            // The tree page embeds its nodes as JSON-like text. The match needs id, parent 1 and
            // the new name in exactly this order and spacing, so any change in how the page writes
            // nodes breaks this check.
            Assert.Contains("\"id\":\"" + id + "\",\"parent\":\"1\",\"text\":\"" + name + "x\"", await browser.Page("/AdminArea/OfficeChart"));

            // An empty name must be refused. The body is HTML-decoded so the message still matches
            // if the page writes the Persian text as character entities.
            var empty = await browser.PostForm("/AdminArea/OfficeChart/AddOfficeChart", new Dictionary<string, string>
            {
                ["OfficeChartLevel"] = "1", ["OfficeChartName"] = "", ["OfficeChartDescrition"] = "d"
            }, "/AdminArea/OfficeChart/AddOfficeChart?id=1");
            Assert.Contains("لطفاً نام اداره را وارد نمایید", WebUtility.HtmlDecode(await empty.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task OperationIsAddedAndEditedInTheTree()
        {
            var browser = await _app.SignedIn(Unique("operation"));
            string name = Unique("عملیات");
            // Same flow as the office test but with no status checks; a failed add shows up as
            // Single throwing on the next line.
            await browser.PostForm("/AdminArea/OpertionChart/AddOpertionChart", new Dictionary<string, string>
            {
                ["OpertionChartLevel"] = "1", ["OpertionChartName"] = name, ["OpertionChartDescrition"] = "d"
            }, "/AdminArea/OpertionChart/AddOpertionChart?id=1&parentname=root");
            int id = _app.NewContext().Tbl_Opertion.Single(o => o.OpertionChartName == name).OpertionChartID;
            await browser.PostForm("/AdminArea/OpertionChart/EditOpertionChart", new Dictionary<string, string>
            {
                ["OpertionChartID"] = id.ToString(), ["OpertionChartLevel"] = "1", ["OpertionChartName"] = name + "x", ["OpertionChartDescrition"] = "d"
            }, "/AdminArea/OpertionChart/EditOpertionChart?id=" + id);
            Assert.Contains(name + "x", await browser.Page("/AdminArea/OpertionChart"));
        }

        [Fact]
        public async Task ReportMenuItemIsAddedAndEditedInTheTree()
        {
            var browser = await _app.SignedIn(Unique("report"));
            string name = Unique("گزارش");
            // Report items form a tree with the same level and root-parent convention as offices
            // and operations.
            await browser.PostForm("/AdminArea/Report/AddReport", new Dictionary<string, string>
            {
                ["ReportLevel"] = "1", ["ReportName"] = name, ["ReportDesc"] = "d"
            }, "/AdminArea/Report/AddReport?id=1&parentname=root");
            int id = _app.NewContext().Tbl_Report.Single(o => o.ReportName == name).ReportID;
            await browser.PostForm("/AdminArea/Report/EditReport", new Dictionary<string, string>
            {
                ["Reportid"] = id.ToString(), ["ReportLevel"] = "1", ["ReportName"] = name + "x", ["ReportDesc"] = "d"
            }, "/AdminArea/Report/EditReport?id=" + id);
            Assert.Contains(name + "x", await browser.Page("/AdminArea/Report"));
        }

        [Fact]
        public async Task EquipmentIsAddedAndEditedInTheList()
        {
            var browser = await _app.SignedIn(Unique("dastgah"));
            string name = Unique("تراکتور");
            // Equipment has no tree level or parent, and this post passes no form page URL.
            await browser.PostForm("/AdminArea/Dastgah/AddDastgah", new Dictionary<string, string>
            {
                ["NameDastgah"] = name, ["CodeDastgah"] = "12", ["YearSabtDastgah"] = "1405"
            });
            // The key column is IDNameDastgah; its lowercase form is also the query parameter of
            // the edit page.
            int id = _app.NewContext().Tbl_Dastgah.Single(d => d.NameDastgah == name).IDNameDastgah;
            await browser.PostForm("/AdminArea/Dastgah/EditDastgah", new Dictionary<string, string>
            {
                ["IDNameDastgah"] = id.ToString(), ["NameDastgah"] = name + "x", ["CodeDastgah"] = "12", ["YearSabtDastgah"] = "1405"
            }, "/AdminArea/Dastgah/EditDastgah?idnamedastgah=" + id);
            Assert.Contains(name + "x", WebUtility.HtmlDecode(await browser.Page("/AdminArea/Dastgah")));

            // A missing equipment name must be refused with its own validation message, decoded as
            // in the office test.
            var empty = await browser.PostForm("/AdminArea/Dastgah/AddDastgah", new Dictionary<string, string>
            {
                ["NameDastgah"] = "", ["CodeDastgah"] = "12", ["YearSabtDastgah"] = "1405"
            });
            Assert.Contains("لطفاً نام دستگاه را وارد نمایید", WebUtility.HtmlDecode(await empty.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task PasswordIsChangedOnlyWithTheRightOldOne()
        {
            var browser = await _app.SignedIn(Unique("password"));
            // A wrong old password must produce a danger alert. Because the next step still
            // succeeds with the right password, this step also shows the password was left
            // unchanged.
            var wrong = await browser.PostForm("/AdminArea/ChangePassword/Changing", new Dictionary<string, string>
            {
                ["OldPassword"] = "Wrong#word1", ["NewPassword"] = "New#word22", ["ConfirmPassword"] = "New#word22"
            }, "/AdminArea/ChangePassword");
            Assert.Contains("alert-danger", await wrong.Content.ReadAsStringAsync());

            // The assertion expects this to be the account's current password. The order of the
            // two posts matters, because a successful change first would make the old password
            // stale.
            var right = await browser.PostForm("/AdminArea/ChangePassword/Changing", new Dictionary<string, string>
            {
                ["OldPassword"] = "Pass#word1", ["NewPassword"] = "New#word22", ["ConfirmPassword"] = "New#word22"
            }, "/AdminArea/ChangePassword");
            Assert.Contains("alert-success", await right.Content.ReadAsStringAsync());
        }
    }
}
