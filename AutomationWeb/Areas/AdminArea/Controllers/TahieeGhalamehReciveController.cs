/*
 * Serves the admin-area pages where a user sees the items forwarded to them, forwards an item to
 * other staff chosen from a job-chart tree, confirms it, and opens it as a printed report. The
 * constructor reads the working year from the memory cache and loads the report license. Index and
 * the GET ReciveGalameh both call TreeViewCreator to put tree JSON into ViewBag before rendering.
 * The forward, confirm and read actions all update referral rows. Reads and writes go partly
 * through the unit of work in _context and partly straight through the EF context in _db.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

using Newtonsoft.Json;

using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class TahieeGhalamehReciveController : Controller
    {

        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly AutomationWeb.DataModelLayer.Services.ILetterRepository _iletter;
        private readonly Microsoft.AspNetCore.Hosting.IWebHostEnvironment _hosting;
        /// <summary>
        /// EF context used for in-place edits of referral rows (Attach, set state to Modified,
        /// SaveChanges), alongside the unit-of-work repositories in _context.
        /// </summary>
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;


        /// <summary>
        /// Working year taken from the cache entry "year"; an empty string means Index filters by
        /// no year.
        /// </summary>
        string _year;
        public TahieeGhalamehReciveController(
            IConfiguration configuration,
        IMemoryCache mc, IUnitOfWork context,
        ApplicationDbContex db,
         AutomationWeb.DataModelLayer.Services.ILetterRepository iletter,
        IMapper mapper,
        UserManager<ApplicationUsers> usermanager,
        Microsoft.AspNetCore.Hosting.IWebHostEnvironment hosting)
        {

            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // When the cache has no "year" entry, _year is set to empty rather than left null, so
            // the string.IsNullOrEmpty check in Index simply skips the filter.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The report license is loaded only if the file exists; otherwise the constructor goes
            // on without loading one.
            string ReportFilePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(ReportFilePath))
            {
                StiLicense.LoadFromFile(ReportFilePath);
            }
        }

        /// <summary>
        /// Builds the flat node list for the job tree and stores it in ViewBag.JobJson, plus
        /// ViewBag.ReservedJobList with the ids of jobs that have an active assignment
        /// (StstusEntesabJob true).
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeNodes = new();
            // Fixed root node with id "1"; its parent is "#" rather than another node id.
            treeNodes.Add(new TreeViewModel()
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"
            });


            var jobsWithUsers = _iletter.JobsChartWithUserInfo();

            foreach (var item in jobsWithUsers)
            {
                int nodeId = item.JobsChartID;
                // Node ids must be unique, so a clashing JobsChartID is raised by 200 until it is
                // free. For example, job 1 clashes with the root and becomes 201; a second row for
                // job 5 becomes 205, and a third becomes 405.
                while ((treeNodes.Count(r => r.id == nodeId.ToString())) > 0)
                {
                    nodeId += 200;
                }
                // The parent is JobsChartLevel, and the label is the job name with the holder's
                // first name and family name in parentheses.
                treeNodes.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }

            ViewBag.ReservedJobList
                = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());


            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }
        /// <summary>
        /// Lists the current user's received items, filtered by search type, text, date range and
        /// cached year, then paged 10 per page.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1, string msg = null, string msgError = null)
        {
            if (msg != null)
            {
                ViewBag.Message = msg;
            }

            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }
            // The raw filter values go back to the view before the blank dates are replaced below,
            // so the form shows what the user typed.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // Blank dates become a very wide Shamsi range (1300/01/01 to 1500/01/01), so no date
            // filter takes effect; both bounds are converted to Gregorian before the query.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            List<TahieeGhalamehViewModel> ghalamehList = _iletter.MyTaheeGhalamehRecive(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                ghalamehList = ghalamehList.Where(r => r.YearZeraee == _year).ToList();
            }


            ViewBag.JobIdList = JsonConvert.SerializeObject((_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()));

            TreeViewCreator();

            // Single() expects exactly one active job for the current user and throws when there
            // are none or more than one.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            List<SelectListItem> Pages = new();
            // The page count is the ceiling of count/10. For example, 23 items give 2 + 1 = 3 page
            // options, with the requested page marked as selected.
            for (int i = 1; i <= (ghalamehList.Count() / 10) + ((ghalamehList.Count() % 10) == 0 ? 0 : 1); i++)
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }

            // Sorting by GalamehID descending, then skipping 10*(page-1): page 3 of 23 skips 20
            // and keeps 3 rows, and StartIndex becomes 21 for row numbering.
            ghalamehList = ghalamehList.OrderByDescending(l => l.GalamehID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = Pages;
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(ghalamehList.OrderByDescending(l => l.GalamehID));
        }

        /// <summary>
        /// Prepares the forward dialog partial view with the tree, the user's job, the user's own
        /// node and the item and main-user ids; an id of 0 redirects to the error page.
        /// </summary>
        [HttpGet]
        public IActionResult ReciveGalameh(int GalamehID, string mainUserId)
        {
            if (GalamehID == 0)
            {
                return RedirectToAction("Error", "Home");
            }


            ViewBag.JobIdList = JsonConvert.SerializeObject((_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()));

            TreeViewCreator();

            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_iletter.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));

            ViewBag.GalamehID = GalamehID;

            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReciveGalameh");
        }


        /// <summary>
        /// Forwards an item to the selected tree nodes and answers with a JSON status
        /// ("nouserselected", "repeat", "ok" or "error") instead of a view.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveGalameh(int GalamehID, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes. A null or malformed value
                // throws here and is reported as "error" by the catch below.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedUsers.Count == 0)
                {
                    return Json(new { status = "nouserselected" });

                }
                // This first pass checks every recipient for an existing referral from this sender
                // before anything is written, so an earlier forward of the same item to any
                // selected user means nothing is created.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    if (_context.TahieeGhalamehReferalUW.Get(Rl => Rl.GalamehID == GalamehID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new { status = "repeat" });
                    }
                }
                // The second pass writes. If the same recipient appears twice in the selection,
                // the second time finds the row just created and returns "repeat", and the earlier
                // rows stay saved.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);

                    var existingReferals = _context.TahieeGhalamehReferalUW.Get(Rl => Rl.GalamehID == GalamehID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    // The current user's own incoming referral for this item is matched on the id
                    // from _iletter.GetuserId. Only its first row is marked as forwarded
                    // (statusErja), and this is repeated on every loop pass.
                    var recivedReferals = _db.Tbl_TahieeGhalamehReferal.Where(l => l.RecieveReferUserID == GetUserID && l.GalamehID == GalamehID);
                    var recivedReferal = recivedReferals.FirstOrDefault();
                    if (recivedReferals.Count() > 0)
                    {
                        recivedReferal.statusErja = true;
                        _db.Tbl_TahieeGhalamehReferal.Attach(recivedReferal);

                        _db.Entry(recivedReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;

                        _db.SaveChanges();
                    }
                    if (existingReferals.Count() == 0)
                    {
                        // The new referral starts with ReadTypeRecive 0 (unread). It records the
                        // sender, the recipient resolved from the tree node, the sender's job and
                        // the current time.
                        TahieeGhalamehReferal newReferal = new TahieeGhalamehReferal()
                        {

                            GalamehID = GalamehID,
                            ReadTypeRecive = 0,
                            mainUserID = mainUserId,

                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };
                        _context.TahieeGhalamehReferalUW.Create(newReferal);
                        _context.save();
                    }
                    else
                    {
                        return Json(new { status = "repeat" });
                    }

                }
                return Json(new { status = "ok" });
            }
            catch
            {
                return Json(new { status = "error" });
            }



        }
        /// <summary>
        /// Confirms an item for the current user: it stamps the user's first received referral and
        /// first sent referral for this item with the current job id and signer, then returns to
        /// Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedGalameh(int GalamehID, string mainUserId,string loginjobId)
        {

            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = GetUserID;
            // Single() again requires exactly one active job for the user; the job id is stored as
            // a string on the referral rows.
            int currentJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            var recivedReferals = _db.Tbl_TahieeGhalamehReferal.Where(l => l.GalamehID == GalamehID && l.RecieveReferUserID == GetUserID);
            var recivedReferal = recivedReferals.FirstOrDefault();
            if (recivedReferals.Count() > 0)
            {
                recivedReferal.ReciveJobID = currentJobId.ToString();
                recivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                recivedReferal.statusTaeedRecive = true;
                _db.Tbl_TahieeGhalamehReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                
                _db.SaveChanges();
            }
            // Sent referrals are matched on ReferUserID equal to the GetuserId value, while new
            // referrals store _usermanager's id, so this only finds rows where the two ids are
            // equal. Only the first matching row is updated.
            var sentReferals = _db.Tbl_TahieeGhalamehReferal.Where(l => l.GalamehID == GalamehID && l.ReferUserID == GetUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = currentJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_TahieeGhalamehReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
               
                _db.SaveChanges();
            }

            return RedirectToAction("Index");


        }

        /// <summary>
        /// Marks the item as read for the current user, then renders the item's report as HTML,
        /// passing the query-string values through as report variables.
        /// </summary>
        public IActionResult ReadTaheeGhalameh(int GalamehID,
            string FullNamePeymankar = "", string Month = "", string Year = "")
        {
            if (GalamehID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }


            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

            var ghalamehReport = _iletter.Vw_ReportTahieeGhalamehView(GalamehID);
            
            var recivedReferals = _db.Tbl_TahieeGhalamehReferal.Where(l => l.RecieveReferUserID == GetUserID && l.GalamehID == GalamehID);
            var recivedReferal = recivedReferals.FirstOrDefault();
            if (recivedReferals.Count() > 0)
            {
                // ReadTypeRecive changes from 0 (set when forwarded) to 1 once the recipient opens
                // the report; only the first matching row is changed.
                recivedReferal.ReadTypeRecive = 1;
                _db.Tbl_TahieeGhalamehReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;

                _db.SaveChanges();
            }

            StiReport report = new StiReport();
            report["yearTahee"] = Year;
            report["monthTahee"] = Month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now,"yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);
            
            StiImage signatureImage = new StiImage();
            // The creator's signature is loaded from the upload folder by the file name in
            // SignatureCreator; a missing file makes Image.FromFile throw.
            signatureImage.Image = System.Drawing.Image.FromFile(String.Format("wwwroot/Upload/SignatureImage/{0}", ghalamehReport.SignatureCreator));
            report["signatureCreator"] = signatureImage.Image;

            // Fonts are registered before the template is loaded so that the rendered text can use
            // them.
            StiFontCollection.AddFontFile(@$"wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile(@$"wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile(@$"wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportRozanehTaheeGhalameh.mrt"));
            string connectionstring = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The template's "ReportTaheeGhalameh" data source must be an SQL database; its
            // connection string is replaced with the configured one so the report's own queries
            // run against this application's database.
            var sqlDatabase = (StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalameh"];
            sqlDatabase.ConnectionString = connectionstring;


            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
