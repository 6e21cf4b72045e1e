/*
 * Lists, refers, approves and prints daily "menhol" view records for the signed-in user in the
 * admin area. Index queries the records by search text and Shamsi date range, filters them by the
 * cached year and pages them ten at a time. ReferMenhol serves a popup with a job-chart tree built
 * by TreeViewCreator, and the nodes picked there are posted to ReferallMenhol to create referral
 * rows. TaeedMenhol and ReadMenhol set flags on the user's send row. Work is split between the
 * unit of work `_context`, used for job lookups and creating referrals, and the EF context `_db`,
 * used for direct status updates.
 */
using AutomationWeb.DataModelLayer;
using System;
using System.Collections.Generic;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using System.Linq;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using AutomationWeb.CommonLayer.PublicClass;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Hosting;
using System.IO;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Report.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// Routes this controller under the AdminArea area, so its URLs and views resolve inside that
    /// area.
    /// </summary>
    [Area("AdminArea")]

    public class MenholDayViewListController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        /// <summary>
        /// Used directly to read and update the send, referral and view tables, each change
        /// committed with its own SaveChanges call.
        /// </summary>
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Cached year read once per controller instance; an empty value turns off the year filter
        /// in Index.
        /// </summary>
        private string _year;
        public MenholDayViewListController(IConfiguration configuration, IUnitOfWork context,
            ILetterRepository iletter, IMapper mapper, IMemoryCache mc, UserManager<ApplicationUsers> usermanager,
            IWebHostEnvironment hosting, ApplicationDbContex db)
        {

            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // When the cache has no "year" entry the out parameter is left null, so it is replaced
            // with an empty string before any comparison.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The Stimulsoft license is loaded only when the key file exists under the content
            // root; otherwise construction continues without loading any license.
            string keypath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(keypath))
                Stimulsoft.Base.StiLicense.LoadFromFile(keypath);
        }
        /// <summary>
        /// Builds a flat node list where each node names its parent, with "#" marking the root. It
        /// stores the list as JSON in ViewBag.JobJson and the active job chart IDs in
        /// ViewBag.ReservedJobList, so it must run before any view that reads them is returned.
        /// </summary>
        public void TreeViewCreator()
        {
            //ایجاد درخت
            List<TreeViewModel> treeNodes = new List<TreeViewModel>();
            treeNodes.Add(new TreeViewModel
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#",
            });
            // This list can hold the same job chart ID more than once, for example once per user
            // holding that job, which is why ids are made unique below.
            List<JobsChartWithUserInfoViewModel> jobsWithUsers = _iletter.JobsChartWithUserInfo();
            for (int i = 0; i < jobsWithUsers.Count; i++)
            {
                int newid = jobsWithUsers[i].JobsChartID;
                // A clashing id is raised by 200 until it is free. If job 5 appears three times,
                // the nodes get ids 5, 205 and 405, and a job with id 1 becomes 201 because the
                // root already uses "1". Parents still point at JobsChartLevel, so children attach
                // to the unshifted id.
                while (treeNodes.Where(r => r.id == newid.ToString()).Count() > 0)
                {
                    newid += 200;
                }
                treeNodes.Add(new TreeViewModel
                {
                    id = newid.ToString(),
                    parent = jobsWithUsers[i].JobsChartLevel.ToString(),
                    text = jobsWithUsers[i].JobsChartName + "(" + jobsWithUsers[i].FirstName + " " + jobsWithUsers[i].Family + ")",
                });
            }
            //ایجاد درخت
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true, null, "").Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }

        /// <summary>
        /// msg and msgError carry messages passed back through a redirect; page is 1-based.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1, string msg = null,string msgError=null)
        {
            if (msg != null)
            {
                ViewBag.Message = msg;
            }
            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }
            // The search values are echoed before the defaults below replace blanks, so the form
            // shows exactly what the user typed.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // Blank bounds become very wide Shamsi dates, so an empty range covers every record
            // before conversion to Gregorian.
            if (fromdate == "" || fromdate == null) fromdate = "1300/01/01";
            if (todate == "" || todate == null) todate = "1500/01/01";
            List<MenholDayViewModel> menholList = new List<MenholDayViewModel>();
            menholList = _iletter.Vw_Menhol(_usermanager.GetUserId(User),
                        ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                        ConvertDateTime.ConvertShamsiToMiladi(todate),
                        searchTypeselected, inputsearch);
            ViewBag.year = _year;
            // The year filter runs in memory on the already-fetched list and keeps rows whose
            // YearZeraee equals the cached year.
            if (!string.IsNullOrEmpty(_year))
            {
                menholList = menholList.Where(r => IsSelectedYear(r)).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "")
                .Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Single() throws unless the current user has exactly one job assignment with
            // StstusEntesabJob true.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true, null, "")
                       .Select(s => s.jobsChartID).Single();

            List<SelectListItem> pages = new List<SelectListItem>();
            // The page count is the ceiling of count/10. 23 rows give 2 + 1 = 3 pages, 20 rows
            // give 2, and 0 rows give no pages. The requested page is marked selected.
            for (int i = 1; i <= ((menholList.Count() / 10) + ((menholList.Count() % 10) == 0 ? 0 : 1)); i++)
                pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), (i == page)));
            // Rows are sorted newest ID first before paging. Page 3 skips 20 rows and takes up to
            // 10, and a page past the end yields an empty list.
            menholList = menholList.OrderByDescending(l => l.IDMenholDayView).Skip((10 * (page-1)))
                                .Take(10).ToList();
            ViewBag.Pages = pages;
            // Number shown on the first row of the page, for example 21 on page 3.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(menholList.OrderByDescending(l => l.IDMenholDayView));
        }

        /// <summary>
        /// Returns the referral popup with the tree and the record context; an ID of 0 redirects to
        /// the error page instead.
        /// </summary>
        [HttpGet]
        public IActionResult ReferMenhol(int IDMenholDayView, string mainUserId,int jobid_recive,string jobid_sender)
        {
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "")
                .Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true, null, "")
                       .Select(s => s.jobsChartID).Single();
            ViewBag.IDMenholDayView = IDMenholDayView;
            ViewBag.mainUserId = mainUserId;
            ViewBag.jobid_recive = jobid_recive;
            return PartialView("_ReferMenhol");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallMenhol(int IDMenholDayView, string SelectedUserToRefer, int jobid_recive,string mainUserId,string Description, string getjobsChartID)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; malformed JSON throws here
                // and ends in the "error" result.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedUsers.Count == 0)
                {
                    return Json(new
                    {
                        state = "nouserselected",
                    });
                }
                // The first pass only checks. If the current user has already referred this record
                // to any selected receiver, the request stops with "repeat" before anything is
                // written.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    // Maps a tree node id back to the user at that node, using a fresh job chart
                    // list.
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    if (_context.MenholDayViewReferalUW.Get(Rl => Rl.IDMenholDayView == IDMenholDayView
                    && Rl.RecieveReferUserID == recivedUserID
                && Rl.ReferUserID == _usermanager.GetUserId(User)
                    , null, "").Count() > 0)
                    {
                        return Json(new
                        {
                            state = "repeat",
                        });
                    }
                }
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    // The second pass checks again before each insert. If two selected nodes map
                    // to the same user, the second one finds the referral just saved for the first
                    // and returns "repeat", while the first insert stays committed.
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    //check dublicate insert
                    if (_context.MenholDayViewReferalUW.Get(Rl => Rl.IDMenholDayView == IDMenholDayView
                    && Rl.RecieveReferUserID == recivedUserID
                && Rl.ReferUserID == _usermanager.GetUserId(User)
                    , null, "").Count() == 0)
                    {
                        // The sender's job chart ID is stored on the referral as a string and
                        // decides the SendModiriat update below; Single() needs exactly one active
                        // assignment.
                        var jobidsender = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true, null, "")
                       .Select(s => s.jobsChartID).Single();
                        MenholDayViewReferal reference = new MenholDayViewReferal()
                        {
                            IDMenholDayView = IDMenholDayView,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = jobidsender.ToString(),
                            ReferDate = DateTime.Now,
                            Description = Description
                        };
                        //Update send status
                        var MenholDayViewread = _db.Tbl_MenholDayViewSend
                                    .Where(l => l.IDMenholDayView == IDMenholDayView && l.userId_reciver == _usermanager.GetUserId(User));
                        // SingleOrDefault throws when several send rows match this record and
                        // receiver, which leads to "error". The Count check keeps a null row from
                        // being updated.
                        var MenholDayViewreadsingle = MenholDayViewread.SingleOrDefault();
                        if (MenholDayViewread.Count() > 0)
                        {
                            MenholDayViewreadsingle.statusErsal = true;
                            _db.Tbl_MenholDayViewSend.Attach(MenholDayViewreadsingle);
                            _db.Entry(MenholDayViewreadsingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            // Each SaveChanges commits on its own, so updates saved here stay in
                            // place even if a later step throws.
                            _db.SaveChanges();
                        }
                        //if sender is modiriat set send level to 1
                        if (jobidsender == 8)
                        {
                            var menholDayViews = _db.Tbl_MenholDayView
                                .Where(l => l.IDMenholDayView == IDMenholDayView);
                            var menholDayViewSingle = menholDayViews.FirstOrDefault();
                            if (menholDayViews.Count() > 0)
                            {
                                menholDayViewSingle.SendModiriat = 1;
                                _db.Tbl_MenholDayView.Attach(menholDayViewSingle);
                                _db.Entry(menholDayViewSingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        //if sender is modiriatzirbanak set send level to 1
                        if (jobidsender == 10)
                        {
                            var menholDayViews = _db.Tbl_MenholDayView
                                .Where(l => l.IDMenholDayView == IDMenholDayView);
                            var menholDayViewSingle = menholDayViews.FirstOrDefault();
                            if (menholDayViews.Count() > 0)
                            {
                                menholDayViewSingle.SendModiriat = 1;
                                _db.Tbl_MenholDayView.Attach(menholDayViewSingle);
                                _db.Entry(menholDayViewSingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        //if sender is warehowse modir set send level to 1
                        if (jobidsender == 11)
                        {
                            var menholDayViews = _db.Tbl_MenholDayView
                                .Where(l => l.IDMenholDayView == IDMenholDayView);
                            var menholDayViewSingle = menholDayViews.FirstOrDefault();
                            if (menholDayViews.Count() > 0)
                            {
                                menholDayViewSingle.SendModiriat = 1;
                                _db.Tbl_MenholDayView.Attach(menholDayViewSingle);
                                _db.Entry(menholDayViewSingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        // The referral row is added and saved through the unit of work, one save
                        // per receiver.
                        _context.MenholDayViewReferalUW.Create(reference);
                        _context.save();
                    }
                    else
                    {
                        return Json(new
                        {
                            state = "repeat",
                        });
                    }
                }
                return Json(new
                {
                    state = "ok",
                });
            }
            catch
            {
                return Json(new
                {
                    state = "error",
                });
            }

        }


        /// <summary>
        /// Marks approval by the current user. It sets statusTaeed on their send row, stamps them
        /// as UserSenderSignaturID on a referral they sent for this record, then redirects to
        /// Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedMenhol(int IDMenholDayView, string mainUserId,string loginjobId)
        {
            
            var MenholDayViewRef = _db.Tbl_MenholDayViewReferal
                               .Where(l => l.IDMenholDayView == IDMenholDayView && l.ReferUserID == _usermanager.GetUserId(User));
            // A user may have sent several referrals for one record, one per receiver, but only
            // the first one returned is stamped.
            var MenholDayViewRefsingle = MenholDayViewRef.FirstOrDefault();

            //Update status taeed
            var MenholDayViewSend = _db.Tbl_MenholDayViewSend
                               .Where(l => l.IDMenholDayView == IDMenholDayView && l.userId_reciver == _usermanager.GetUserId(User));
            // SingleOrDefault throws when the user has more than one send row for the record; the
            // Count check below keeps a null row from being updated.
            var MenholDayViewsendsingle = MenholDayViewSend.SingleOrDefault();
            if (MenholDayViewSend.Count() > 0)
            {
                MenholDayViewsendsingle.statusTaeed = true;
                _db.Tbl_MenholDayViewSend.Attach(MenholDayViewsendsingle);
                _db.Entry(MenholDayViewsendsingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }

            if (MenholDayViewRef.Count() > 0)
            {
                MenholDayViewRefsingle.UserSenderSignaturID = _usermanager.GetUserId(User);
                _db.Tbl_MenholDayViewReferal.Attach(MenholDayViewRefsingle);
                _db.Entry(MenholDayViewRefsingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Marks the current user's send row as read, then renders the Stimulsoft report for the
        /// record as HTML. Year and Month are passed straight into report variables.
        /// </summary>
        public IActionResult ReadMenhol(int IDMenholDayView,string Year="",string Month="")
        {
            // An ID of 0 redirects to the error view before any row is changed.
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            Stimulsoft.Report.StiReport report = new Stimulsoft.Report.StiReport();
            // The user ID resolved here feeds the TaheeReport variable through GetuserIdInfo.
            string CheckerUserID = _iletter.GetuserId(_usermanager.GetUserId(User));
            var menholReport = _iletter.Vw_ReportMenholViewModel(IDMenholDayView);
            //update read report status
            var MenholDayViewread = _db.Tbl_MenholDayViewSend
                                .Where(l => l.IDMenholDayView == IDMenholDayView && l.userId_reciver == _usermanager.GetUserId(User));
            var MenholDayViewreadsingle = MenholDayViewread.SingleOrDefault();
            // ReadType is set only when a send row exists for this user, so opening the report
            // without one changes nothing.
            if (MenholDayViewread.Count() > 0)
            {
                MenholDayViewreadsingle.ReadType = true;
                _db.Tbl_MenholDayViewSend.Attach(MenholDayViewreadsingle);
                _db.Entry(MenholDayViewreadsingle).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            report["year"] = Year;
            report["month"] = Month;
            // The report date is today's date converted to Shamsi in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(CheckerUserID);
            Stimulsoft.Report.Components.StiImage img = new Stimulsoft.Report.Components.StiImage();
            // The signature file name comes from the report view model. The relative path resolves
            // against the process working directory, and Image.FromFile throws if the file is
            // missing.
            img.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + menholReport.SignatureCreator);
            report["signatureCreator"] = img.Image;
            // The fonts are registered before the template loads so the report can render its text
            // with them.
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // After the .mrt template loads, the connection string of its
            // "ReportMenholDayViewRozaneh" database is replaced with the one from configuration.
            // The report therefore queries the database the application is configured for.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportMenholDayViewRozaneh.mrt"));
            var connection = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ReportMenholDayViewRozaneh"]).ConnectionString = connection;
            return StiNetCoreReportResponse.ResponseAsHtml(report); //ResponseAsPdf, ResponseAsExcel2007, ResponseAsWord2007, etc
        }
        /// <summary>
        /// Exact string comparison with the cached year, used as the Index filter predicate.
        /// </summary>
        private bool IsSelectedYear(MenholDayViewModel r)
        {
            return r.YearZeraee == _year;
        }
    }
}
