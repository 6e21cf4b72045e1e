/*
 * Serves an admin-area MVC controller that lists TBazoee records for the signed-in user, refers a
 * record to users picked from a job-chart tree, records approvals and reads, and renders one
 * record as a Stimulsoft HTML report. Index, ReferTBazoee and ReferallTBazoee look up the caller's
 * active job in the user-job repository, and Index and ReferTBazoee rebuild the tree JSON through
 * TreeViewCreator so the view can draw the selector. Referral, approval and read each set a flag
 * on the send row whose receiver is the current user, through the DbContext. Referral rows are
 * created through the unit of work. The year filter comes from a memory-cache entry read when the
 * controller is built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Hosting;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;
using System.Drawing;
using Stimulsoft.Base;
using Microsoft.Extensions.Caching.Memory;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// ASP.NET Core creates a controller per request, so the constructor, including the cache read
    /// and license load, runs on every request.
    /// </summary>
    [Area("AdminArea")]
    public class TBazoeeListController : Controller
    {
        #region DI
        private readonly IMapper _mapper;
        readonly IUnitOfWork _context;
        readonly UserManager<ApplicationUsers> _usermanager;
        readonly ILetterRepository _iletter;
        readonly IWebHostEnvironment _hosting;
        /// <summary>
        /// _context is used for repository reads and for inserting referrals, while _db is the
        /// DbContext used directly to update existing send, main and referral rows.
        /// </summary>
        readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        public TBazoeeListController(IConfiguration configuration, IUnitOfWork context, ILetterRepository iletter, IMapper mapper, IMemoryCache mc,
            UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // On a cache miss, TryGetValue leaves _year null, so it is set to an empty string,
            // which Index treats as "no year filter".
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The license path is built from the content root, not the working directory, so it
            // does not depend on where the process was started.
            string licPath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            // The license is loaded only when the file exists, so a missing file does not throw
            // here.
            if (System.IO.File.Exists(licPath))
            {
                StiLicense.LoadFromFile(licPath);
            }
        }
        /// <summary>
        /// Holds the cached "year" value, or an empty string; Index filters on it and passes it to
        /// the view.
        /// </summary>
        string _year;
        #endregion
        #region TreeViewCreator
        /// <summary>
        /// Builds a flat node list in which each node names its parent by id, and stores it as JSON
        /// in ViewBag.JobJson together with the job ids that currently have an active user
        /// assignment.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeNodes = new List<TreeViewModel>();
            // The root node has id "1" and parent "#"; the job nodes added below hang from it or
            // from each other by JobsChartLevel.
            treeNodes.Add(new TreeViewModel()
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"

            });

            List<JobsChartWithUserInfoViewModel> jobsWithUsers = (_iletter.JobsChartWithUserInfo());
            foreach (var item in jobsWithUsers)
            {
                int nodeId = item.JobsChartID;
                // Ids must be unique across the list, so a clashing id is raised by 200 until
                // free; for example a JobsChartID of 1 clashes with the root and becomes 201, and
                // if 201 is taken too it becomes 401.
                while (treeNodes.Where(r => r.id == nodeId.ToString()).Count() > 0)
                {
                    nodeId = nodeId + 200;
                }


                // The parent is the job's JobsChartLevel, not its shifted id, so a node whose id
                // was raised still attaches under the original level id.
                treeNodes.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = (item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")")

                });
            }
            // Serialises the jobsChartID of every user-job row whose StstusEntesabJob is true, so
            // the view can tell which jobs are occupied.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());

            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);


        }
        #endregion

        /// <summary>
        /// Lists records ten per page; empty date bounds are widened, the user's active job picks
        /// the data source, and the year filter is applied in memory before paging.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1, string msg = null, string msgError = null)
        {
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single throws if the current user has no active job or more than one, so this action
            // requires exactly one active assignment.
            int jobid = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)
                                                  .Select(s => s.jobsChartID).Single();
            // Runs the same query a second time to expose the job id to the view.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)
                                                  .Select(s => s.jobsChartID).Single();

            TreeViewCreator();
            ViewBag.getjonID = jobid;
            if (msg != null)
                ViewBag.Message = msg;
            if (msgError != null)
                ViewBag.MessageError = msgError;

            // The raw inputs are stored before the defaults below replace empty dates, so the
            // search form shows blank fields rather than the fallback dates.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // An empty or null date falls back to 1300/01/01 or 1500/01/01 (Shamsi), which are
            // converted to Gregorian and in effect leave that end of the range open.
            if (fromdate == "" || fromdate == null)
                fromdate = "1300/01/01";
            if (todate == "" || todate == null)
                todate = "1500/01/01";

            // A user whose active job id is 51 sees every record through MyTBazoeeAll; any other
            // user gets MyTBazoee, which is called with their own user id.
            if (jobid == 51)//نگارش مدیریت ارجاعات     
            {
                List<TBazooeeViewModel> tbazooeeList = _iletter.MyTBazoeeAll(ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate),
               searchTypeselected, inputsearch);

                ViewBag.year = _year;
                // The year filter runs on the list already loaded, so the page count below
                // reflects only the records that match the year.
                if (!string.IsNullOrEmpty(_year)) //agar estefade shodeh bashad, data mored entezar ra gerefteh va bargardunideh mishavad
                {
                    tbazooeeList = tbazooeeList.Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> Pages = new List<SelectListItem>();
                // Page count is count/10 plus one for a remainder: 23 records give EndIndex 2 and
                // SetLastPage 1, so pages 1 to 3; 20 records give exactly 2; an empty list gives
                // no pages.
                int StartIndex = 1, EndIndex = (tbazooeeList.Count() / 10), SetLastPage;
                if (tbazooeeList.Count() % 10 == 0)
                    SetLastPage = 0;
                else SetLastPage = 1;
                IEnumerable<int> PageList = Enumerable.Range(StartIndex, (EndIndex + SetLastPage));

                foreach (int i in PageList)
                {
                    // Each page entry is marked selected when it equals the requested page.
                    Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }

                // Sorting newest-id-first before Skip/Take keeps pages stable; with 23 records and
                // page 3 this skips 20 and returns 3.
                tbazooeeList = tbazooeeList.OrderByDescending(l => l.TBazoeeID).Skip((page - 1) * 10).Take(10).ToList();
                ViewBag.Pages = Pages;
                // The row number shown for the first item, e.g. 21 on page 3.
                ViewBag.StartIndex = (page - 1) * 10 + 1;
                return View(tbazooeeList.OrderByDescending(l => l.TBazoeeID));
            }
            else
            {
                // Same pipeline as the branch above, but the source list is fetched for the
                // current user id.
                List<TBazooeeViewModel> tbazooeeList = _iletter.MyTBazoee(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate),
                    searchTypeselected, inputsearch);

                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year)) //agar estefade shodeh bashad, data mored entezar ra gerefteh va bargardunideh mishavad
                {
                    tbazooeeList = tbazooeeList.Where(r => r.YearZeraee == _year).ToList();
                }


                List<SelectListItem> Pages = new List<SelectListItem>();
                int StartIndex = 1, EndIndex = (tbazooeeList.Count() / 10), SetLastPage;
                if (tbazooeeList.Count() % 10 == 0)
                    SetLastPage = 0;
                else SetLastPage = 1;
                IEnumerable<int> PageList = Enumerable.Range(StartIndex, (EndIndex + SetLastPage));

                foreach (int i in PageList)
                {
                    Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }

                tbazooeeList = tbazooeeList.OrderByDescending(l => l.TBazoeeID).Skip((page - 1) * 10).Take(10).ToList();
                ViewBag.Pages = Pages;
                ViewBag.StartIndex = (page - 1) * 10 + 1;
                return View(tbazooeeList.OrderByDescending(l => l.TBazoeeID));
            }
        }

        /// <summary>
        /// Returns the referral dialog partial with the tree data, the caller's job and the record
        /// context the form posts back to ReferallTBazoee.
        /// </summary>
        [HttpGet]
        public IActionResult ReferTBazoee(int TBazoeeID, string mainUserId, int jobid_recive, string jobid_sender)
        {
            // An id of 0, which is also what model binding gives when the parameter is missing,
            // redirects to the error page.
            if (TBazoeeID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()); ;

            TreeViewCreator();
            // Single throws unless the caller has exactly one active job.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)
                                                  .Select(s => s.jobsChartID).Single();

            ViewBag.TBazoeeID = TBazoeeID;
            ViewBag.mainUserId = mainUserId;

            ViewBag.jobid_recive = jobid_recive;
            return PartialView("_ReferTBazoee");
        }
        /// <summary>
        /// Creates one referral per selected tree node, marks the caller's send row as sent, and
        /// may mark the main record; the result is returned as JSON with message "nouserselected",
        /// "repeat", "ok" or "error".
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallTBazoee(int TBazoeeID, string SelectedUserToRefer, int jobid_recive, string mainUserId, string Description, string getjobsChartID)
        {
            try
            {

                #region checkSelectedUser

                // The posted value is the JSON array of selected tree nodes; each node's id is
                // resolved to a recipient user below.
                List<TreeViewModel> selectedRecivedJobIDs = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedRecivedJobIDs.Count == 0)
                {
                    return Json(new returnOperation<string>() { message = "nouserselected" });
                }
                else
                {
                    #region SendRefer
                    // Every recipient is checked before anything is written, so a repeat referral
                    // from this sender to any selected user stops the whole request with no rows
                    // saved.
                    for (int i = 0; i < selectedRecivedJobIDs.Count; i++)
                    {
                        string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedRecivedJobIDs[i].id);
                        if (_context.TBazooeeReferalUW.Get(Rl => Rl.TBazoeeID == TBazoeeID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                        {
                            return Json(new returnOperation<string>() { message = "repeat" });
                        }
                    }
                    for (int i = 0; i < selectedRecivedJobIDs.Count; i++)
                    {
                        // The recipient is resolved a second time here because the first loop did
                        // not keep its results.
                        string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedRecivedJobIDs[i].id);
                        //agar závabeth qabaelan vojoud nadasteh bashand
                        if (_context.TBazooeeReferalUW.Get(Rl => Rl.TBazoeeID == TBazoeeID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() == 0)
                        {
                            TBazooeeReferal tbazooeeReferal = new TBazooeeReferal()
                            {
                                TBazoeeID = TBazoeeID,
                                mainUserID = mainUserId,
                                ReferUserID = _usermanager.GetUserId(HttpContext.User),
                                RecieveReferUserID = recivedUserID,
                                SenderJobID = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)
                                            .Select(s => s.jobsChartID).Single().ToString(),
                                ReferDate = DateTime.Now,
                                Description = Description
                            };

                            // SingleOrDefault throws if more than one send row matches; the Count
                            // check that follows guards the null returned when none does.
                            var tbazooeeSend = _db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).SingleOrDefault();
                            if (_db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).Count()>0)//statusErsal
                            {
                                tbazooeeSend.statusErsal = true;
                                _db.Tbl_TBazooeeSend.Attach(tbazooeeSend); // now it's tracked
                                // Setting the state to Modified marks every property as changed,
                                // so the whole row is written back.
                                _db.Entry(tbazooeeSend).State = EntityState.Modified;
                                _db.SaveChanges();
                            }
                                
                            // When jobid_recive is 8, 10 or 11, the main record's SendModiriat is
                            // set to 1; this repeats for each selected node but writes the same
                            // value.
                            if (jobid_recive == 8)
                            {
                                var tbazooee = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).FirstOrDefault();
                                if (_db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).Count() > 0)
                                {
                                    tbazooee.SendModiriat = 1;
                                    _db.Tbl_TBazooee.Attach(tbazooee); // now it's tracked
                                    _db.Entry(tbazooee).State = EntityState.Modified;
                                    _db.SaveChanges();
                                }
                            }
                            if (jobid_recive == 10)
                            {
                                var tbazooee = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).FirstOrDefault();
                                if (_db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).Count() > 0)
                                {
                                    tbazooee.SendModiriat = 1;
                                    _db.Tbl_TBazooee.Attach(tbazooee); // now it's tracked
                                    _db.Entry(tbazooee).State = EntityState.Modified;
                                    _db.SaveChanges();
                                }
                            }
                            if (jobid_recive == 11)
                            {
                                var tbazooee = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).FirstOrDefault();
                                if (_db.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID).Count() > 0)
                                {
                                    tbazooee.SendModiriat = 1;
                                    _db.Tbl_TBazooee.Attach(tbazooee); // now it's tracked
                                    _db.Entry(tbazooee).State = EntityState.Modified;
                                    _db.SaveChanges();
                                }
                            }


                            // The flag updates above were already saved through _db, so an
                            // exception at this point returns "error" with those updates kept.
                            _context.TBazooeeReferalUW.Create(tbazooeeReferal);
                            _context.save();
                        }
                        else
                        {
                            // Reached only when two selected nodes resolve to the same user: the
                            // first referral is saved, the second now finds it, and the request
                            // stops with "repeat".
                            return Json(new returnOperation<string>() { message = "repeat" });
                        }
                    }

                    return Json(new returnOperation<string>() { message = "ok" });
                    #endregion
                }
                #endregion
            }
            catch
            {
                // Any exception, including invalid or null JSON in SelectedUserToRefer, is
                // reported as "error".
                return Json(new returnOperation<string>() { message = "error" });
            }
        }
        /// <summary>
        /// Records approval by the current user: the send row addressed to them gets statusTaeed,
        /// and a referral they sent gets their id as the signer; then the action redirects to
        /// Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedTBazoee(int TBazoeeID, string mainUserId, string loginjobId)
        {
            // FirstOrDefault is used here, so when the user sent several referrals for this record
            // only one of them receives the signature.
            var tbazooeeReferal = _db.Tbl_TBazooeeReferal.Where(l => l.TBazoeeID == TBazoeeID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User)).FirstOrDefault();
            var tbazooeeSend = _db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).SingleOrDefault();
            // Each update runs only when a matching row exists, so an approval with no send row or
            // no referral still redirects without error.
            if (_db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
            {
                tbazooeeSend.statusTaeed = true;
                _db.Tbl_TBazooeeSend.Attach(tbazooeeSend); // now it's tracked
                _db.Entry(tbazooeeSend).State = EntityState.Modified;
                _db.SaveChanges();
            }

            if (_db.Tbl_TBazooeeReferal.Where(l => l.TBazoeeID == TBazoeeID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
            {
                tbazooeeReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                _db.Tbl_TBazooeeReferal.Attach(tbazooeeReferal); // now it's tracked
                _db.Entry(tbazooeeReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
          
            return RedirectToAction("Index");
        }
        #region ReadTBazoee
        /// <summary>
        /// Marks the record as read for the current receiver and renders it as an HTML report with
        /// the header values, date, user info and creator signature filled in.
        /// </summary>
        public IActionResult ReadTBazoee(int TBazoeeID,  string FullNamePey = "", string MonthBazoee = "", string YearBazoee = "")
        {
            if (TBazoeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            StiReport report = new StiReport();
            // Converts the identity user id into the id that GetuserIdInfo expects for the
            // TaheeReport value.
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var tbazooeeReport = _iletter.Vw_ReportTBazooeeViewModel(TBazoeeID);

            // SingleOrDefault throws if the user has more than one send row for this record; with
            // none, the read flag is skipped.
            var tbazooeeSend = _db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).SingleOrDefault();
            if (_db.Tbl_TBazooeeSend.Where(l => l.TBazoeeID == TBazoeeID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
            {
                tbazooeeSend.ReadType = true;
                _db.Tbl_TBazooeeSend.Attach(tbazooeeSend); // now it's tracked
                _db.Entry(tbazooeeSend).State = EntityState.Modified;
                _db.SaveChanges();
            }
            #region Set Field
            // The year, month and name come from the query string and are placed in the report as
            // given, with empty strings as defaults.
            report["year"] = YearBazoee;
            report["month"] = MonthBazoee;

            report["FullNamePeymankar"] = FullNamePey;
            // The report date is today converted to Shamsi in yyyy/MM/dd form.
            report["DateReport"] =ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            //امضای ثبت کننده نامه در فرمت تصویر
            StiImage image = new StiImage();
            // The image path is relative to the process working directory, and Image.FromFile
            // throws if the creator's signature file is missing.
            image.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + tbazooeeReport.SignatureCreator);
            report["signatureCreator"] = image.Image;

            #endregion
            #region Set Fonts     
            // Font files are registered with the report engine's shared font collection before
            // rendering, so the report can draw text in them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            #endregion
            #region LoadRerport
            // The database named ReportTaheeZaminKesht in the loaded template gets its connection
            // string from configuration; the cast throws if that entry is missing or is not an SQL
            // database.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeZaminRozaneh.mrt"));

            //برای گزارشات نیازمند به دیتasource قابل اتصال از پایگاه داده
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeZaminKesht"]).ConnectionString = connectionString;
            #endregion
            // The report is returned as an HTML response rather than a view.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion
    }
}
