/*
 * Lists, refers, approves and prints records referred to as Afat for the logged-in user in the
 * admin area. Index loads the user's records through the letter repository, filters them by a
 * Shamsi date range, search type, text and the cached year, then pages them ten at a time;
 * TreeViewCreator puts the job-chart tree in ViewBag for the referral picker. ReferAfat returns
 * the referral dialog, and ReferallAfat stores one AfatReferal per selected tree node. TaeedAfat
 * and ReadReportAfat update flags on the user's Tbl_AfatSend row; the second also renders a
 * Stimulsoft report.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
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
using System.Drawing;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AfatListController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        /// <summary>
        /// Direct EF context used next to the unit of work; changes made through it are saved with
        /// its own SaveChanges calls, separately from _context.save().
        /// </summary>
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Year read from the memory cache under key "year" when the controller is built; an empty
        /// string turns off the year filter in Index.
        /// </summary>
        private string _year;
        public AfatListController(IConfiguration configuration, IUnitOfWork context,
        ILetterRepository iletter, IMapper mapper,
        IMemoryCache mc, UserManager<ApplicationUsers> usermanager,
        IWebHostEnvironment hosting, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // The report license is loaded only if the key file exists under
            // wwwroot/Reports/license; otherwise Stimulsoft runs without one.
            string path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        #region TreeViewCreator
        /// <summary>
        /// Builds a flat node list (id, parent, text) for the job chart and puts it in
        /// ViewBag.JobJson as JSON, along with the ids of jobs that have an active assignment in
        /// ViewBag.ReservedJobList.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            // Fixed root node with id "1"; nodes whose JobsChartLevel is 1 hang under it.
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });

            var listItemAllJob = _iletter.JobsChartWithUserInfo();
            foreach (var item in listItemAllJob)
            {
                int Id = item.JobsChartID;
                // Ids must be unique in the tree, so a colliding JobsChartID is moved up by 200
                // until it is free: if 5 and 205 are already taken, the node gets 405. The parent
                // link still uses the unshifted JobsChartLevel.
                while (treeViewModels.Count(r => r.id == Id.ToString()) > 0)
                {
                    if (treeViewModels.Count(r => r.id == Id.ToString()) > 0)
                    {
                        Id = Id + 200;
                    }
                }
                treeViewModels.Add(new TreeViewModel
                {
                    id = Id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"

                });
            }
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }

        #endregion

        /// <summary>
        /// Shows one page of ten records; msg and msgError come back from redirects and are shown
        /// as messages, and the raw filter values are echoed to the view before any defaults are
        /// applied.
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
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            if (fromdate == "" || fromdate == null)
            {
                // An empty date bound is replaced with a very wide Shamsi bound (1300 to 1500) so
                // that only the other filters narrow the list.
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            var data = _iletter.MyAfat(_usermanager.GetUserId(HttpContext.User),
                ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);


            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();
            // Single needs exactly one active job assignment for the current user; none or several
            // throws here.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            // فیلترینگ سال 
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                data = data.Where(r => r.YearZeraee == _year).ToList();
            }

            //کلاس تعیین لیست صفحه بندی
            List<SelectListItem> Pages = new List<SelectListItem>();
            // Page count is the ceiling of count/10, taken before slicing: 23 records give 2 + 1 =
            // 3 pages, 20 give 2. With no records the range is empty and no page item is added.
            foreach (int i in Enumerable.Range(1, ((data.Count() / 10) + ((data.Count() % 10 == 0) ? 0 : 1))))
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }

            //نمایش تعداد آیتم در هر صفحه
            data = data.OrderByDescending(l => l.AfatID).Skip((10 * (page - 1))).Take(10).ToList();
            ViewBag.Pages = Pages;
            // Number of the first row on the page, used for row numbering: page 3 starts at 21.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(data.OrderByDescending(l => l.AfatID));
        }
        #region ReferAfat
        [HttpGet]
        public IActionResult ReferAfat(int AfatID, string mainUserId, int jobid_recive, string jobid_sender)
        {
            if (AfatID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.AfatID = AfatID;
            ViewBag.mainUserId = mainUserId;
            ViewBag.jobid_recive = jobid_recive;
            return PartialView("_ReferAfat");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallAfat(int AfatID, string SelectedUserToRefer, int jobid_recive, string mainUserId, string Description, string getjobsChartID)
        {
            #region ParameterConvert

            try
            {
                //convert parameter to class TreeViewModel
                List<TreeViewModel> selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                // If the JSON text is "null" the list is null and Count throws, which ends in the
                // "error" reply.
                if (selectedUsers.Count == 0)
                {
                    return Json(new { message = "nouserselected" });
                }
                // First pass only checks: if any selected user already received this record from
                // the current user, nothing is written and "repeat" is returned, so a partial
                // referral is not stored by this pass.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    // Maps the tree node id to the user id of that node's holder; node ids can be
                    // the +200-shifted values made by TreeViewCreator.
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    if (_context.AfatReferalUW.Get(Rl => Rl.AfatID == AfatID
                    && Rl.RecieveReferUserID == recivedUserID
                    && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new { message = "repeat" });
                    }
                }
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);



                    var afatref = _context.AfatReferalUW.Get(Rl => Rl.AfatID == AfatID
                    && Rl.RecieveReferUserID == recivedUserID
                    && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    // The sender's active job id; Single throws if there isn't exactly one, which
                    // gives "error".
                    var SenderJobID = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

                    if (afatref.Count() == 0)
                    {
                        var afatReferal = new AfatReferal
                        {
                            AfatID = AfatID,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = SenderJobID.ToString(),
                            ReferDate = DateTime.Now,
                            Description = Description,
                        };


                        // Marks the current user's own received copy as forwarded. SingleOrDefault
                        // throws if more than one row matches; the Count check runs the query
                        // again.
                        var AfatSend = _db.Tbl_AfatSend.Where(l => l.AfatID == AfatID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
                        var afatsend = AfatSend.SingleOrDefault();
                        if (AfatSend.Count() > 0)
                        {
                            afatsend.statusErsal = true;

                            _db.Tbl_AfatSend.Attach(afatsend);
                            _db.Entry(afatsend).State =
                          Microsoft.EntityFrameworkCore.EntityState.Modified;
                            // This save commits at once, before the referral row is created below,
                            // so it stays committed even if a later step fails.
                            _db.SaveChanges();

                        }

                        // For sender job ids 8, 10 and 11 the record itself gets SendModiriyat =
                        // 1; other job ids leave Tbl_Afat unchanged. The three blocks are
                        // identical.
                        if (SenderJobID == 8)
                        {
                            var Afat = _db.Tbl_Afat.Where(l => l.AfatID == AfatID);
                            var afat = Afat.FirstOrDefault();
                            if (Afat.Count() > 0)
                            {
                                afat.SendModiriyat = 1;
                                _db.Tbl_Afat.Attach(afat);
                                _db.Entry(afat).State =
                              Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();

                            }

                        }
                        if (SenderJobID == 10)
                        {
                            var Afat = _db.Tbl_Afat.Where(l => l.AfatID == AfatID);
                            var afat = Afat.FirstOrDefault();
                            if (Afat.Count() > 0)
                            {
                                afat.SendModiriyat = 1;
                                _db.Tbl_Afat.Attach(afat);
                                _db.Entry(afat).State =
                              Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();

                            }


                        }
                        if (SenderJobID == 11)
                        {


                            var Afat = _db.Tbl_Afat.Where(l => l.AfatID == AfatID);
                            var afat = Afat.FirstOrDefault();
                            if (Afat.Count() > 0)
                            {
                                afat.SendModiriyat = 1;
                                _db.Tbl_Afat.Attach(afat);
                                _db.Entry(afat).State =
                              Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();

                            }

                        }

                        // The referral is created through the unit of work and saved with
                        // _context.save(), apart from the _db saves above.
                        _context.AfatReferalUW.Create(afatReferal);
                        _context.save();

                    }
                    else
                    {
                        // Reached only if a duplicate appears after the first pass; referrals for
                        // earlier nodes in this loop are already saved.
                        return Json(new { message = "repeat" });
                    }
                }
                #endregion
                return Json(new { message = "ok" });
            }
            catch
            {
                return Json(new { message = "error" });
            }
        }
        #endregion
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAfat(int AfatID, string mainUserId, string loginjobId)
        {
            var AfatRefral = _db.Tbl_AfatReferal.Where(l => l.AfatID == AfatID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User));
            var afatReferal = AfatRefral.FirstOrDefault();

            var AfatSend = _db.Tbl_AfatSend.Where(l => l.AfatID == AfatID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var afatsend = AfatSend.SingleOrDefault();
            if (AfatSend.Count() > 0)
            {
                afatsend.statusTaeed = true;
                _db.Tbl_AfatSend.Attach(afatsend);
                _db.Entry(afatsend).State =
              Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();

            }

            // Only the first matching referral gets the signer id; further referrals by the same
            // user for this record are left as they are.
            if (AfatRefral.Count() > 0)
            {
                afatReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);



                _db.Tbl_AfatReferal.Attach(afatReferal);
                _db.Entry(afatReferal).State =
              Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }


            return RedirectToAction("Index");
        }
        /// <summary>
        /// Marks the user's received copy as read and returns the record's report rendered as HTML.
        /// The month, year, contractor name and date text are passed into report variables
        /// unchanged.
        /// </summary>
        public IActionResult ReadReportAfat(int AfatID, string month = "", string year = "", string FullNamePeymankar = "", string DateEmroz = "")
        {
            // This redirect goes to "ErrorView", while ReferAfat uses "Error".
            if (AfatID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();

            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var data = _iletter.Vw_AfatReportViewModel(AfatID);


            var AfatSend = _db.Tbl_AfatSend.Where(l => l.AfatID == AfatID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var afatsend = AfatSend.SingleOrDefault();
            // ReadType is set before the report is built, so the copy is marked read even if
            // loading the image or template later throws.
            if (AfatSend.Count() > 0)
            {
                afatsend.ReadType = true;
                _db.Tbl_AfatSend.Attach(afatsend);
                _db.Entry(afatsend).State =
              Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();

            }

            report["year"] = year;
            report["month"] = month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateEmroz"] = DateEmroz;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            var imageSignatureCreator = new StiImage();
            // The creator's signature is loaded from wwwroot/Upload/SignatureImage using the file
            // name stored on the report row; a missing file makes Image.FromFile throw.
            imageSignatureCreator.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + data.SignatureCreator);
            report["signatureCreator"] = imageSignatureCreator.Image;

            // Fonts are registered in the process-wide Stimulsoft collection on every call, before
            // the template is loaded.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAfatNabatatRozanehAllJadid.mrt"));

            // Replaces the connection string of the template's "ConnectionAfat" database with the
            // configured one; the cast throws if that entry is missing or is not an SQL database.
            string connectionStrings = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ConnectionAfat"]).ConnectionString = connectionStrings;


            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
