/*
 * Serves the admin-area pages through which a user sees the Afat records referred to them,
 * forwards them to other users in the job chart, confirms them and opens their printable report.
 * Index and the GET ReciveAfat both call TreeViewCreator and set ViewBag.JobIdList and
 * ViewBag.userJobId, so their views get the same job-chart tree and the user's active job. The
 * POST ReciveAfat writes new AfatReferal rows, and TaeedAfat and ReadReportAfat update existing
 * ones. The filter year comes from the shared memory cache, and each report render loads the
 * Stimulsoft license when its file is present.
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
    public class AfatReciveController : Controller
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work with per-entity repositories, used for queries and for creating referrals;
        /// existing referral rows are updated through _db instead.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Year read from the memory cache once per request; an empty value means Index applies no
        /// year filter.
        /// </summary>
        private string _year;
        public AfatReciveController(IConfiguration configuration, IMemoryCache mc, IUnitOfWork context,
            ApplicationDbContex db, ILetterRepository iletter,
            IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // The cache key "year" is shared with whatever code stores it; when it is absent,
            // _year becomes "" rather than staying null, so the IsNullOrEmpty check in Index is
            // enough.
            if (!mc.TryGetValue<string>("year", out _year))
            {
                _year = "";
            }
            // The license is looked up under the content root, not the working directory, and
            // loading is skipped when the file is absent.
            string pathKey = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license","license.key");
            if (System.IO.File.Exists(pathKey))
            {
                StiLicense.LoadFromFile(pathKey);
            }

        }
        /// <summary>
        /// Fills ViewBag.JobJson with a flat id/text/parent node list rooted at a fixed node "1"
        /// whose parent is "#". It also fills ViewBag.ReservedJobList with the job IDs that have an
        /// active assignment, so it must run before the view that reads them is returned.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeJobList = new List<TreeViewModel>();
            treeJobList.Add(new TreeViewModel()
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"
            });
            List<JobsChartWithUserInfoViewModel> jobsChartList = _iletter.JobsChartWithUserInfo();

            foreach (var item in jobsChartList)
            {
                int jobsChartId = item.JobsChartID;
                // Node ids must be unique, so a clashing JobsChartID is raised in steps of 200
                // until it is free; for example, job 1 clashes with the root and becomes 201.
                // Children still point at the unshifted parent id, because parent is taken from
                // JobsChartLevel.
                while (treeJobList.Where(r => r.id == jobsChartId.ToString()).Count() > 0)
                {
                    jobsChartId += 200;
                }
                treeJobList.Add(new TreeViewModel()
                {
                    id = jobsChartId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }


            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeJobList);
        }
        /// <summary>
        /// Lists the current user's received Afat records, filtered by a Shamsi date range, a
        /// search type and text, and the cached year, ten per page.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "",
            string fromdate = "", string todate = "", int page = 1,
            string msg = null, string msgError = null)
        {
            if (msg != null)
            {
                ViewBag.Message = msg;
            }
            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }

            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // Empty bounds are widened to far-off Shamsi dates, so an omitted end of the range
            // matches everything on that side; the ViewBag still receives the values as typed.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }

            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            List<AfatViewModel> afatlist = _iletter.MyAfatRecive(_usermanager.GetUserId(HttpContext.User),
                ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // The year filter runs in memory, after the repository has returned the
                // date-filtered list.
                afatlist = afatlist.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Single throws unless the user has exactly one active job assignment, so a user with
            // none or several gets an exception here.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID==_usermanager.GetUserId(HttpContext.User)&&u.StstusEntesabJob==true).Select(s => s.jobsChartID).Single();
            var pages = new List<SelectListItem>();

            // Page count is the ceiling of Count/10: 23 items give 2 + 1 = 3 entries, and 0 items
            // give Range(1, 0), an empty list.
            foreach (var i in Enumerable.Range(1, (afatlist.Count / 10) + ((afatlist.Count % 10) == 0 ? 0 : 1)))
            {
                pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            // Page 3 skips 20 rows and takes 10, and StartIndex becomes 21 for row numbering in
            // the view.
            afatlist = afatlist.OrderByDescending(l => l.AfatID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(afatlist.OrderByDescending(l=>l.AfatID));
        }
        /// <summary>
        /// Returns the referral dialog as a partial view, carrying the Afat and its original sender
        /// in the ViewBag for the POST to echo back.
        /// </summary>
        [HttpGet]
        public IActionResult ReciveAfat(int AfatID, string mainUserId)
        {
            if (AfatID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            else
            {
                ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
                TreeViewCreator();
                ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                ViewBag.AfatID = AfatID;
                ViewBag.mainUserId = mainUserId;
                return PartialView("_ReciveAfat");
            }

        }
        /// <summary>
        /// Forwards an Afat to the tree nodes chosen in the dialog and answers with JSON whose
        /// status is "ok", "nouserselected", "repeat" or "error".
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveAfat(int AfatID, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {

            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; null or malformed input
                // throws and ends in the catch with status "error".
                List<TreeViewModel> SelectedUserJobList = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (SelectedUserJobList.Count == 0)
                {
                    return Json(new
                    {
                        status = "nouserselected",
                    });
                }
                // The first pass checks every target before anything is written, so a referral
                // that already exists from this sender to any target stops the whole request.
                foreach (var selectedUser in SelectedUserJobList)
                {
                    // Each node id is resolved to a user through the same job-chart list that
                    // builds the tree, so the shifted ids of TreeViewCreator have to resolve to
                    // the same users here.
                    var checkUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUser.id);
                    if (_context.AfatReferalUW.Get(Rl => Rl.AfatID == AfatID && Rl.RecieveReferUserID == checkUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User), null, "").Count() > 0)
                    {
                        return Json(new { status = "repeat" });
                    }
                }
                for (int i = 0; i < SelectedUserJobList.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), SelectedUserJobList[i].id);//گیرنده
                    var existingReferals = _context.AfatReferalUW.Get(Rl => Rl.AfatID == AfatID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User), null, "");
                    var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    // Finds the referral through which the current user received this Afat and
                    // marks it forwarded (statusErja); Attach plus the Modified state writes every
                    // column of that row.
                    var afatReferal = _db.Tbl_AfatReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AfatID == AfatID).FirstOrDefault();
                    if (_db.Tbl_AfatReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AfatID == AfatID).Count() > 0)
                    {
                        afatReferal.statusErja = true;
                        _db.Tbl_AfatReferal.Attach(afatReferal);
                        _db.Entry<AfatReferal>(afatReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }

                    // Each referral is saved on its own, so a "repeat" returned at a later node
                    // leaves the referrals already created for earlier nodes in place.
                    if (existingReferals.Count() == 0)
                    {
                        var referal = new AfatReferal()
                        {
                            AfatID = AfatID,
                            ReadTypeRecive = 0,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };

                        _context.AfatReferalUW.Create(referal);
                        _context.save();


                    }
                    else
                    {
                        return Json(new { status = "repeat"});
                    }

                }
                return Json(new { status = "ok"});
            }
            catch
            {
                return Json(new { status = "error" });
            }
        }
        /// <summary>
        /// Records the current user's confirmation on this Afat, both as receiver and as sender,
        /// stamping their active job and user id. Only the first matching row of each kind is
        /// changed, and the action then returns to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAfat(int AfatID, string mainUserId, string loginjobId)
        {
            var getUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            // Like Index, this throws unless exactly one active job assignment exists.
            var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            var receivedReferals = _db.Tbl_AfatReferal.Where(l => l.AfatID == AfatID && l.RecieveReferUserID == getUserID);
            var receivedReferal = receivedReferals.FirstOrDefault();
            if (receivedReferals.Count() > 0)
            {
                receivedReferal.ReciveJobID = userJobId.ToString();
                receivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                receivedReferal.statusTaeedRecive = true;
                _db.Tbl_AfatReferal.Attach(receivedReferal);
                _db.Entry<AfatReferal>(receivedReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            // The sender side is matched against the same id that was used for the receiver side,
            // and it sets statusTaeedRecive as well as the sender signature.
            var sentReferals = _db.Tbl_AfatReferal.Where(l => l.AfatID == AfatID && l.ReferUserID == getUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count()>0)
            {
                sentReferal.SenderJobID = userJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_AfatReferal.Attach(sentReferal);
                _db.Entry<AfatReferal>(sentReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();

            }
            return RedirectToAction("Index");
        }
        /// <summary>
        /// Renders the Afat report as HTML and marks the user's received referral as read. The
        /// month, year, contractor name and date arguments pass through unchanged as report
        /// variables.
        /// </summary>
        public IActionResult ReadReportAfat(int AfatID, string month = "", string year = "", string FullNamePeymankar = "",string DateEmroz="")
        {
            if (AfatID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();
            var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var model = _iletter.Vw_AfatReportViewModel(AfatID);
            var afatReferals =_db.Tbl_AfatReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AfatID == AfatID);
            var afatReferal = afatReferals.FirstOrDefault();
            // Only the first referral received for this Afat is marked read; when the user has
            // none, the report is still produced.
            if (afatReferals.Count()>0)
            {
                afatReferal.ReadTypeRecive = 1;
                _db.Tbl_AfatReferal.Attach(afatReferal);
                _db.Entry<AfatReferal>(afatReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            report["year"] = year;
            report["month"] = month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateEmroz"] = DateEmroz;
            // Today's date is converted to Shamsi in yyyy/MM/dd form for the report header.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now,"yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);
            StiImage stiImage = new StiImage();
            // The signature path is relative, so Image.FromFile resolves it against the process
            // working directory, not through MapPath; a missing file throws.
            stiImage.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + model.SignatureCreator);
            report["signatureCreator"] = stiImage.Image;

            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The template must define a database named "ConnectionAfat" of SQL type, or the cast
            // on the next line throws.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAfatNabatatRozanehAllJadid.mrt"));
            // The template's stored connection is replaced by the configured one, so the report
            // reads from the database this application uses.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ConnectionAfat"]).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
