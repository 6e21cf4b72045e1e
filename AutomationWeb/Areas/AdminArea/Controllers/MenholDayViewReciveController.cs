/*
 * Admin-area MVC controller for MenholDayView records received by the signed-in user. It lists
 * them with paging, forwards one to users picked from a job-chart tree, confirms (signs) it, and
 * renders it as a Stimulsoft HTML report. Index and the GET ReciveMenhol action both load job ids,
 * the tree JSON and the caller's active job id into ViewBag before rendering. Rows in
 * Tbl_MenholDayViewReferal are the shared state: forwarding flags the caller's incoming row and
 * adds new rows, confirming stamps job and signature ids, and reading sets the read type.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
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
    public class MenholDayViewReciveController : Controller
    {
        #region constructor
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Taken from the memory cache entry "year" at construction; an empty string means Index
        /// applies no year filter.
        /// </summary>
        private string _year;
        public MenholDayViewReciveController(IConfiguration configuration, IMemoryCache mc, IUnitOfWork context, ApplicationDbContex db, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;


            // TryGetValue sets _year to null when the key is missing, so it is reset to an empty
            // string here.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The report license is loaded only when the file exists; a missing file is skipped
            // without error.
            string pathLicense = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(pathLicense))
            {
                StiLicense.LoadFromFile(pathLicense);
            }

        }
        #endregion
        #region treeview
        /// <summary>
        /// Builds the job-chart tree for the forwarding dialog. The root node "1" has parent "#",
        /// and each job-chart row becomes a node under its JobsChartLevel, labelled with the job
        /// name and the holder's name.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeview = new List<TreeViewModel>
            {
                new TreeViewModel
                {
                    id="1",
                    text="مدیرعامل",
                    parent="#",
                }
            };
            var listJobChart = _iletter.JobsChartWithUserInfo();
            foreach (var item in listJobChart)
            {
                var id = item.JobsChartID;

                // Node ids must be unique, so a clashing id is raised by 200 until it is free. For
                // example, JobsChartID 1 clashes with the root and becomes 201, and a second row
                // with JobsChartID 5 becomes 205.
                do
                {
                    id = id + (treeview.Where(r => r.id == id.ToString()).Count() > 0 ? 200 : 0);
                } while (treeview.Where(r => r.id == id.ToString()).Count() > 0);
                treeview.Add(new TreeViewModel
                {
                    id = id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")",
                });
            }
            // Ids of jobs that currently have an active assignment (StstusEntesabJob true),
            // serialized for the view.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeview);

        }
        #endregion
        /// <summary>
        /// Lists received records for the current user. The search type, text and dates are echoed
        /// back to the view, and msg and msgError carry status text from redirects.
        /// </summary>
        public IActionResult Index(
           byte searchTypeselected = 0,
       string inputsearch = "",
       string fromdate = "",
       string todate = "",
         int page = 1
           , string msg = null, string msgError = null)
        {
            if (msg != null)
                ViewBag.Message = msg;

            if (msgError != null)
                ViewBag.MessageError = msgError;
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // Empty dates become far Shamsi bounds (1300/01/01 and 1500/01/01), so an omitted end
            // leaves that side of the range open.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            // The Shamsi dates are converted to Gregorian before the query runs for the current
            // user's id.
            var data = _iletter.Vw_MenholRecive(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            // The year filter runs in memory on the list already fetched, not in the query.
            if (!string.IsNullOrEmpty(_year))
            {
                data = data.Where(r => r.YearZeraee == _year).ToList();

            }
            // All job-chart ids, serialized for the tree script in the view.
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            //*******TreeView Init*************
            TreeViewCreator();
            //*******TreeView Init*************
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            var pageItems = new List<SelectListItem>();
            // The page count is the ceiling of rows divided by 10. For example, 23 rows give 2 + 1
            // = 3 pages, and 0 rows give no pages and an empty dropdown.
            int count = (data.Count() / 10) + ((data.Count() % 10 == 0) ? 0 : 1);
            var rangeOfPageCount = Enumerable.Range(start: 1, count: count);
            foreach (int pageNumber in rangeOfPageCount)
            {
                pageItems.Add(new SelectListItem { Text = string.Format("صفحه {0}", pageNumber), Value = pageNumber.ToString(), Selected = (pageNumber == page) });
            }
            // Paging needs the full count above, so it runs after the page list is built. A page
            // past the end yields an empty list.
            data = data.OrderByDescending(l => l.IDMenholDayView).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pageItems;
            // Row number of the first item shown. For example, page 3 starts at 21.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(data.OrderByDescending(l => l.IDMenholDayView));
        }
        ///**********Page For Recive Uri*******///
        [HttpGet]
        public IActionResult ReciveMenhol(int IDMenholDayView, string mainUserId)
        {
            // An id of 0 means the id was missing from the query string, so the user is sent to
            // the error page.
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            //*******TreeView Init*************
            TreeViewCreator();
            //*******TreeView Init*************
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            // The record id and main user id go to the partial view so its form can post them
            // back.
            ViewBag.IDMenholDayView = IDMenholDayView;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReciveMenhol");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]

        public IActionResult ReciveMenhol(int IDMenholDayView, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {
            // Any exception in the body, such as unparseable or null SelectedUserToRefer JSON, is
            // turned into an "error" JSON result.
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes. Each node id is mapped to a
                // user id by SendTreeUsers.UserOfNode.
                List<TreeViewModel> selectedUser = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                // An empty selection returns a warning before any database change.
                if (selectedUser.Count == 0)
                {
                    return Json(new JsonResultWarning<string>("nouserselected"));

                }
                // The first pass checks every recipient for a referral this user has already sent
                // for the record. A duplicate aborts before any row is written.
                for (int i = 0; i < selectedUser.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUser[i].id);
                    if (_context.MenholDayViewReferalUW.Get(Rl => Rl.IDMenholDayView == IDMenholDayView && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new JsonResultContent<string>("repeat"));
                    }
                }
                // The second pass writes the referrals, re-reading the job chart for each selected
                // node.
                for (int i = 0; i < selectedUser.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUser[i].id);
                    var existingReferals = _context.MenholDayViewReferalUW.Get(Rl => Rl.IDMenholDayView == IDMenholDayView && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    // GetuserId gives the id stored as RecieveReferUserID, which is used to find
                    // the caller's own incoming referral.
                    var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    var recivedReferals = _db.Tbl_MenholDayViewReferal.Where(l => l.RecieveReferUserID == GetUserID && l.IDMenholDayView == IDMenholDayView);
                    var recivedReferal = recivedReferals.FirstOrDefault();
                    // Only the first incoming row is flagged statusErja (forwarded). It is saved
                    // again for each recipient in the loop.
                    if (recivedReferals.Count() > 0)
                    {
                        recivedReferal.statusErja = true;
                        _db.Tbl_MenholDayViewReferal.Attach(recivedReferal);
                        _db.Entry(recivedReferal).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                    // A new row is created only if this sender has none yet for this recipient and
                    // record; otherwise the call ends with "repeat".
                    if (existingReferals.Count() == 0)
                    {
                        MenholDayViewReferal dayViewReferal = new MenholDayViewReferal
                        {
                            IDMenholDayView = IDMenholDayView,
                            ReadTypeRecive = 0,

                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description,
                        };
                        // Each referral is saved at once, so rows written before a later "repeat"
                        // or exception are kept.
                        _context.MenholDayViewReferalUW.Create(dayViewReferal);
                        _context.save();
                    }
                    else
                    {
                        return Json(new JsonResultContent<string>("repeat"));
                    }
                }

                return Json(new JsonResultContent<string>("ok"));

            }
            catch
            {
                return Json(new JsonResultContent<string>("error"));
            }
        }
        /// <summary>
        /// Confirms the record for the caller. It signs the caller's incoming referral and the
        /// referral the caller sent, then returns to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedMenhol(int IDMenholDayView, string mainUserId, string loginjobId)
        {
            string getUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;

            // Single throws unless the user has exactly one active job assignment. This action
            // does not catch that exception.
            int userjobsid = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // Only the first incoming row is updated; it gets the caller's job id, signature user
            // id and statusTaeedRecive.
            var recivedReferals = _db.Tbl_MenholDayViewReferal.Where(l => l.IDMenholDayView == IDMenholDayView && l.RecieveReferUserID == getUserID);
            var recivedReferal = recivedReferals.FirstOrDefault();
            if (recivedReferals.Count() > 0)
            {
                recivedReferal.ReciveJobID = userjobsid.ToString();
                recivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                recivedReferal.statusTaeedRecive = true;
                _db.Tbl_MenholDayViewReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            // The first row the caller sent gets the sender job id and signature and is also
            // marked statusTaeedRecive.
            var sentReferals = _db.Tbl_MenholDayViewReferal.Where(l => l.IDMenholDayView == IDMenholDayView && l.ReferUserID == getUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = userjobsid.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_MenholDayViewReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            return RedirectToAction("Index");

        }

        #region ReadMenhol
        /// <summary>
        /// Renders the record as a report and, as a side effect, marks the caller's incoming
        /// referral as read. Year and Month are passed into the report unchanged.
        /// </summary>
        public IActionResult ReadMenhol(int IDMenholDayView, string Year = "", string Month = "")
        {
            // An id of 0 means the id is missing, so the user is redirected to the ErrorView page.
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();
            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var menholReport = _iletter.Vw_ReportMenholViewModel(IDMenholDayView);
            var recivedReferals = _db.Tbl_MenholDayViewReferal.Where(l => l.RecieveReferUserID == GetUserID && l.IDMenholDayView == IDMenholDayView);
            var recivedReferal = recivedReferals.FirstOrDefault();
            // Opening the report counts as reading: ReadTypeRecive becomes 1 on the first incoming
            // row.
            if (recivedReferals.Count() > 0)
            {
                recivedReferal.ReadTypeRecive = 1;
                _db.Tbl_MenholDayViewReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            report["year"] = Year;
            report["month"] = Month;
            // The report date is today's date converted to Shamsi in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);

            var signatureCreator = new StiImage();
            // The creator's signature image is read from the upload folder using the file name on
            // the report row; a missing file makes FromFile throw.
            signatureCreator.Image = System.Drawing.Image.FromFile(("wwwroot/Upload/SignatureImage/" + menholReport.SignatureCreator));
            report["signatureCreator"] = signatureCreator.Image;

            // Fonts are registered before the template is loaded so the rendered report can use
            // the Persian fonts.
            StiFontCollection.AddFontFile(@"wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            // After loading, the template's database entry is pointed at the configured connection
            // string, so the report queries the application's database and not whatever is stored
            // in the .mrt file.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportMenholDayViewRozaneh.mrt"));
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportMenholDayViewRozaneh"]).ConnectionString = connectionString;
            // The report is returned as HTML for the viewer, not as a file download.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion
    }


}
