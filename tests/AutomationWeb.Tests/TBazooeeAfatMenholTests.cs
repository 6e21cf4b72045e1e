/*
 * Integration tests that drive three kinds of record (land preparation, pest control and manhole
 * readings) through the running site as real signed-in users, then check the resulting database
 * rows, JSON answers and pages. Each test instance creates its own users, posts, farms,
 * contractors and manholes, with every name suffixed by a short run tag, so tests sharing one app
 * and database can pick out their own rows by text. Helpers either post the site's forms or insert
 * already-sent records straight into the tables. The shared scenario methods take a Kind, so one
 * refer, approve, forward and print script covers all three record types, and signature files
 * written under wwwroot are removed in Dispose.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Hosting;
using Microsoft.EntityFrameworkCore;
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
    /// Land preparation (TBazooee), pest control (Afat) and manhole readings (MenholDayView)
    /// between signed-in users who hold posts: written, sent, referred, approved and printed
    /// through the pages, then the live totals and the cartable searches they rest on.
    /// </summary>
    [Collection("app")]
    public class TBazooeeAfatMenholTests : IDisposable
    {
        /// <summary>
        /// Shamsi year computed once when the class loads; it is used as the crop year, record year
        /// and price year of everything created here, so all rows of one run carry the same year
        /// string.
        /// </summary>
        private static readonly string Year = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy");
        /// <summary>
        /// Today's Shamsi date, used as both ends of the range in the by-date cartable searches.
        /// </summary>
        private static readonly string Today = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
        private readonly AppFactory _app;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own eight hex
        /// characters. These are appended to every name it creates, which is what lets Single and
        /// Contains find exactly this test's rows in the shared database.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Full paths of the signature images NewClerk writes, so Dispose can remove them after the
        /// test.
        /// </summary>
        private readonly List<string> _files = new List<string>();

        public TBazooeeAfatMenholTests(AppFactory app)
        {
            _app = app;
        }

        public void Dispose()
        {
            // File.Delete does not throw for a path that is already gone, so a test that failed
            // part way still cleans up whatever it wrote.
            _files.ForEach(File.Delete);
        }

        /// <summary>
        /// Name is the first name stored on the user (given name plus run tag), which Node matches
        /// in post trees. Job is the id of the post the user holds.
        /// </summary>
        private class Clerk
        {
            public Browser Browser;
            public string Id;
            public string Name;
            public int Job;
        }

        /// <summary>
        /// The names one kind of record goes by in its cartables and tables.
        /// </summary>
        private class Kind
        {
            /// <summary>
            /// Id is the record's key column; Table, Send and Referal are table names. Sends and
            /// Referals paste these into raw SQL, so they must be the exact database identifiers.
            /// </summary>
            public string Id, Table, Send, Referal;
            /// <summary>
            /// Controller names under /AdminArea/ for the three cartables: the list of written and
            /// sent records, the records referred to the user, and the records the user referred.
            /// </summary>
            public string List, Recive, Referall;
            /// <summary>
            /// Action names on those controllers, plus the JSON property each kind's refer and
            /// receive actions answer under. These differ by kind (message, status or state), so
            /// the scenario reads the answer through ReferKey and ReciveKey.
            /// </summary>
            public string ReferPage, Refer, ReferKey, ReciveAction, ReciveKey, Taeed, Read;
        }

        /// <summary>
        /// Row shape for Sends: SqlQueryRaw fills each property from the SELECT column whose alias
        /// has the same name.
        /// </summary>
        private class SendRow
        {
            public string Reciver { get; set; }
            public bool Read { get; set; }
            public bool Referred { get; set; }
            public bool Approved { get; set; }
        }

        /// <summary>
        /// Row shape for Referals. The two signature fields are compared against user ids in
        /// ReferredApprovedAndPrinted.
        /// </summary>
        private class ReferalRow
        {
            public string Sender { get; set; }
            public string Reciver { get; set; }
            public string Main { get; set; }
            public bool Read { get; set; }
            public bool Forwarded { get; set; }
            public bool Approved { get; set; }
            public string SenderSignature { get; set; }
            public string ReciverSignature { get; set; }
        }

        /// <summary>
        /// The uploads folder is resolved from the app's own content root, so signature files go
        /// into the wwwroot of the site under test rather than the test's working folder.
        /// </summary>
        private string WebRoot => Path.Combine(_app.Services.GetRequiredService<IWebHostEnvironment>().ContentRootPath, "wwwroot");

        /// <summary>
        /// A signed-in user with a name, a signature picture and a post: a new one, or the post
        /// given, which then has two holders.
        /// </summary>
        private async Task<Clerk> NewClerk(string name, int job = 0)
        {
            // The account name carries the run tag, so the same short name used by different tests
            // makes different accounts.
            var browser = await _app.SignedIn(name + "-" + _run);
            string signature = name + "-" + _run + ".png";
            string path = Path.Combine(WebRoot, "Upload", "SignatureImage", signature);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // A blank 4x4 PNG is enough, because Print only checks that some base64 PNG appears in
            // the report.
            using (var bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            _files.Add(path);
            using (var context = _app.NewContext())
            {
                // A job of 0 creates a fresh level-1 post for this user. Any other value attaches
                // the user to that existing post, which is how tests give two users the same post.
                if (job == 0)
                {
                    var post = new JobsChart { JobsChartName = "post-" + name + "-" + _run, JobsChartLevel = 1 };
                    context.Tbl_Jobs.Add(post);
                    context.SaveChanges();
                    job = post.jobsChartID;
                }
                // The first name and the family "F" set here make up the "(Name F)" text that Node
                // looks for in the send and refer trees.
                var user = context.Users.Single(u => u.Id == browser.UserId);
                user.UserFirstName = name + _run;
                user.UserFamily = "F";
                user.SignatursePath = signature;
                // An active post assignment starting now. The tests then find the user under this
                // post in the trees of the send and refer pages.
                context.Tbl_EntesabJobs.Add(new EntesabJabUser { UserID = browser.UserId, jobsChartID = job, StstusEntesabJob = true, StartEntesabJabDate = DateTime.Now });
                context.SaveChanges();
            }
            return new Clerk { Browser = browser, Id = browser.UserId, Name = name + _run, Job = job };
        }

        /// <summary>
        /// Inserts a new machine row for the crop year and returns its generated id. Each call adds
        /// another row with the same run-tagged name and code.
        /// </summary>
        private int Dastgah()
        {
            using (var context = _app.NewContext())
            {
                var dastgah = new Dastgah { NameDastgah = "D" + _run, CodeDastgah = "c" + _run, YearSabtDastgah = Year };
                context.Tbl_Dastgah.Add(dastgah);
                context.SaveChanges();
                return dastgah.IDNameDastgah;
            }
        }

        /// <summary>
        /// A farm of the crop year, given to the user.
        /// </summary>
        private MazareeBankDashtAndAyesh Farm(string number, float hektar, string userId)
        {
            // The farm and its linked MazraeeAsli, Variteh, Sen and MazraeeStatus rows are
            // inserted together in one SaveChanges. The tagged strings reappear as the cname
            // fields the totals tests expect back from getMazaree.
            using (var context = _app.NewContext())
            {
                var farm = new MazareeBankDashtAndAyesh
                {
                    NumberMazraee = number,
                    YearZeraee = Year,
                    HektarKeshtShodeh = hektar,
                    NameBloke = "B" + _run,
                    SystemKesht = "S" + _run,
                    MazraeeAsli_FK = new MazraeeAsli { NumberMazraee = number, IDOffice = 5 },
                    Variteh_FK = new Variteh { NoeeVarite = "CP" + _run },
                    Sen_FK = new Sen { NameSen = "R" + _run },
                    MazraeeStatus_FK = new MazraeeStatus { Status = "st" + _run }
                };
                context.Tbl_MazareeBankDashtAndAyesh.Add(farm);
                context.SaveChanges();
                // The assignment is added after the first save because it needs the farm's
                // generated IDMazareeKshtShodeh.
                context.Tbl_MazraeeManageEntesab.Add(new MazraeeManageEntesab { UserID = userId, IDMazareeKshtShodeh = farm.IDMazareeKshtShodeh, StstusEntesabMazareeManage = true, StartEntesabMazareeManageDate = DateTime.Now });
                context.SaveChanges();
                return farm;
            }
        }

        /// <summary>
        /// An active contractor priced for one operation and given to the user; its price row's id
        /// is the contract id the forms carry.
        /// </summary>
        private (PeymankarUser Peymankar, int Gharadad) Contractor(string name, int operation, int dastgah, string userId)
        {
            // The contractor is saved first so its generated IDPeymankar can key both the price
            // row and the assignment to the user.
            using (var context = _app.NewContext())
            {
                var peymankar = new PeymankarUser { NamePeymankar = name, FamilyPeymankar = "P" + _run, Activity = 1, IDNameDastgah = dastgah, OfficeChartID = 5, IDNoeeMojri = 1 };
                context.Tbl_PeymankarUser.Add(peymankar);
                context.SaveChanges();
                var price = new GheymatGharadadHajmOperation { IDPeymankar = peymankar.IDPeymankar, OpertionChartID = operation, IDVahed = 1, YearCreate = Year };
                context.Tbl_GheymatGharadadHajmOperation.Add(price);
                context.Tbl_EntesabPeymankarToUser.Add(new EntesabPeymankarToUser { UserID = userId, IDPeymankar = peymankar.IDPeymankar, StstusEntesab = true, StartEntesabDate = DateTime.Now });
                context.SaveChanges();
                // The price row's generated key is the contract id. The contractor search returns
                // it (as idGharadad or id), and the forms post it as IDMonyGharadad.
                return (peymankar, price.IDMonyGharadad);
            }
        }

        /// <summary>
        /// A manhole given to the user: its level, lateral level, ground and top.
        /// </summary>
        private MenholManage Manhole(string name, string userId)
        {
            using (var context = _app.NewContext())
            {
                // Fixed levels: Manhol 100, BM_Latral 20, Zamin 95 and Manhol_Bala 90. The
                // getMenhol test expects these echoed back, and expects 70, 60 and 50 as the
                // derived values for a reading of 30.
                var manhole = new MenholManage { NameManhol = name, Office = "O" + _run, Manhol = 100, BM_Latral = 20, Zamin = 95, Manhol_Bala = 90 };
                context.Tbl_MenholManage.Add(manhole);
                context.SaveChanges();
                context.Tbl_MenholManageEntesab.Add(new MenholManageEntesab { UserID = userId, IDMenholManage = manhole.IDMenholManage, StstusEntesabMenholManage = true, StartEntesabMenholManageDate = DateTime.Now });
                context.SaveChanges();
                return manhole;
            }
        }

        /// <summary>
        /// The contractor's first name, a space, then the family. The search answers are asserted
        /// against this, and it is escaped into the print query strings.
        /// </summary>
        private static string FullName(PeymankarUser peymankar)
        {
            return peymankar.NamePeymankar + " " + peymankar.FamilyPeymankar;
        }

        /// <summary>
        /// The page a form post redirects to, as the browser shows it.
        /// </summary>
        private static async Task<string> Follow(Clerk clerk, HttpResponseMessage response)
        {
            // Form posts are expected to answer with a redirect. Its Location is fetched with the
            // same signed-in browser and HTML-decoded, so the Persian messages compare as plain
            // text rather than as entities.
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            return WebUtility.HtmlDecode(await clerk.Browser.Page(response.Headers.Location.OriginalString));
        }

        /// <summary>
        /// Asserts 200 before parsing. Clone yields an element that does not depend on the
        /// JsonDocument, so callers can keep it after this method returns.
        /// </summary>
        private static async Task<JsonElement> Json(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.Clone();
        }

        /// <summary>
        /// Goes through Browser.Post rather than the bare client; the pest-control test shows the
        /// same send fields posted with Client.PostAsync are answered with 400.
        /// </summary>
        private static async Task<JsonElement> Post(Clerk clerk, string url, Dictionary<string, string> fields)
        {
            return await Json(await clerk.Browser.Post(url, fields));
        }

        /// <summary>
        /// The id of the clerk's node in the tree of posts a send or refer page draws.
        /// </summary>
        private static string Node(string page, Clerk clerk)
        {
            // The regex takes the first "data": [ ... ] array in the page, ending at the first
            // closing bracket. The node whose text contains "(Name F)" must be unique, and the run
            // tag inside Name keeps other tests' users from matching. For example, a clerk made
            // from "tzf" with run ab12cd34 is matched by "(tzfab12cd34 F)".
            var tree = JsonDocument.Parse(Regex.Match(page, "\"data\": (\\[[^\\]]*\\])").Groups[1].Value).RootElement;
            return tree.EnumerateArray().Single(n => n.GetProperty("text").GetString().Contains("(" + clerk.Name + " F)")).GetProperty("id").GetString();
        }

        private static string Picked(params string[] nodes)
        {
            // Serializes each picked node id as {id, parent "1", text "post"}: the JSON array
            // shape posted in SelectedUserToRefer and getSelectedUserToSent.
            return JsonSerializer.Serialize(nodes.Select(id => new { id, parent = "1", text = "post" }));
        }

        /// <summary>
        /// A print: the report page with the rows its variables name and the creator's signature.
        /// </summary>
        private static async Task<string> Print(Clerk clerk, string url)
        {
            // The page is HTML-decoded so farm numbers and contractor names compare as text. The
            // base64 PNG check shows a signature image was embedded in the report.
            string html = WebUtility.HtmlDecode(await clerk.Browser.Page(url));
            Assert.Contains("data:image/png;base64,", html);
            return html;
        }

        private List<SendRow> Sends(Kind kind, int id)
        {
            // Table and column names are spliced in from the static Kind values; only the record
            // id goes through the {0} parameter. The aliases must match SendRow's property names
            // for the mapping to fill them.
            string sql = "SELECT \"userId_reciver\" AS \"Reciver\", \"ReadType\" AS \"Read\", \"statusErsal\" AS \"Referred\", \"statusTaeed\" AS \"Approved\" FROM \""
                + kind.Send + "\" WHERE \"" + kind.Id + "\" = {0}";
            using (var context = _app.NewContext())
            {
                return context.Database.SqlQueryRaw<SendRow>(sql, id).ToList();
            }
        }

        private List<ReferalRow> Referals(Kind kind, int id)
        {
            // Comparing ReadTypeRecive to 1 in SQL turns the read marker into a boolean, so any
            // value other than 1 counts as unread.
            string sql = "SELECT \"ReferUserID\" AS \"Sender\", \"RecieveReferUserID\" AS \"Reciver\", \"mainUserID\" AS \"Main\", \"ReadTypeRecive\" = 1 AS \"Read\", "
                + "\"statusErja\" AS \"Forwarded\", \"statusTaeedRecive\" AS \"Approved\", \"UserSenderSignaturID\" AS \"SenderSignature\", \"UserReciveSignaturID\" AS \"ReciverSignature\" FROM \""
                + kind.Referal + "\" WHERE \"" + kind.Id + "\" = {0}";
            using (var context = _app.NewContext())
            {
                return context.Database.SqlQueryRaw<ReferalRow>(sql, id).ToList();
            }
        }

        /// <summary>
        /// Land preparation mixes spellings: its list, referral and action names use TBazoee, while
        /// its receive cartable and tables use TBazooee.
        /// </summary>
        private static readonly Kind TBazooeeKind = new Kind
        {
            Id = "TBazoeeID", Table = "Tbl_TBazooee", Send = "Tbl_TBazooeeSend", Referal = "Tbl_TBazooeeReferal",
            List = "TBazoeeList", Recive = "TBazooeeRecive", Referall = "TBazoeeReferall",
            ReferPage = "ReferTBazoee", Refer = "ReferallTBazoee", ReferKey = "message", ReciveAction = "ReciveTBazoee", ReciveKey = "message", Taeed = "TaeedTBazoee", Read = "ReadTBazoee"
        };

        /// <summary>
        /// Pest control's receive action answers under "status", and its print action is
        /// ReadReportAfat.
        /// </summary>
        private static readonly Kind AfatKind = new Kind
        {
            Id = "AfatID", Table = "Tbl_Afat", Send = "Tbl_AfatSend", Referal = "Tbl_AfatReferal",
            List = "AfatList", Recive = "AfatRecive", Referall = "AfatReferall",
            ReferPage = "ReferAfat", Refer = "ReferallAfat", ReferKey = "message", ReciveAction = "ReciveAfat", ReciveKey = "status", Taeed = "TaeedAfat", Read = "ReadReportAfat"
        };

        /// <summary>
        /// Manhole readings answer their refer action under "state", and their action names use
        /// Menhol rather than MenholDayView.
        /// </summary>
        private static readonly Kind MenholKind = new Kind
        {
            Id = "IDMenholDayView", Table = "Tbl_MenholDayView", Send = "Tbl_MenholDayViewSend", Referal = "Tbl_MenholDayViewReferal",
            List = "MenholDayViewList", Recive = "MenholDayViewRecive", Referall = "MenholDayViewReferall",
            ReferPage = "ReferMenhol", Refer = "ReferallMenhol", ReferKey = "state", ReciveAction = "ReciveMenhol", ReciveKey = "message", Taeed = "TaeedMenhol", Read = "ReadMenhol"
        };

        /// <summary>
        /// A land preparation record of the clerk as TBazoeeSabt leaves it, sent as SendTBazoee
        /// leaves it to each receiver at the time given; its id, the print's query and the text that
        /// marks its row (the farm's number, or the manhole's name).
        /// </summary>
        private (int Id, string Print, string Mark) SentTBazooee(Clerk from, string month, DateTime sent, params Clerk[] to)
        {
            // Each call builds its own machine, farm and contractor (operation 5), so several
            // calls in one test do not share rows. The month is put into the farm number, which
            // becomes the record's mark in cartable pages.
            int dastgah = Dastgah();
            var farm = Farm("TZ" + month + _run, 10, from.Id);
            var (peymankar, gharadad) = Contractor("tz" + month, 5, dastgah, from.Id);
            using (var context = _app.NewContext())
            {
                // Inserted as already sent (DraftType 2 with SendSanadDate) without using the
                // pages. It then gets one send row per receiver dated at the same moment;
                // SearchedByPlaceAndByDate varies this moment to test date searches.
                var record = new TBazooee
                {
                    IDCodeDastgah = dastgah, IDMazraee = farm.IDMazareeKshtShodeh, IDPeymankar = peymankar.IDPeymankar, IDMonyGharadad = gharadad, OperitionID = 5, IDVahed = 1,
                    KarkardEmroz = 2.5f, KarkardTaEmrooz = 4, Baghemandeh = 6, DateCreate = Year + "/" + month + "/10", MonthBazoee = month, YearBazoee = Year,
                    UserID = from.Id, JobID = from.Job, YearZeraee = Year, DraftType = 2, SendSanadDate = sent
                };
                context.Tbl_TBazooee.Add(record);
                context.SaveChanges();
                foreach (var clerk in to)
                {
                    context.Tbl_TBazooeeSend.Add(new TBazooeeSend { TBazoeeID = record.TBazoeeID, userId_sender = from.Id, userId_reciver = clerk.Id, SentTBazoeeDate = sent });
                }
                context.SaveChanges();
                // The print query carries the parameters ReadTBazoee is called with: record id,
                // contractor full name (escaped for its space), month and year.
                return (record.TBazoeeID, "TBazoeeID=" + record.TBazoeeID + "&FullNamePey=" + Uri.EscapeDataString(FullName(peymankar)) + "&MonthBazoee=" + month + "&YearBazoee=" + Year, farm.NumberMazraee);
            }
        }

        /// <summary>
        /// Same pattern as SentTBazooee for pest control, with operation 27 and a CreateDate on the
        /// tenth of the month. That date is repeated as DateEmroz in the print query.
        /// </summary>
        private (int Id, string Print, string Mark) SentAfat(Clerk from, string month, DateTime sent, params Clerk[] to)
        {
            int dastgah = Dastgah();
            var farm = Farm("AF" + month + _run, 10, from.Id);
            var (peymankar, gharadad) = Contractor("af" + month, 27, dastgah, from.Id);
            string date = Year + "/" + month + "/10";
            using (var context = _app.NewContext())
            {
                var record = new Afat
                {
                    IDCodeDastgah = dastgah, IDMazraee = farm.IDMazareeKshtShodeh, IDPeymankar = peymankar.IDPeymankar, IDMonyGharadad = gharadad, OperitionID = 27,
                    HektarAnjamEmroz = 3, HektarAnjamTaEmroz = 5, CreateDate = date, Month = month, Year = Year,
                    UserID = from.Id, JobID = from.Job, YearZeraee = Year, DraftType = 2, SendSanadDate = sent
                };
                context.Tbl_Afat.Add(record);
                context.SaveChanges();
                foreach (var clerk in to)
                {
                    context.Tbl_AfatSend.Add(new AfatSend { AfatID = record.AfatID, userId_sender = from.Id, userId_reciver = clerk.Id, SentAfatDate = sent });
                }
                context.SaveChanges();
                return (record.AfatID, "AfatID=" + record.AfatID + "&month=" + month + "&year=" + Year + "&FullNamePeymankar=" + Uri.EscapeDataString(FullName(peymankar)) + "&DateEmroz=" + date, farm.NumberMazraee);
            }
        }

        /// <summary>
        /// Needs no machine, farm or contractor, only a manhole whose name includes the month and
        /// serves as the mark. The stored 30, 70, 60 and 50 are the values getMenhol is expected to
        /// give for a reading of 30.
        /// </summary>
        private (int Id, string Print, string Mark) SentMenhol(Clerk from, string month, DateTime sent, params Clerk[] to)
        {
            var manhole = Manhole("MH" + month + _run, from.Id);
            using (var context = _app.NewContext())
            {
                var record = new MenholDayView
                {
                    IDMenholManage = manhole.IDMenholManage, GheraatManholDay = 30, Latral = 70, Ab_Manhol = 60, Omgh_Ab = 50, CreateDate = DateTime.Now,
                    Month = month, Year = Year, UserID = from.Id, JobID = from.Job, YearZeraee = Year, DraftType = 2, SendSanadDate = sent
                };
                context.Tbl_MenholDayView.Add(record);
                context.SaveChanges();
                foreach (var clerk in to)
                {
                    context.Tbl_MenholDayViewSend.Add(new MenholDayViewSend { IDMenholDayView = record.IDMenholDayView, userId_sender = from.Id, userId_reciver = clerk.Id, SendMenholDayViewDate = sent });
                }
                context.SaveChanges();
                // The mark is the manhole name, which is what the manhole cartables are checked
                // for.
                return (record.IDMenholDayView, "IDMenholDayView=" + record.IDMenholDayView + "&Year=" + Year + "&Month=" + month, manhole.NameManhol);
            }
        }

        /// <summary>
        /// A record the writer sent to two clerks: the first refers it to the second and approves
        /// it, the second prints and approves it as sent to them, approves, forwards and prints it
        /// as referred to them, and the first prints it among their referrals.
        /// </summary>
        private async Task ReferredApprovedAndPrinted(Kind kind, string tag, Func<Clerk, Clerk[], (int Id, string Print, string Mark)> sent)
        {
            // Three fresh users, each with a separate post. The writer's record is sent to first
            // and second.
            var writer = await NewClerk(tag + "w");
            var first = await NewClerk(tag + "f");
            var second = await NewClerk(tag + "s");
            var (id, print, mark) = sent(writer, new[] { first, second });
            string area = "/AdminArea/";

            // The record must already show in first's list cartable through the send row alone,
            // before anything is done with it.
            Assert.Contains(mark, await first.Browser.Page(area + kind.List));
            // The refer page is opened from the list cartable with the record, its writer as main
            // user and first's post. Its tree supplies second's node id.
            string referPage = await first.Browser.Page(area + kind.List + "/" + kind.ReferPage + "?" + kind.Id + "=" + id + "&mainUserId=" + writer.Id + "&jobid_recive=" + first.Job);
            var refer = new Dictionary<string, string>
            {
                [kind.Id] = id.ToString(),
                ["SelectedUserToRefer"] = Picked(Node(referPage, second)),
                ["jobid_recive"] = first.Job.ToString(),
                ["mainUserId"] = writer.Id,
                ["Description"] = "refer-" + _run
            };
            // Posting the identical refer twice: the first post answers ok and the second answers
            // repeat. The Referals check later confirms only one first-to-second row exists.
            Assert.Equal("ok", (await Post(first, area + kind.List + "/" + kind.Refer, refer)).GetProperty(kind.ReferKey).GetString());
            Assert.Equal("repeat", (await Post(first, area + kind.List + "/" + kind.Refer, refer)).GetProperty(kind.ReferKey).GetString());
            // Approval posts the record id, the writer as main user and the approving clerk's post
            // to the cartable's Taeed action, naming the cartable page as the form's page. Success
            // is a redirect.
            Func<Clerk, string, Task<HttpResponseMessage>> approve = (clerk, cartable) => clerk.Browser.PostForm(area + cartable + "/" + kind.Taeed,
                new Dictionary<string, string> { [kind.Id] = id.ToString(), ["mainUserId"] = writer.Id, ["loginjobId"] = clerk.Job.ToString() }, area + cartable);
            Assert.Equal(HttpStatusCode.Redirect, (await approve(first, kind.List)).StatusCode);

            // Second prints from the list cartable before approving. The send-row check expects
            // this print to have set second's Read flag, while first, who never printed, stays
            // unread.
            Assert.Contains(mark, await Print(second, area + kind.List + "/" + kind.Read + "?" + print));
            Assert.Equal(HttpStatusCode.Redirect, (await approve(second, kind.List)).StatusCode);
            var sends = Sends(kind, id);
            // Expected send rows: first has referred and approved but not read; second has read
            // and approved but not referred. Both sides are sorted by user id, so row order in the
            // table doesn't matter.
            Assert.Equal(new[] { (first.Id, false, true, true), (second.Id, true, false, true) }.OrderBy(s => s.Item1),
                sends.Select(s => (s.Reciver, s.Read, s.Referred, s.Approved)).OrderBy(s => s.Item1));

            // First's referral also puts the record in second's receive cartable, where second
            // approves it again as a referred record.
            Assert.Contains(mark, await second.Browser.Page(area + kind.Recive));
            Assert.Equal(HttpStatusCode.Redirect, (await approve(second, kind.Recive)).StatusCode);
            // The forward back to the writer uses the receive action. Its page's tree supplies the
            // writer's node, which the writer has through their own post.
            string recivePage = await second.Browser.Page(area + kind.Recive + "/" + kind.ReciveAction + "?" + kind.Id + "=" + id + "&mainUserId=" + writer.Id);
            var forward = new Dictionary<string, string>
            {
                [kind.Id] = id.ToString(),
                ["SelectedUserToRefer"] = Picked(Node(recivePage, writer)),
                ["mainUserId"] = writer.Id,
                ["userJobId"] = second.Job.ToString(),
                ["Description"] = "forward-" + _run
            };
            Assert.Equal("ok", (await Post(second, area + kind.Recive + "/" + kind.ReciveAction, forward)).GetProperty(kind.ReciveKey).GetString());
            Assert.Contains(mark, await Print(second, area + kind.Recive + "/" + kind.Read + "?" + print));

            // Sorts the two referral rows so first's referral comes first, whatever ids the
            // inserts received.
            var referals = Referals(kind, id).OrderBy(r => r.Sender == first.Id ? 0 : 1).ToList();
            // First's referral to second is read, forwarded and approved, and its sender and
            // receiver signature fields hold first's and second's user ids.
            Assert.Equal((first.Id, second.Id, writer.Id, true, true, true, first.Id, second.Id),
                (referals[0].Sender, referals[0].Reciver, referals[0].Main, referals[0].Read, referals[0].Forwarded, referals[0].Approved, referals[0].SenderSignature, referals[0].ReciverSignature));
            // Second's forward to the writer is untouched: the writer has neither read nor
            // forwarded it.
            Assert.Equal((second.Id, writer.Id, false, false), (referals[1].Sender, referals[1].Reciver, referals[1].Read, referals[1].Forwarded));
            Assert.Equal(2, referals.Count);

            // The record also shows in first's cartable of referred records, and first can print
            // it from there.
            Assert.Contains(mark, await first.Browser.Page(area + kind.Referall));
            Assert.Contains(mark, await Print(first, area + kind.Referall + "/" + kind.Read + "?" + print));
        }

        /// <summary>
        /// Two records the writer sent the reader, one today and one two years ago: the reader's
        /// cartable finds the one by its farm or manhole and the other by today's date.
        /// </summary>
        private async Task SearchedByPlaceAndByDate(Kind kind, string tag, byte byPlace, byte byDate, Func<Clerk, string, DateTime, Clerk, (int Id, string Print, string Mark)> sent)
        {
            var writer = await NewClerk(tag + "w");
            var reader = await NewClerk(tag + "r");
            // Months 08 and 09 make distinct marks. The old record is sent two years back, so a
            // search for today's date can match only the recent one.
            var recent = sent(writer, "08", DateTime.Now, reader);
            var old = sent(writer, "09", DateTime.Now.AddYears(-2), reader);
            string list = "/AdminArea/" + kind.List + "?searchTypeselected=";

            // Search type 0 is expected to list both records unfiltered.
            string all = await reader.Browser.Page(list + "0");
            Assert.Contains(recent.Mark, all);
            Assert.Contains(old.Mark, all);
            // A place search with the old mark must exclude the recent record. The two marks
            // differ only in their month digits, so a plain substring match on the old mark cannot
            // hit the recent one.
            string byPlaceFound = await reader.Browser.Page(list + byPlace + "&inputsearch=" + Uri.EscapeDataString(old.Mark));
            Assert.Contains(old.Mark, byPlaceFound);
            Assert.DoesNotContain(recent.Mark, byPlaceFound);
            // A date search from today to today must find the recent record but not the one sent
            // two years earlier.
            string byDateFound = await reader.Browser.Page(list + byDate + "&fromdate=" + Today + "&todate=" + Today);
            Assert.Contains(recent.Mark, byDateFound);
            Assert.DoesNotContain(old.Mark, byDateFound);
        }

        [Fact]
        public async Task LandPreparationIsWrittenRefusedWithoutAContractorDeletedSentToBothHoldersOfAPostAndPrinted()
        {
            var writer = await NewClerk("tzw");
            var first = await NewClerk("tzf");
            // Second shares first's post, so the send page's tree holds two users under one post.
            // Both are picked, and both must receive the record.
            var second = await NewClerk("tzs", first.Job);
            int dastgah = Dastgah();
            var farm = Farm("TZ" + _run, 10, writer.Id);
            var (peymankar, gharadad) = Contractor("tz", 5, dastgah, writer.Id);
            string url = "/AdminArea/TBazoee/TBazoeeSabt";

            Assert.Contains(farm.NumberMazraee, await writer.Browser.Page(url));
            // OpertionChartID 0 with the contractor's family as the term. The family holds the run
            // tag, so exactly one match is expected, carrying name, contractor id, contract id and
            // operation 5.
            var found = (await Json(await writer.Browser.Client.GetAsync("/AdminArea/TBazoee/SearchInPeymankarTaheehGhalameh?OpertionChartID=0&term=" + Uri.EscapeDataString(peymankar.FamilyPeymankar)))).EnumerateArray().Single();
            Assert.Equal((FullName(peymankar), peymankar.IDPeymankar, gharadad, 5),
                (found.GetProperty("value").GetString(), found.GetProperty("idPeymankar").GetInt32(), found.GetProperty("idGharadad").GetInt32(), found.GetProperty("opertionChartID").GetInt32()));
            // The posted sum fields (2 done so far and 8 left) are what the saved record is
            // expected to store as KarkardTaEmrooz and Baghemandeh, as asserted below.
            var fields = new Dictionary<string, string>
            {
                ["UserID"] = writer.Id, ["IDPeymankar"] = "0", ["IDMonyGharadad"] = gharadad.ToString(), ["OpertionChartID"] = "5",
                ["IDCodeDastgah"] = dastgah.ToString(), ["NoeeAdavat"] = "disk", ["IDMazraee"] = farm.IDMazareeKshtShodeh.ToString(), ["IDVahed"] = "1",
                ["DateCreate"] = Year + "/02/10", ["MonthBazoee"] = "02", ["YearBazoee"] = Year, ["KarkardEmroz"] = "2.5", ["jarimeh"] = "0.5", ["KarkardTime"] = "6",
                ["sumCountKarkardTaEmrooz"] = "2", ["sumbaghemandehhektar"] = "8"
            };
            // With IDPeymankar 0 the save is refused, and the page it redirects to shows the
            // choose-contractor message.
            Assert.Contains("کاربر گرامی پیمانکار را انتخاب کنید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            fields["IDPeymankar"] = peymankar.IDPeymankar.ToString();
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            fields["KarkardEmroz"] = "1";
            // A second save with KarkardEmroz 1 gives a second row, so one record can be deleted
            // while the first is sent.
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            List<TBazooee> records;
            using (var context = _app.NewContext())
            {
                // Rows are found by contractor id, which is unique to this test. Ordering by id
                // makes records[0] the first save.
                records = context.Tbl_TBazooee.Where(t => t.IDPeymankar == peymankar.IDPeymankar).OrderBy(t => t.TBazoeeID).ToList();
            }
            var kept = records[0];
            Assert.Equal(2, records.Count);
            // The first save is a draft (DraftType 1) owned by the writer and the writer's post,
            // with today's work 2.5 and the posted sums 2 and 8.
            Assert.Equal((writer.Id, writer.Job, 5, gharadad, 2.5f, 2f, 8f, Year, (byte)1),
                (kept.UserID, kept.JobID, kept.OperitionID, kept.IDMonyGharadad, kept.KarkardEmroz, kept.KarkardTaEmrooz, kept.Baghemandeh, kept.YearZeraee, kept.DraftType));
            Assert.Contains(farm.NumberMazraee, await writer.Browser.Page("/AdminArea/TBazoee"));

            // The delete is posted naming the Delete confirmation page as the form's page; a
            // redirect is expected.
            var deleted = await writer.Browser.PostForm("/AdminArea/TBazoee/DeleteTzamin", new Dictionary<string, string> { ["TBazoeeID"] = records[1].TBazoeeID.ToString() }, "/AdminArea/TBazoee/Delete?TBazoeeID=" + records[1].TBazoeeID);
            Assert.Equal(HttpStatusCode.Redirect, deleted.StatusCode);
            string sendPage = await writer.Browser.Page("/AdminArea/TBazoee/TBazoeeSend?TBazoeeID=" + kept.TBazoeeID + "&mainUserId=" + writer.Id);
            var send = new Dictionary<string, string>
            {
                ["getTBazoeeID"] = kept.TBazoeeID.ToString(),
                ["getSelectedUserToSent"] = Picked(Node(sendPage, first), Node(sendPage, second)),
                ["gettxtdescription"] = "send-" + _run
            };
            Assert.Equal("ok", (await Post(writer, "/AdminArea/TBazoee/SendTBazoee", send)).GetProperty("status").GetString());
            using (var context = _app.NewContext())
            {
                // After sending, the deleted row is gone, the kept record is marked sent
                // (DraftType 2), and it has one send row for each holder of the shared post.
                Assert.False(context.Tbl_TBazooee.Any(t => t.TBazoeeID == records[1].TBazoeeID));
                Assert.Equal(2, context.Tbl_TBazooee.Single(t => t.TBazoeeID == kept.TBazoeeID).DraftType);
                Assert.Equal(new[] { first.Id, second.Id }.OrderBy(u => u), context.Tbl_TBazooeeSend.Where(s => s.TBazoeeID == kept.TBazoeeID).Select(s => s.userId_reciver).ToList().OrderBy(u => u));
            }
            // The writer's print must show both the farm number and the contractor's full name.
            string print = await Print(writer, "/AdminArea/TBazoee/ReadTBazoee?TBazoeeID=" + kept.TBazoeeID + "&FullNamePey=" + Uri.EscapeDataString(FullName(peymankar)) + "&MonthBazoee=02&YearBazoee=" + Year);
            Assert.Contains(farm.NumberMazraee, print);
            Assert.Contains(FullName(peymankar), print);
        }

        [Fact]
        public async Task LandPreparationSentToTwoIsReferredApprovedForwardedAndPrintedAlongItsPath()
        {
            await ReferredApprovedAndPrinted(TBazooeeKind, "tzc", (writer, to) => SentTBazooee(writer, "01", DateTime.Now, to));
        }

        [Fact]
        public async Task PestControlIsWrittenRefusedWithoutAFarmGivenItsPesticideDeletedSentToBothHoldersOfAPostAndPrinted()
        {
            var writer = await NewClerk("afw");
            var first = await NewClerk("aff");
            // Second shares first's post, as in the land preparation test, so both holders should
            // get send rows.
            var second = await NewClerk("afs", first.Job);
            int dastgah = Dastgah();
            var farm = Farm("AF" + _run, 10, writer.Id);
            var (peymankar, gharadad) = Contractor("af", 27, dastgah, writer.Id);
            string url = "/AdminArea/Afat/AfatSabt";

            Assert.Contains(farm.NumberMazraee, await writer.Browser.Page(url));
            var found = (await Json(await writer.Browser.Client.GetAsync("/AdminArea/Afat/SearchInPeymankar?idoperation=0&term=" + Uri.EscapeDataString(peymankar.FamilyPeymankar)))).EnumerateArray().Single();
            Assert.Equal((FullName(peymankar), peymankar.IDPeymankar, gharadad, 27),
                (found.GetProperty("name").GetString(), found.GetProperty("subid").GetInt32(), found.GetProperty("id").GetInt32(), found.GetProperty("opertionChartID").GetInt32()));
            // The operation pickers: category list 1 must include 26, and the operations under 26
            // must include 27. The form posts them as OprationName1 and OprationName2.
            var categories = await Json(await writer.Browser.Client.GetAsync("/AdminArea/Afat/GetOperationList?id=1"));
            Assert.Contains(categories.EnumerateArray(), o => o.GetProperty("id").GetInt32() == 26);
            var operations = await Post(writer, "/AdminArea/Afat/getOperation", new Dictionary<string, string> { ["id"] = "26" });
            Assert.Contains(operations.GetProperty("partlist").EnumerateArray(), o => o.GetProperty("id").GetInt32() == 27);
            var fields = new Dictionary<string, string>
            {
                ["UserID"] = writer.Id, ["IDPeymankar"] = peymankar.IDPeymankar.ToString(), ["IDMonyGharadad"] = gharadad.ToString(), ["OpertionChartID"] = "27",
                ["OprationName1"] = "26", ["OprationName2"] = "27", ["IDCodeDastgah"] = dastgah.ToString(), ["IDMazraee"] = "-1",
                ["CreateDate"] = Year + "/03/10", ["Month"] = "03", ["Year"] = Year, ["NoeeKontrol"] = "larva", ["NoeeAdavat"] = "ground",
                ["TedadaKartZanbor"] = "2", ["TedadaLolehZanbor"] = "0", ["HektarAnjamEmroz"] = "3", ["jarimeh"] = "0.5", ["sumCountHektarAnjamTaEmroz"] = "2.5"
            };
            // IDMazraee -1 is refused, and the page after the redirect shows the choose-farm
            // message.
            Assert.Contains("مزرعه تهیه جهت کشت راانتخاب کنید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            fields["IDMazraee"] = farm.IDMazareeKshtShodeh.ToString();
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            fields["HektarAnjamEmroz"] = "1";
            // A second save with 1 hectare today gives a second row for the delete step.
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            List<Afat> records;
            using (var context = _app.NewContext())
            {
                records = context.Tbl_Afat.Where(a => a.IDPeymankar == peymankar.IDPeymankar).OrderBy(a => a.AfatID).ToList();
            }
            var kept = records[0];
            Assert.Equal(2, records.Count);
            // The nullable tuple elements match OperitionID and OprationName1, which are int? on
            // the entity. Today's 3 and the posted 2.5 are stored as given.
            Assert.Equal((writer.Id, writer.Job, (int?)27, (int?)26, "larva", 3f, 2.5f, Year, (byte)1),
                (kept.UserID, kept.JobID, kept.OperitionID, kept.OprationName1, kept.NoeeKontrol, kept.HektarAnjamEmroz, kept.HektarAnjamTaEmroz, kept.YearZeraee, kept.DraftType));
            Assert.Contains(farm.NumberMazraee, await writer.Browser.Page("/AdminArea/Afat"));

            // Pesticide 1 at amount 2 over 4 hectares, with dose 0.5 posted as computed. The saved
            // dose row is found later through afat.IDSamTofordi.
            var dose = new Dictionary<string, string>
            {
                ["AfatID"] = kept.AfatID.ToString(), ["idsam"] = "1", ["MeghdarSam"] = "2", ["MasahatSampashi"] = "4", ["getNoeeMohasbeh"] = "kg", ["sumDozSam"] = "0.5"
            };
            // Saving the dose also answers with a redirect. The stored values are only checked
            // after the send, in the same query that reads the record.
            var doseSaved = await writer.Browser.PostForm("/AdminArea/Afat/SabtSemom", dose, "/AdminArea/Afat/SabtSemom?AfatID=" + kept.AfatID);
            Assert.Equal(HttpStatusCode.Redirect, doseSaved.StatusCode);
            var deleted = await writer.Browser.PostForm("/AdminArea/Afat/DeleteAfat", new Dictionary<string, string> { ["AfatID"] = records[1].AfatID.ToString() }, "/AdminArea/Afat/Delete?AfatID=" + records[1].AfatID);
            Assert.Equal(HttpStatusCode.Redirect, deleted.StatusCode);
            string sendPage = await writer.Browser.Page("/AdminArea/Afat/AfatSend?AfatID=" + kept.AfatID + "&mainUserId=" + writer.Id);
            var send = new Dictionary<string, string>
            {
                ["getAfatID"] = kept.AfatID.ToString(),
                ["getSelectedUserToSent"] = Picked(Node(sendPage, first), Node(sendPage, second)),
                ["gettxtdescription"] = "send-" + _run
            };
            // The same send fields posted through the bare client are answered with 400, while the
            // Browser.Post just after is accepted.
            Assert.Equal(HttpStatusCode.BadRequest, (await writer.Browser.Client.PostAsync("/AdminArea/Afat/SendAfat", new FormUrlEncodedContent(send))).StatusCode);
            Assert.Equal("ok", (await Post(writer, "/AdminArea/Afat/SendAfat", send)).GetProperty("status").GetString());
            using (var context = _app.NewContext())
            {
                Assert.False(context.Tbl_Afat.Any(a => a.AfatID == records[1].AfatID));
                var afat = context.Tbl_Afat.Single(a => a.AfatID == kept.AfatID);
                // The dose row holds the posted pesticide id, amount, area, dose and unit, and is
                // reached through the id stored on the pest control record.
                var semom = context.Tbl_AfatDozSemom.Single(d => d.IDDozSemoom == afat.IDSamTofordi);
                Assert.Equal((2, (int?)1, (float?)2, (float?)4, (float?)0.5f, "kg"), (afat.DraftType, semom.IDSam, semom.MeghdarSam, semom.MasahatSampashi, semom.DozSam, semom.NoeeMohasbeh));
                Assert.Equal(new[] { first.Id, second.Id }.OrderBy(u => u), context.Tbl_AfatSend.Where(s => s.AfatID == kept.AfatID).Select(s => s.userId_reciver).ToList().OrderBy(u => u));
            }
            string print = await Print(writer, "/AdminArea/Afat/ReadReportAfat?AfatID=" + kept.AfatID + "&month=03&year=" + Year + "&FullNamePeymankar=" + Uri.EscapeDataString(FullName(peymankar)) + "&DateEmroz=" + Year + "/03/10");
            Assert.Contains(farm.NumberMazraee, print);
            // The report must show the dose line built from amount 2 and dose 0.5.
            Assert.Contains("Tofordi 2 (0.5)", print);
        }

        [Fact]
        public async Task PestControlSentToTwoIsReferredApprovedForwardedAndPrintedAlongItsPath()
        {
            await ReferredApprovedAndPrinted(AfatKind, "afc", (writer, to) => SentAfat(writer, "01", DateTime.Now, to));
        }

        [Fact]
        public async Task PestControlReferredToTwoOfWhomTheSecondHoldsItAlreadyIsARepeatThatReachesNeither()
        {
            var writer = await NewClerk("afrw");
            var reader = await NewClerk("afrr");
            var first = await NewClerk("afrf");
            var second = await NewClerk("afrs");
            // Sent only to the reader, who then refers it onward from their list cartable.
            int id = SentAfat(writer, "01", DateTime.Now, reader).Id;
            string area = "/AdminArea/" + AfatKind.List + "/";
            string referPage = await reader.Browser.Page(area + AfatKind.ReferPage + "?AfatID=" + id + "&mainUserId=" + writer.Id + "&jobid_recive=" + reader.Job);
            var refer = new Dictionary<string, string>
            {
                ["AfatID"] = id.ToString(), ["SelectedUserToRefer"] = Picked(Node(referPage, second)), ["jobid_recive"] = reader.Job.ToString(), ["mainUserId"] = writer.Id, ["Description"] = "refer-" + _run
            };
            Assert.Equal("ok", (await Post(reader, area + AfatKind.Refer, refer)).GetProperty(AfatKind.ReferKey).GetString());
            // The second refer names first and second together, and second already holds a
            // referral of this record.
            refer["SelectedUserToRefer"] = Picked(Node(referPage, first), Node(referPage, second));
            // The whole refer is refused as a repeat, so first gets no row either; only the
            // earlier row to second remains.
            Assert.Equal("repeat", (await Post(reader, area + AfatKind.Refer, refer)).GetProperty(AfatKind.ReferKey).GetString());
            Assert.Equal(new[] { second.Id }, Referals(AfatKind, id).Select(r => r.Reciver));
        }

        [Fact]
        public async Task PestControlIsDeletedByItsWriterButNotByAnotherUser()
        {
            var writer = await NewClerk("afd");
            var other = await NewClerk("afo");
            int id = SentAfat(writer, "01", DateTime.Now).Id;
            var delete = new Dictionary<string, string> { ["AfatID"] = id.ToString() };
            string page = "/AdminArea/Afat/Delete?AfatID=" + id;

            // Another user's delete still answers with a redirect, so only the row's continued
            // presence shows the delete was refused.
            Assert.Equal(HttpStatusCode.Redirect, (await other.Browser.PostForm("/AdminArea/Afat/DeleteAfat", delete, page)).StatusCode);
            using (var context = _app.NewContext())
            {
                Assert.True(context.Tbl_Afat.Any(a => a.AfatID == id));
            }
            // The same post from the writer removes the row.
            Assert.Equal(HttpStatusCode.Redirect, (await writer.Browser.PostForm("/AdminArea/Afat/DeleteAfat", delete, page)).StatusCode);
            using (var context = _app.NewContext())
            {
                Assert.False(context.Tbl_Afat.Any(a => a.AfatID == id));
            }
        }

        [Fact]
        public async Task ManholeReadingIsWrittenRefusedWithoutAManholeDeletedSentWithoutMarkingALandPreparationRecordAndPrinted()
        {
            var writer = await NewClerk("mhw");
            var first = await NewClerk("mhf");
            // Second shares first's post, so the send must reach both holders.
            var second = await NewClerk("mhs", first.Job);
            var manhole = Manhole("MH" + _run, writer.Id);
            string url = "/AdminArea/MenholDayView/MenholSabt";

            Assert.Contains(manhole.NameManhol, await writer.Browser.Page(url));
            // IDMenholManage -1 with the real manhole id in sumIDMenholManage must be refused, so
            // the manhole field itself decides the check.
            var fields = new Dictionary<string, string>
            {
                ["UserID"] = writer.Id, ["IDMenholManage"] = "-1", ["sumIDMenholManage"] = manhole.IDMenholManage.ToString(), ["GheraatManholDay"] = "30",
                ["CreateDate"] = Year + "/04/10", ["Month"] = "04", ["Year"] = Year, ["sumLatral"] = "70", ["sumAb_Manhol"] = "60", ["sumOmgh_Ab"] = "50"
            };
            // The page after the refused save shows the choose-manhole message.
            Assert.Contains("منهول راانتخاب کنید", await Follow(writer, await writer.Browser.PostForm(url, fields)));

            // A land preparation draft whose id the next reading takes too: the two tables' ids are
            // brought level first (each moves only forward).
            var landFarm = Farm("MZ" + _run, 10, writer.Id);
            int landDastgah = Dastgah();
            TBazooee draft;
            using (var context = _app.NewContext())
            {
                // For example, if the land sequence yields 40 and the reading sequence 12, both
                // are set to 40. The draft then takes 41, and the next reading saved through the
                // page also takes 41.
                long land = context.Database.SqlQueryRaw<long>("SELECT nextval(pg_get_serial_sequence('\"Tbl_TBazooee\"', 'TBazoeeID')) AS \"Value\"").AsEnumerable().Single();
                long reading = context.Database.SqlQueryRaw<long>("SELECT nextval(pg_get_serial_sequence('\"Tbl_MenholDayView\"', 'IDMenholDayView')) AS \"Value\"").AsEnumerable().Single();
                // setval without a third argument marks the value as used, so each sequence's next
                // nextval returns the maximum plus one.
                context.Database.ExecuteSqlRaw("SELECT setval(pg_get_serial_sequence('\"Tbl_TBazooee\"', 'TBazoeeID'), {0}), setval(pg_get_serial_sequence('\"Tbl_MenholDayView\"', 'IDMenholDayView'), {0})", Math.Max(land, reading));
                draft = new TBazooee { IDCodeDastgah = landDastgah, IDMazraee = landFarm.IDMazareeKshtShodeh, UserID = writer.Id, JobID = writer.Job, DraftType = 1, YearZeraee = Year };
                context.Tbl_TBazooee.Add(draft);
                context.SaveChanges();
            }
            fields["IDMenholManage"] = manhole.IDMenholManage.ToString();
            // This first successful save takes the id the draft just took, which is what lets the
            // send below be checked against a land preparation row with the same id.
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            fields["GheraatManholDay"] = "35";
            // A second reading of 35 gives a row to delete later.
            Assert.Contains("سند با موفقیت ثبت گردید", await Follow(writer, await writer.Browser.PostForm(url, fields)));
            List<MenholDayView> records;
            using (var context = _app.NewContext())
            {
                records = context.Tbl_MenholDayView.Where(m => m.IDMenholManage == manhole.IDMenholManage).OrderBy(m => m.IDMenholDayView).ToList();
            }
            var kept = records[0];
            // Confirms the two tables really did hand out the same id, without which the draft
            // check after the send would prove nothing.
            Assert.Equal(draft.TBazoeeID, kept.IDMenholDayView);
            // The posted Shamsi date is expected to be stored as the matching Gregorian DateTime,
            // and the lateral, water and depth values are stored as posted.
            Assert.Equal((writer.Id, writer.Job, 30, 70, 60, 50, ConvertDateTime.ConvertShamsiToMiladi(Year + "/04/10"), Year, (byte)1),
                (kept.UserID, kept.JobID, kept.GheraatManholDay, kept.Latral, kept.Ab_Manhol, kept.Omgh_Ab, kept.CreateDate, kept.YearZeraee, kept.DraftType));
            Assert.Contains(manhole.NameManhol, await writer.Browser.Page("/AdminArea/MenholDayView"));

            var deleted = await writer.Browser.PostForm("/AdminArea/MenholDayView/DeleteMenhol", new Dictionary<string, string> { ["IDMenholDayView"] = records[1].IDMenholDayView.ToString() }, "/AdminArea/MenholDayView/Delete?IDMenholDayView=" + records[1].IDMenholDayView);
            Assert.Equal(HttpStatusCode.Redirect, deleted.StatusCode);
            string sendPage = await writer.Browser.Page("/AdminArea/MenholDayView/MenholSend?IDMenholDayView=" + kept.IDMenholDayView + "&mainUserId=" + writer.Id);
            var send = new Dictionary<string, string>
            {
                ["getIDMenholDayView"] = kept.IDMenholDayView.ToString(),
                ["getSelectedUserToSent"] = Picked(Node(sendPage, first), Node(sendPage, second)),
                ["gettxtdescription"] = "send-" + _run
            };
            Assert.Equal("ok", (await Post(writer, "/AdminArea/MenholDayView/SendMenhol", send)).GetProperty("status").GetString());
            using (var context = _app.NewContext())
            {
                Assert.False(context.Tbl_MenholDayView.Any(m => m.IDMenholDayView == records[1].IDMenholDayView));
                Assert.Equal(2, context.Tbl_MenholDayView.Single(m => m.IDMenholDayView == kept.IDMenholDayView).DraftType);
                // Sending the reading must leave the land preparation draft with the same id as a
                // draft (DraftType 1).
                Assert.Equal(1, context.Tbl_TBazooee.Single(t => t.TBazoeeID == draft.TBazoeeID).DraftType);
                Assert.Equal(new[] { first.Id, second.Id }.OrderBy(u => u), context.Tbl_MenholDayViewSend.Where(s => s.IDMenholDayView == kept.IDMenholDayView).Select(s => s.userId_reciver).ToList().OrderBy(u => u));
            }
            // The writer's print of month 04 must show the manhole name next to the embedded
            // signature.
            Assert.Contains(manhole.NameManhol, await Print(writer, "/AdminArea/MenholDayView/ReadMenhol?IDMenholDayView=" + kept.IDMenholDayView + "&Year=" + Year + "&Month=04"));
        }

        [Fact]
        public async Task ManholeReadingSentToTwoIsReferredApprovedForwardedAndPrintedAlongItsPath()
        {
            await ReferredApprovedAndPrinted(MenholKind, "mhc", (writer, to) => SentMenhol(writer, "01", DateTime.Now, to));
        }

        [Fact]
        public async Task LandPreparationTotalsAddTodaysNetWorkToTheMonthsAndLeaveTheRestOfTheFarm()
        {
            var writer = await NewClerk("tzt");
            int dastgah = Dastgah();
            var farm = Farm("TT" + _run, 10, writer.Id);
            using (var context = _app.NewContext())
            {
                // Four draft rows. Only the first two share operation 5 and month 05 with the
                // request; the row of month 06 and the row of operation 6 must not count.
                foreach (var (operation, month, work) in new[] { (5, "05", 2f), (5, "05", 1.5f), (5, "06", 4f), (6, "05", 4f) })
                {
                    context.Tbl_TBazooee.Add(new TBazooee { IDCodeDastgah = dastgah, IDMazraee = farm.IDMazareeKshtShodeh, OperitionID = operation, MonthBazoee = month, YearBazoee = Year, KarkardEmroz = work, UserID = writer.Id, JobID = writer.Job, DraftType = 1 });
                }
                context.SaveChanges();
            }
            var totals = new Dictionary<string, string>
            {
                ["id"] = farm.IDMazareeKshtShodeh.ToString(), ["idgetidOpration"] = "5", ["getYear"] = Year, ["getManth"] = "05", ["getKarkardEmroz"] = "3", ["getjarimeh"] = "0.5", ["getHektar"] = "0"
            };
            var result = await Post(writer, "/AdminArea/TBazoee/getMazaree", totals);
            var info = result.GetProperty("recieverMazaree")[0];
            // Month 05: 2 + 1.5 stored, plus today's 3 less the 0.5 penalty, gives 6.0 done, and
            // 10 − 6.0 leaves 4.0 of the farm.
            Assert.Equal(("success", 6.0, 4.0), (result.GetProperty("status").GetString(), result.GetProperty("hektarcomplete").GetDouble(), result.GetProperty("hektarbaghimandegan").GetDouble()));
            // The farm details come back as numbered cname fields: its hectares, then the variety,
            // Sen, block, office and system values stored by Farm.
            Assert.Equal((10.0, "CP" + _run, "R" + _run, "B" + _run, "اداره 5", "S" + _run),
                (info.GetProperty("cname").GetDouble(), info.GetProperty("cname1").GetString(), info.GetProperty("cname2").GetString(), info.GetProperty("cname3").GetString(), info.GetProperty("cname4").GetString(), info.GetProperty("cname5").GetString()));
            // Month 07 has no stored rows, so only today's net 2.5 counts, leaving 7.5 of the 10
            // hectares.
            totals["getManth"] = "07";
            result = await Post(writer, "/AdminArea/TBazoee/getMazaree", totals);
            Assert.Equal((2.5, 7.5), (result.GetProperty("hektarcomplete").GetDouble(), result.GetProperty("hektarbaghimandegan").GetDouble()));
        }

        [Fact]
        public async Task PestControlTotalsAddTodaysNetHectaresToTheMonthsAndAPesticidesDoseIsItsAmountPerHectare()
        {
            var writer = await NewClerk("aft");
            int dastgah = Dastgah();
            var farm = Farm("AT" + _run, 10, writer.Id);
            int samId;
            using (var context = _app.NewContext())
            {
                // Same mix as the land preparation totals: two rows of operation 27 in month 05,
                // and one each differing in month or operation.
                foreach (var (operation, month, hektar) in new[] { (27, "05", 2f), (27, "05", 1.5f), (27, "06", 4f), (28, "05", 4f) })
                {
                    context.Tbl_Afat.Add(new Afat { IDCodeDastgah = dastgah, IDMazraee = farm.IDMazareeKshtShodeh, OperitionID = operation, Month = month, Year = Year, HektarAnjamEmroz = hektar, UserID = writer.Id, JobID = writer.Job, DraftType = 1 });
                }
                var sam = new Sam { SamName = "S" + _run, NoeeSam = "herbicide", NoeeMohasbeh = "l/ha" };
                context.Tbl_Sam.Add(sam);
                context.SaveChanges();
                samId = sam.SamID;
            }
            var totals = new Dictionary<string, string>
            {
                ["id"] = farm.IDMazareeKshtShodeh.ToString(), ["idgetidOpration"] = "27", ["getYear"] = Year, ["getManth"] = "05", ["getHektarAnjamEmroz"] = "3", ["getjarimeh"] = "0.5", ["getHektar"] = "0"
            };
            var result = await Post(writer, "/AdminArea/Afat/getMazaree", totals);
            // 2 + 1.5 + (3 − 0.5) = 6.0 hectares for month 05; the farm's block name comes back as
            // cname3.
            Assert.Equal(("success", 6.0, "B" + _run), (result.GetProperty("status").GetString(), result.GetProperty("getHektar").GetDouble(), result.GetProperty("partlist")[0].GetProperty("cname3").GetString()));
            totals["getManth"] = "07";
            // With no rows for month 07 the total is only today's net 2.5.
            Assert.Equal(2.5, (await Post(writer, "/AdminArea/Afat/getMazaree", totals)).GetProperty("getHektar").GetDouble());

            // Dose is amount over area: 3 / 4 = 0.75. The pesticide's kind and unit are returned
            // alongside it.
            var dose = await Json(await writer.Browser.Client.GetAsync("/AdminArea/Afat/getmohasbeh?id=" + samId + "&getMeghdarSam=3&getMasahatSampashi=4"));
            var sam0 = dose.GetProperty("partlist")[0];
            Assert.Equal((0.75, "herbicide", "l/ha"), (dose.GetProperty("val4").GetDouble(), sam0.GetProperty("cname").GetString(), sam0.GetProperty("cname1").GetString()));
        }

        [Fact]
        public async Task ManholeReadingGivesTheLateralTheWaterInTheManholeAndItsDepth()
        {
            var writer = await NewClerk("mht");
            var manhole = Manhole("MT" + _run, writer.Id);
            // For a reading of 30 the answer carries the manhole id and three derived values,
            // expected to be 70, 60 and 50.
            var result = await Post(writer, "/AdminArea/MenholDayView/getMenhol", new Dictionary<string, string> { ["id"] = manhole.IDMenholManage.ToString(), ["getGheraatManholDay"] = "30" });
            var info = result.GetProperty("query")[0];
            Assert.Equal((manhole.IDMenholManage, 70, 60, 50), (result.GetProperty("sumIDMenholManage").GetInt32(), result.GetProperty("sumManhol").GetInt32(), result.GetProperty("sumAb_Manhol").GetInt32(), result.GetProperty("sumOmgh_Ab").GetInt32()));
            // The manhole's stored levels 100, 20, 95 and 90 and its office are echoed back under
            // numbered cname fields.
            Assert.Equal((100, 20, 95, 90, manhole.Office),
                (info.GetProperty("cname").GetInt32(), info.GetProperty("cname1").GetInt32(), info.GetProperty("cname2").GetInt32(), info.GetProperty("cname3").GetInt32(), info.GetProperty("cname4").GetString()));
        }

        [Fact]
        public async Task LandPreparationCartableIsSearchedByFarmAndByDate()
        {
            // Land preparation's cartable uses search type 2 for the farm and 4 for the date.
            await SearchedByPlaceAndByDate(TBazooeeKind, "tzq", 2, 4, (writer, month, sent, to) => SentTBazooee(writer, month, sent, to));
        }

        [Fact]
        public async Task PestControlCartableIsSearchedByFarmAndByDate()
        {
            // Pest control uses the same search types as land preparation.
            await SearchedByPlaceAndByDate(AfatKind, "afq", 2, 4, (writer, month, sent, to) => SentAfat(writer, month, sent, to));
        }

        [Fact]
        public async Task PestControlCartablesFirstPageOfElevenRecordsShowsTheNewest()
        {
            var writer = await NewClerk("afpw");
            var reader = await NewClerk("afpr");
            // Eleven records are sent in month order, so marks[10] is the newest and marks[0] the
            // oldest.
            var marks = Enumerable.Range(1, 11).Select(month => SentAfat(writer, month.ToString("00"), DateTime.Now, reader).Mark).ToList();
            string firstPage = await reader.Browser.Page("/AdminArea/" + AfatKind.List + "?page=1");
            // The first page must show the newest record but not the oldest, so it holds fewer
            // than eleven records, newest first.
            Assert.Contains(marks[10], firstPage);
            Assert.DoesNotContain(marks[0], firstPage);
        }

        [Fact]
        public async Task ManholeCartableIsSearchedByManholeAndByDate()
        {
            // The manhole cartable uses search type 1 for the manhole and 3 for the date.
            await SearchedByPlaceAndByDate(MenholKind, "mhq", 1, 3, (writer, month, sent, to) => SentMenhol(writer, month, sent, to));
        }
    }
}
