/*
 * Seeds rows straight into the shared test database through fresh contexts from AppFactory, then
 * drives the program's admin pages with signed-in Browser clients and checks both the returned
 * HTML or JSON and the stored rows. Every test in the "app" collection shares one factory and
 * therefore one database, so names are made distinct with Unique, and assertions match only the
 * rows a test made itself. The crop year the program works in is read back from its memory cache,
 * so farms and assignments are seeded in the year the pages filter on. Checkbox-list posts go
 * through PostChecked, which AssignFarms and AssignMenhols feed with repeated field names.
 */
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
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
    /// Farm tree, farm and manhole assignments, control projects, the user log, leave pages and the
    /// dashboard, driven over HTTP; then the rules they rest on.
    /// </summary>
    [Collection("app")]
    public class FarmsLogDashboardTests
    {
        /// <summary>
        /// The collection fixture's factory; the same instance, host and database serve every test
        /// class in the "app" collection.
        /// </summary>
        private readonly AppFactory _app;

        public FarmsLogDashboardTests(AppFactory app)
        {
            _app = app;
        }

        /// <summary>
        /// The crop year the program keeps in its memory cache under "year"; Get returns null when
        /// nothing has been stored under that key yet, and that null would then be seeded as the
        /// farm year.
        /// </summary>
        private string Year
        {
            get { return _app.Services.GetRequiredService<IMemoryCache>().Get<string>("year"); }
        }

        /// <summary>
        /// Stem plus the first 8 hex digits of a new GUID, e.g. "tree" becomes "tree-3f9a1c2b", so
        /// rows from separate tests and separate runs against the shared database do not collide on
        /// names.
        /// </summary>
        private static string Unique(string stem)
        {
            return stem + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Status is checked before parsing so a failed call reports its status instead of a JSON
        /// parse error.
        /// </summary>
        private static async Task<JsonElement> Json(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
        }

        /// <summary>
        /// A cultivated farm of the given crop year, with the rows it refers to.
        /// </summary>
        private int NewFarm(string number, string year)
        {
            // The related rows are attached through navigation properties, so a single SaveChanges
            // inserts them together with the farm, and the generated key can be read back
            // afterwards.
            using (var context = _app.NewContext())
            {
                var farm = new MazareeBankDashtAndAyesh
                {
                    MazraeeAsli_FK = new MazraeeAsli { NumberMazraee = number, NameBloke = "block", Office_FK = new Office { OfficeChartName = "office " + number, OfficeChartLevel = 1 } },
                    MazraeeStatus_FK = new MazraeeStatus { Status = "kesht" },
                    Variteh_FK = new Variteh { NoeeVarite = "CP69" },
                    Sen_FK = new Sen { NameSen = "plant" },
                    NumberMazraee = number,
                    NameBloke = "block",
                    HektarKeshtShodeh = 20,
                    YearZeraee = year
                };
                context.Tbl_MazareeBankDashtAndAyesh.Add(farm);
                context.SaveChanges();
                return farm.IDMazareeKshtShodeh;
            }
        }

        /// <summary>
        /// Gives the user an active post under the given post (0: a top post); returns its id.
        /// </summary>
        private int GiveJob(string userId, int parentJob)
        {
            using (var context = _app.NewContext())
            {
                // JobsChartLevel holds the parent post's id, with 0 for a post at the top, which
                // is how GiveJob(agent, GiveJob(supervisor, 0)) puts one post under the other.
                var job = new JobsChart { JobsChartName = Unique("job"), JobsChartLevel = parentJob };
                context.Tbl_Jobs.Add(job);
                // Saved before the assignment is added because the assignment stores the scalar
                // jobsChartID, which only exists once the database has generated it.
                context.SaveChanges();
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = userId, jobsChartID = job.jobsChartID, StstusEntesabJob = true, StartEntesabJabDate = DateTime.Now });
                context.SaveChanges();
                return job.jobsChartID;
            }
        }

        /// <summary>
        /// The text of every page of a paged list.
        /// </summary>
        private static async Task<string> AllPages(Browser browser, string url)
        {
            // The first page is kept in full, and its page selector is what tells which further
            // pages to fetch.
            string first = await browser.Page(url);
            var text = new StringBuilder(first);
            // A URL that already has a query string needs "&" before page, e.g. "/x?a=1" gives
            // "/x?a=1&page=2", while "/x" gives "/x?page=2".
            string separator = url.Contains("?") ? "&" : "?";
            // Every option element with a numeric value is taken as a page number, e.g. options 1,
            // 2, 3 cause page=2 and page=3 to be fetched and appended.
            foreach (Match page in Regex.Matches(first, "<option[^>]*value=\"(\\d+)\""))
            {
                // Page 1 is skipped because it is the first response already held in the builder.
                if (page.Groups[1].Value != "1")
                {
                    text.Append(await browser.Page(url + separator + "page=" + page.Groups[1].Value));
                }
            }
            return WebUtility.HtmlDecode(text.ToString());
        }

        /// <summary>
        /// Posts a form whose fields may repeat (checkbox lists), with the token of its form page.
        /// </summary>
        private static async Task<HttpResponseMessage> PostChecked(Browser browser, string formUrl, string url, params string[] fields)
        {
            // The form page is fetched to read its antiforgery token, which is then sent as a form
            // field next to the header token that Browser.Post adds.
            string form = await browser.Page(formUrl);
            // A list rather than a dictionary so the same field name can appear once per checked
            // box.
            var values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("__RequestVerificationToken", Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value)
            };
            foreach (string field in fields)
            {
                // Each field must hold an '='; only the first one splits it, so "a=b=c" posts name
                // "a" with value "b=c".
                int equals = field.IndexOf('=');
                values.Add(new KeyValuePair<string, string>(field.Substring(0, equals), field.Substring(equals + 1)));
            }
            return await browser.Post(url, values);
        }

        /// <summary>
        /// A user with a first and family name, made directly (the assignment pages list users,
        /// they need not sign in).
        /// </summary>
        private string NewUser(string name)
        {
            // No password or sign-in is set up, because the assignment pages only need the user to
            // exist and be listed.
            using (var context = _app.NewContext())
            {
                var user = new ApplicationUsers { UserName = name, UserFirstName = name, UserFamily = "family" };
                context.Users.Add(user);
                context.SaveChanges();
                return user.Id;
            }
        }

        private int NewMenhol(string name)
        {
            using (var context = _app.NewContext())
            {
                // Fixed office and coordinates; only the name differs between manholes, and tests
                // search and match by that name.
                var menhol = new MenholManage { NameManhol = name, Office = "office", Tolid = "t", Latitude = "31.3", Longitude = "48.6" };
                context.Tbl_MenholManage.Add(menhol);
                context.SaveChanges();
                return menhol.IDMenholManage;
            }
        }

        private Task<HttpResponseMessage> AssignFarms(Browser browser, string users, params int[] farms)
        {
            // users is a comma-separated id list: the whole list goes in IDSelectUser, its first
            // id in UserID, and each farm adds its own IDMazareeKshtShodehSelect, e.g. "u1,u2"
            // with farms 7 and 8 posts IDSelectUser=u1,u2, UserID=u1 and two farm fields 7 and 8.
            return PostChecked(browser, "/AdminArea/ManageMazraeeEntesab/AddMazraeeEntesabToUser?IDSelectUser=" + users, "/AdminArea/ManageMazraeeEntesab/AddMazraeeEntesabToUsersabt",
                new[] { "IDSelectUser=" + users, "UserID=" + users.Split(',')[0] }.Concat(farms.Select(f => "IDMazareeKshtShodehSelect=" + f)).ToArray());
        }

        private Task<HttpResponseMessage> AssignMenhols(Browser browser, string users, params int[] menhols)
        {
            // Built like AssignFarms, except that each manhole id goes in a repeated
            // IDMenholSelect field.
            return PostChecked(browser, "/AdminArea/MenholManageEntesab/AddMenholEntesabToUser?IDSelectUser=" + users, "/AdminArea/MenholManageEntesab/AddMenholEntesabToUserSabt",
                new[] { "IDSelectUser=" + users, "UserID=" + users.Split(',')[0] }.Concat(menhols.Select(m => "IDMenholSelect=" + m)).ToArray());
        }

        [Fact]
        public async Task FailedSaveShowsTheErrorPageOutsideDevelopment()
        {
            // A second host in the Production environment on the same content root, so the views
            // and files are still found there; its settings otherwise come from the factory, so it
            // uses the same test database.
            using (var host = _app.WithWebHostBuilder(b => b.UseEnvironment("Production").UseContentRoot(_app.Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath)))
            {
                var browser = await _app.SignedIn(Unique("err"), host);
                // IDMazareeKshtShodeh -1 refers to no farm row, and the save is expected to fail
                // with it; the form page URL carries the parent id and name the add page needs.
                var add = await browser.PostForm("/AdminArea/ManageMazraee/AddManageMazraee", new Dictionary<string, string>
                {
                    ["MazareeLevel"] = "1", ["MazareeName"] = Unique("node"), ["MazareeDesc"] = "desc", ["IDMazareeKshtShodeh"] = "-1"
                }, "/AdminArea/ManageMazraee/AddManageMazraee?id=1&parentname=root");
                // Outside Development the failure answers 500 with the program's error page, whose
                // message text is checked next.
                Assert.Equal(HttpStatusCode.InternalServerError, add.StatusCode);
                Assert.Contains("در انجام درخواست شما خطایی رخ داد", await add.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task FarmNodeIsAddedUnderTheTreeAndEdited()
        {
            var browser = await _app.SignedIn(Unique("tree"));
            int farm = NewFarm(Unique("f"), Year);
            string name = Unique("node");

            // The node is added under the tree's root node, id 1; the unique name is stored as
            // NumberMazraee, which is how its id is found next.
            var add = await browser.PostForm("/AdminArea/ManageMazraee/AddManageMazraee", new Dictionary<string, string>
            {
                ["MazareeLevel"] = "1",
                ["MazareeName"] = name,
                ["MazareeDesc"] = "desc",
                ["IDMazareeKshtShodeh"] = farm.ToString()
            }, "/AdminArea/ManageMazraee/AddManageMazraee?id=1&parentname=root");
            Assert.Equal(HttpStatusCode.Redirect, add.StatusCode);
            int id;
            using (var context = _app.NewContext())
            {
                id = context.Tbl_MazareeManage.Single(m => m.NumberMazraee == name).IDMazraeeManage;
            }

            var edit = await browser.PostForm("/AdminArea/ManageMazraee/EditManageMazraee", new Dictionary<string, string>
            {
                ["MazareeID"] = id.ToString(),
                ["MazareeLevel"] = "1",
                ["MazareeName"] = name + "-edited",
                ["MazareeDesc"] = "desc",
                ["IDMazareeKshtShodeh"] = farm.ToString()
            }, "/AdminArea/ManageMazraee/EditManageMazraee?id=" + id);
            Assert.Equal(HttpStatusCode.Redirect, edit.StatusCode);

            string tree = WebUtility.HtmlDecode(await browser.Page("/AdminArea/ManageMazraee/Index"));
            // The tree page embeds the nodes as JSON objects of id, parent and text, so the edited
            // node must appear under parent 1 with its new name.
            Assert.Contains("{\"id\":\"" + id + "\",\"parent\":\"1\",\"text\":\"" + name + "-edited\"}", tree);
            // The root node, id 1, must appear only once in the tree data.
            Assert.Single(Regex.Matches(tree, "\"id\":\"1\""));
            using (var context = _app.NewContext())
            {
                // The edit posts the same farm, so the node's link to the farm must survive the
                // edit.
                Assert.Equal(farm, context.Tbl_MazareeManage.Single(m => m.IDMazraeeManage == id).IDMazareeKshtShodeh);
            }
        }

        [Fact]
        public async Task ControlProjectIsRegisteredThroughTheCascadesAndListed()
        {
            var browser = await _app.SignedIn(Unique("cp"));
            // The signing-in user is given a top post before registering the project.
            GiveJob(browser.UserId, 0);
            var operationGroup = new Operation { OpertionChartName = Unique("group"), OpertionChartLevel = 1 };
            var officeGroup = new Office { OfficeChartName = Unique("group"), OfficeChartLevel = 1 };
            using (var context = _app.NewContext())
            {
                // Group rows are saved first because their generated ids become the
                // OpertionChartLevel and OfficeChartLevel that put the child rows under them.
                context.AddRange(operationGroup, officeGroup);
                context.SaveChanges();
            }
            var operation = new Operation { OpertionChartName = Unique("op"), OpertionChartLevel = operationGroup.OpertionChartID };
            var office = new Office { OfficeChartName = Unique("office"), OfficeChartLevel = officeGroup.OfficeChartID };
            using (var context = _app.NewContext())
            {
                context.AddRange(operation, office);
                context.SaveChanges();
            }

            // The cascade endpoints are called as the page scripts call them, with the header
            // token; getOperation takes the group id as "id", getOffice as "idd", and each lists
            // the child rows made above.
            var operations = await Json(await browser.Post("/AdminArea/ManageControlProjeh/getOperation", new Dictionary<string, string> { ["id"] = operationGroup.OpertionChartID.ToString() }));
            Assert.Equal("success", operations.GetProperty("status").GetString());
            Assert.Equal(operation.OpertionChartID, operations.GetProperty("list")[0].GetProperty("id").GetInt32());
            var offices = await Json(await browser.Post("/AdminArea/ManageControlProjeh/getOffice", new Dictionary<string, string> { ["idd"] = officeGroup.OfficeChartID.ToString() }));
            Assert.Equal(office.OfficeChartName, offices.GetProperty("list")[0].GetProperty("cname").GetString());

            // A unique YearCreate lets the list assertion pick out this project's row among rows
            // other tests have added.
            string yearCreate = Unique("y");
            var form = new Dictionary<string, string>
            {
                ["OpertionChartID"] = operations.GetProperty("list")[0].GetProperty("id").GetInt32().ToString(),
                ["OfficeChartID"] = offices.GetProperty("list")[0].GetProperty("idd").GetInt32().ToString(),
                ["StartDateProjeh"] = "2026-12-01",
                ["EndDateProjeh"] = "2026-12-20",
                ["CountDayProjeh"] = "20",
                ["HajmAmaliyat"] = "150",
                ["YearCreate"] = yearCreate
            };
            Assert.Equal(HttpStatusCode.Redirect, (await browser.PostForm("/AdminArea/ManageControlProjeh/AddManageControlProjeh", form)).StatusCode);
            // A user with no post is also answered with a redirect when posting the same form.
            var noPost = await _app.SignedIn(Unique("cp"));
            Assert.Equal(HttpStatusCode.Redirect, (await noPost.PostForm("/AdminArea/ManageControlProjeh/AddManageControlProjeh", form)).StatusCode);

            string list = await AllPages(browser, "/AdminArea/ManageControlProjeh/index");
            // The row must show the operation and office ids, both dates in the form the list
            // renders them, the day count, the volume, the given YearCreate and, last, the crop
            // year the program is working in.
            Assert.Matches("<td>" + operation.OpertionChartID + "</td>\\s*<td>" + office.OfficeChartID + "</td>\\s*<td>1405/09/10</td>\\s*<td>1405/09/29</td>\\s*<td>20</td>\\s*<td>150</td>\\s*<td>" + yearCreate + "</td>\\s*<td>" + Year + "</td>", list);
        }

        [Fact]
        public async Task ActivityLogIsSearchedByUser()
        {
            var browser = await _app.SignedIn(Unique("log"));
            string first = Unique("loga");
            string second = Unique("logb");
            using (var context = _app.NewContext())
            {
                // Both users and their log rows are written directly, each log action holding the
                // user name so each row can be found in the page.
                context.Users.Add(new ApplicationUsers { UserName = first, UserFirstName = "a", UserFamily = "b" });
                context.Users.Add(new ApplicationUsers { UserName = second, UserFirstName = "c", UserFamily = "d" });
                context.Tbl_logUser.Add(new logUser { LogUserNameIn = first, LogAction = "/action/" + first, LogDateClouckIn = "1405/09/24 10:00" });
                context.Tbl_logUser.Add(new logUser { LogUserNameIn = second, LogAction = "/action/" + second, LogDateClouckIn = "1405/09/24 11:00" });
                context.SaveChanges();
            }

            string all = await browser.Page("/AdminArea/LogUserShow/Index");
            Assert.Contains("/action/" + first, all);
            Assert.Contains("/action/" + second, all);
            // Searching by the first user name must keep only that user's log row.
            string found = await browser.Page("/AdminArea/LogUserShow/Index?inputsearch=" + first);
            Assert.Contains("/action/" + first, found);
            Assert.DoesNotContain("/action/" + second, found);
        }

        [Fact]
        public async Task FarmsAreAssignedToTwoUsersAndListedInTheirHistory()
        {
            var browser = await _app.SignedIn(Unique("fa"));
            string first = NewUser(Unique("fau"));
            string second = NewUser(Unique("fau"));
            string prefix = Unique("farm");
            int farmA = NewFarm(prefix + "-a", Year);
            int farmB = NewFarm(prefix + "-b", Year);

            // Users made directly appear as options in the user list of the assignment page.
            Assert.Contains("value=\"" + first + "\"", await browser.Page("/AdminArea/ManageMazraeeEntesab/Index"));
            // Both user ids are passed comma-separated, and inputsearch narrows the farm list to
            // this test's unique prefix.
            string pick = await browser.Page("/AdminArea/ManageMazraeeEntesab/AddMazraeeEntesabToUser?IDSelectUser=" + first + "," + second + "&inputsearch=" + prefix);
            Assert.Contains("value=\"" + farmA + "\"", pick);
            Assert.Contains("value=\"" + farmB + "\"", pick);

            Assert.Equal(HttpStatusCode.Redirect, (await AssignFarms(browser, first + "," + second, farmA, farmB)).StatusCode);

            foreach (string user in new[] { first, second })
            {
                string history = WebUtility.HtmlDecode(await browser.Page("/AdminArea/ManageMazraeeEntesab/MazraeeHistoriList?userId=" + user));
                // Each farm row holds the farm number, then cells without "/" up to a closing tag,
                // then the crop year; both farms "-a" and "-b" must match once each.
                Assert.Equal(2, Regex.Matches(history, "<td>" + prefix + "-[ab]</td>[^/]*</td>\\s*<td>" + Year + "</td>").Count);
                // The status cell text is counted once per assignment, so both assignments of the
                // user must carry it.
                Assert.Equal(2, Regex.Matches(history, "<td>فعال</td>").Count);
            }
        }

        [Fact]
        public async Task ManholesAreAssignedToTwoUsersAndListedInTheirHistory()
        {
            var browser = await _app.SignedIn(Unique("ma"));
            string first = NewUser(Unique("mau"));
            string second = NewUser(Unique("mau"));
            string prefix = Unique("menhol");
            int menholA = NewMenhol(prefix + "-a");
            int menholB = NewMenhol(prefix + "-b");

            // The second user must already be offered in the manhole assignment page's user list.
            Assert.Contains("value=\"" + second + "\"", await browser.Page("/AdminArea/MenholManageEntesab/Index"));
            string pick = await browser.Page("/AdminArea/MenholManageEntesab/AddMenholEntesabToUser?IDSelectUser=" + first + "," + second + "&inputsearch=" + prefix);
            Assert.Contains("value=\"" + menholA + "\"", pick);
            Assert.Contains("value=\"" + menholB + "\"", pick);

            Assert.Equal(HttpStatusCode.Redirect, (await AssignMenhols(browser, first + "," + second, menholA, menholB)).StatusCode);

            foreach (string user in new[] { first, second })
            {
                // Both assigned manholes must be listed by name in each user's history.
                string history = await browser.Page("/AdminArea/MenholManageEntesab/MenholHistoriList?userId=" + user);
                Assert.Contains("<td>" + prefix + "-a</td>", history);
                Assert.Contains("<td>" + prefix + "-b</td>", history);
            }
        }

        [Fact]
        public async Task LeaveReportOffersTheUsersContractorsOnceEach()
        {
            var browser = await _app.SignedIn(Unique("leave"));
            string family = Unique("peymankar");
            using (var context = _app.NewContext())
            {
                var dastgah = new Dastgah { NameDastgah = "tractor" };
                // Both contractors share one family name, so a search by that family finds both
                // unless the results are limited to the user's own contractors.
                var mine = new PeymankarUser { NamePeymankar = "mine", FamilyPeymankar = family, Activity = 1, Dastgah_FK = dastgah, OfficeChartID = 4, IDNoeeMojri = 1 };
                var other = new PeymankarUser { NamePeymankar = "other", FamilyPeymankar = family, Activity = 1, Dastgah_FK = dastgah, OfficeChartID = 4, IDNoeeMojri = 1 };
                context.AddRange(mine, other);
                // The first contractor gets two price rows and the second one, so a result that
                // came from joining these rows could repeat the first contractor.
                foreach (var contractor in new[] { mine, mine, other })
                {
                    context.Tbl_GheymatGharadadHajmOperation.Add(new GheymatGharadadHajmOperation { Peymankar_FK = contractor, IDVahed = 1, OpertionChartID = 5, YearCreate = Year });
                }
                // Only the first contractor is assigned to the signed-in user.
                context.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { UserID = browser.UserId, PeymankarUser_fk = mine, StstusEntesab = true, StartEntesabDate = DateTime.Now });
                context.SaveChanges();
            }

            // The leave request list is requested first, and it must answer 200.
            await browser.Page("/AdminArea/LeaveListRequest/Index");
            Assert.Contains("id=\"FullNamePeymankar\"", await browser.Page("/AdminArea/LeaveReport/Index"));
            var found = await Json(await browser.Client.GetAsync("/AdminArea/LeaveReport/SearchInPeymankar?term=" + family));
            // Exactly one item is expected: the user's own contractor once, despite its two price
            // rows, and the unassigned one not at all.
            var item = Assert.Single(found.EnumerateArray());
            Assert.Equal("mine " + family, item.GetProperty("label").GetString());
        }

        [Fact]
        public async Task AgentsLivePositionReachesTheSupervisorsDashboard()
        {
            // Every SignedIn call registers a new user, so each browser carries its own cookie and
            // UserId.
            var supervisor = await _app.SignedIn(Unique("sup"));
            var agent = await _app.SignedIn(Unique("agent"));
            string agentName = Unique("agentname");
            using (var context = _app.NewContext())
            {
                var user = context.Users.Single(u => u.Id == agent.UserId);
                user.UserFirstName = agentName;
                user.UserFamily = "family";
                context.SaveChanges();
            }
            // The agent's post is placed under the supervisor's post, which is what makes the
            // agent's position visible to the supervisor.
            GiveJob(agent.UserId, GiveJob(supervisor.UserId, 0));

            // Sent as the page script sends it, with the header token; time is the current moment
            // in Unix milliseconds.
            var sent = await agent.Post("/AdminArea/Dashbord/LiveLocation", new Dictionary<string, string> { ["lat"] = "31.25", ["lon"] = "48.5", ["time"] = DateTimeOffset.Now.ToUnixTimeMilliseconds().ToString() });
            Assert.Equal(HttpStatusCode.OK, sent.StatusCode);

            Assert.Contains("id=\"positions\"", await supervisor.Page("/AdminArea/Dashbord/Index"));
            var live = await Json(await supervisor.Client.GetAsync("/AdminArea/Dashbord/GetLocationList"));
            // The supervisor's post is new and has only this agent under it, so exactly one
            // position is expected, named by first name and family.
            var position = Assert.Single(live.GetProperty("positions").EnumerateArray());
            Assert.Equal(agentName + " family", position.GetProperty("name").GetString());
            Assert.True(position.GetProperty("isValid").GetBoolean());
            var noPost = await _app.SignedIn(Unique("nopost"));
            // A user with no post sees no positions at all.
            Assert.Empty((await Json(await noPost.Client.GetAsync("/AdminArea/Dashbord/GetLocationList"))).GetProperty("positions").EnumerateArray());

            // The track is fetched by the user id the position list gives, and holds the one point
            // sent, with its coordinates unchanged.
            var track = await Json(await supervisor.Client.GetAsync("/AdminArea/Dashbord/AgentPositionInfo?uid=" + position.GetProperty("userId").GetString()));
            var point = Assert.Single(track.EnumerateArray());
            Assert.Equal(31.25, point.GetProperty("latitude").GetDouble());
            Assert.Equal(48.5, point.GetProperty("longitude").GetDouble());
            // The agent has no one below its post, so its own position list is empty.
            Assert.Empty((await Json(await agent.Client.GetAsync("/AdminArea/Dashbord/GetLocationList"))).GetProperty("positions").EnumerateArray());
        }

        [Fact]
        public async Task AFarmAssignedAgainToTheSameUserIsStoredOnce()
        {
            var browser = await _app.SignedIn(Unique("fd"));
            string user = NewUser(Unique("fdu"));
            int farm = NewFarm(Unique("farm"), Year);

            // The same farm is assigned to the same user twice, and only one assignment row may be
            // stored.
            await AssignFarms(browser, user, farm);
            await AssignFarms(browser, user, farm);

            using (var context = _app.NewContext())
            {
                Assert.Single(context.Tbl_MazraeeManageEntesab.Where(e => e.UserID == user && e.IDMazareeKshtShodeh == farm));
            }
        }

        [Fact]
        public async Task AManholeAssignedAgainToTheSameUserIsStoredOnce()
        {
            var browser = await _app.SignedIn(Unique("md"));
            string user = NewUser(Unique("mdu"));
            int menhol = NewMenhol(Unique("menhol"));

            // As with farms, a repeated assignment of the same manhole to the same user must leave
            // one row.
            await AssignMenhols(browser, user, menhol);
            await AssignMenhols(browser, user, menhol);

            using (var context = _app.NewContext())
            {
                Assert.Single(context.Tbl_MenholManageEntesab.Where(e => e.UserID == user && e.IDMenholManage == menhol));
            }
        }

        [Fact]
        public async Task AnEndedFarmAssignmentIsShownEndedAndTheFarmMayBeGivenAgain()
        {
            var browser = await _app.SignedIn(Unique("fe"));
            string user = NewUser(Unique("feu"));
            int farm = NewFarm(Unique("farm"), Year);
            await AssignFarms(browser, user, farm);
            int id;
            using (var context = _app.NewContext())
            {
                id = context.Tbl_MazraeeManageEntesab.Single(e => e.UserID == user).UserEntesabMazraeeID;
            }

            // The end form is posted with the assignment id and the user id, reading its token
            // from the confirm page.
            var ended = await browser.PostForm("/AdminArea/ManageMazraeeEntesab/DeleteMazraeeEntesabToUserPost", new Dictionary<string, string>
            {
                ["UserEntesabMazraeeID"] = id.ToString(),
                ["userId"] = user
            }, "/AdminArea/ManageMazraeeEntesab/DeleteMazraeeEntesabToUser?UserEntesabMazraeeID=" + id + "&userId=" + user);
            Assert.Equal(HttpStatusCode.Redirect, ended.StatusCode);
            string history = WebUtility.HtmlDecode(await browser.Page("/AdminArea/ManageMazraeeEntesab/MazraeeHistoriList?userId=" + user));
            // The history shows the ended-assignment text, and the link carrying this assignment's
            // id is no longer offered.
            Assert.Contains("پایان یافته", history);
            Assert.DoesNotContain("UserEntesabMazraeeID=" + id + "&", history);

            // Giving the farm again must add a new row rather than reopen the old one: ordered by
            // id the statuses read false, then true.
            await AssignFarms(browser, user, farm);
            using (var context = _app.NewContext())
            {
                Assert.Equal(new[] { false, true }, context.Tbl_MazraeeManageEntesab.Where(e => e.UserID == user).OrderBy(e => e.UserEntesabMazraeeID).Select(e => e.StstusEntesabMazareeManage));
            }
        }

        [Fact]
        public async Task AnEndedManholeAssignmentIsShownEndedAndTheManholeMayBeGivenAgain()
        {
            var browser = await _app.SignedIn(Unique("me"));
            string user = NewUser(Unique("meu"));
            int menhol = NewMenhol(Unique("menhol"));
            await AssignMenhols(browser, user, menhol);
            int id;
            using (var context = _app.NewContext())
            {
                id = context.Tbl_MenholManageEntesab.Single(e => e.UserID == user).UserEntesabMenholID;
            }

            var ended = await browser.PostForm("/AdminArea/MenholManageEntesab/DeleteMenholEntesabToUserPost", new Dictionary<string, string>
            {
                ["UserEntesabMenholID"] = id.ToString(),
                ["userId"] = user
            }, "/AdminArea/MenholManageEntesab/DeleteMenholEntesabToUser?UserEntesabMenholID=" + id + "&userId=" + user);
            Assert.Equal(HttpStatusCode.Redirect, ended.StatusCode);
            // The manhole history shows the ended-assignment text after the end form is posted.
            Assert.Contains("پایان یافته", WebUtility.HtmlDecode(await browser.Page("/AdminArea/MenholManageEntesab/MenholHistoriList?userId=" + user)));

            // A new assignment of the same manhole is stored as a second row, with the ended one
            // kept.
            await AssignMenhols(browser, user, menhol);
            using (var context = _app.NewContext())
            {
                Assert.Equal(new[] { false, true }, context.Tbl_MenholManageEntesab.Where(e => e.UserID == user).OrderBy(e => e.UserEntesabMenholID).Select(e => e.StstusEntesabMenholManage));
            }
        }

        [Fact]
        public async Task FarmsAndFarmAssignmentsOfAnotherCropYearAreLeftOut()
        {
            var browser = await _app.SignedIn(Unique("fy"));
            string user = NewUser(Unique("fyu"));
            string prefix = Unique("farm");
            int thisYear = NewFarm(prefix + "-this", Year);
            // "1300" serves as a crop year other than the program's current one.
            int otherYear = NewFarm(prefix + "-other", "1300");
            using (var context = _app.NewContext())
            {
                // Both assignments are written directly, each tagged with its farm's crop year.
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = user, IDMazareeKshtShodeh = thisYear, YearZeraee = Year, StstusEntesabMazareeManage = true, StartEntesabMazareeManageDate = DateTime.Now });
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = user, IDMazareeKshtShodeh = otherYear, YearZeraee = "1300", StstusEntesabMazareeManage = true, StartEntesabMazareeManageDate = DateTime.Now });
                context.SaveChanges();
            }

            // Neither the farm picker nor the history may show the farm or assignment from the
            // other year.
            string pick = await browser.Page("/AdminArea/ManageMazraeeEntesab/AddMazraeeEntesabToUser?IDSelectUser=" + user + "&inputsearch=" + prefix);
            Assert.Contains("<td>" + prefix + "-this</td>", pick);
            Assert.DoesNotContain(prefix + "-other", pick);
            string history = await browser.Page("/AdminArea/ManageMazraeeEntesab/MazraeeHistoriList?userId=" + user);
            Assert.Contains("<td>" + prefix + "-this</td>", history);
            Assert.DoesNotContain(prefix + "-other", history);
        }

        [Fact]
        public async Task ControlProjectsOfAnotherCropYearAreNotListed()
        {
            var browser = await _app.SignedIn(Unique("cpy"));
            string thisYear = Unique("this");
            string otherYear = Unique("other");
            using (var context = _app.NewContext())
            {
                var operation = new Operation { OpertionChartName = Unique("op"), OpertionChartLevel = 1 };
                var office = new Office { OfficeChartName = Unique("office"), OfficeChartLevel = 1 };
                // Both projects share one operation and office; only YearCreate and the crop year
                // tell them apart, so the list must show this year's YearCreate and not the other.
                context.Tbl_ControlProjeh.Add(new ControlProjeh { Operations = operation, Offices = office, StartDateProjeh = DateTime.Now, EndDateProjeh = DateTime.Now, YearCreate = thisYear, YearZeraee = Year });
                context.Tbl_ControlProjeh.Add(new ControlProjeh { Operations = operation, Offices = office, StartDateProjeh = DateTime.Now, EndDateProjeh = DateTime.Now, YearCreate = otherYear, YearZeraee = "1300" });
                context.SaveChanges();
            }

            string list = await AllPages(browser, "/AdminArea/ManageControlProjeh/index");
            Assert.Contains(thisYear, list);
            Assert.DoesNotContain(otherYear, list);
        }
    }
}
