/*
 * Serves the admin-area pages for the current user's Abyari status records. Index lists them,
 * filtered by a Shamsi date range, a search type and text, and the cached year, and passes a
 * job-chart tree to the view as JSON. The GET ReciveStatusAbyari action returns a partial view
 * that lets the user pick tree nodes. The POST action turns the picked nodes into
 * AbyariStatusReferal rows. TaeedAbyariStatus sets the confirmation flags on the user's received
 * and sent referrals. ReadAbyariStatusKodDahi marks a received referral as read and renders a
 * Stimulsoft report as HTML.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.FileProviders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using Stimulsoft.Base;
using System.Data;
using AutomationWeb.DataModelLayer;
using Microsoft.AspNetCore.Authorization;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// Actions get the signed-in user through UserManager.GetUserId. They read and write referral
    /// rows both through the unit of work and directly through the DbContext.
    /// </summary>
    [Area("AdminArea")]
    public class AbyariReciveStatusController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Holds the year read from the memory cache under "year". An empty string means no year
        /// filter is applied in Index.
        /// </summary>
        private string _year;

        public AbyariReciveStatusController(IUnitOfWork context, IMemoryCache mc, IConfiguration configuration, ApplicationDbContex db, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // If the cache has no "year" entry, the out value is overwritten with an empty string,
            // so _year is never null after construction.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The Stimulsoft license is loaded only when the key file exists under the content
            // root. Otherwise the report engine runs unlicensed.
            var lic = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(lic))
            {
                StiLicense.LoadFromFile(lic);
            }
        }
        /// <summary>
        /// Every filter parameter is optional. searchTypeselected and inputsearch are passed
        /// unchanged to MyAbyariStatusRecive, which decides how they match.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "")
        {

            // These values are echoed to the view before any defaults are filled in, so the form
            // shows what the user typed and empty fields stay empty.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // An empty or null bound becomes a far-off Shamsi date, so the range is effectively
            // open on that side. For example, only todate given searches from 1300/01/01 up to it.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            var abyariStatusList = _iletter.MyAbyariStatusRecive(_usermanager.GetUserId(HttpContext.User),
                AutomationWeb.CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                AutomationWeb.CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(todate),
                searchTypeselected, inputsearch);

            #region select-year-in-filtering

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // This filters in memory after the repository call and keeps only rows whose
                // YearZeraee equals the cached year exactly.
                abyariStatusList = abyariStatusList.Where(r => r.YearZeraee == _year).ToList();
            }

            #endregion

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // This fills ViewBag.JobJson and ViewBag.ReservedJobList, which the Index view uses
            // alongside JobIdList.
            TreeViewCreator();

            // Single throws unless the user has exactly one job assignment with StstusEntesabJob
            // true. Zero or several active jobs make this action fail.
            var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userJobId = userJobId;
            return View(abyariStatusList.OrderByDescending(l => l.AbyariID));
        }

        /// <summary>
        /// Builds the jsTree-style node list, with parent "#" marking the root. Each job-chart
        /// entry becomes a node whose parent is its JobsChartLevel and whose label is the job name
        /// followed by the holder's name.
        /// </summary>
        public void TreeViewCreator()
        {
            // The fixed root node has id "1", so levels equal to 1 attach directly under it.
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            TreeViewModel treeViewModel = new TreeViewModel();
            treeViewModel.id = "1";
            treeViewModel.text = "مدیرعامل";
            treeViewModel.parent = "#";
            treeViewModels.Add(treeViewModel);

            List<JobsChartWithUserInfoViewModel> Jobs = _iletter.JobsChartWithUserInfo();

            foreach (JobsChartWithUserInfoViewModel j in Jobs)
            {
                int id = j.JobsChartID;
                // Ids must be unique in the tree, so a clash bumps the id by 200 until it is free.
                // For example, a second entry with JobsChartID 5 gets id 205, and a job with id 1
                // becomes 201 because the root already uses 1.
                while (treeViewModels.Count(r => r.id == id.ToString()) > 0)
                    id += (treeViewModels.Count(r => r.id == id.ToString()) > 0) ? 200 : 0;

                treeViewModels.Add(new TreeViewModel
                {
                    id = id.ToString(),
                    parent = j.JobsChartLevel.ToString(),
                    text = j.JobsChartName + "(" + j.FirstName + " " + j.Family + ")"
                });
            }

            // Lists the job-chart ids that currently have an active assignment, so the view can
            // tell occupied positions apart.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);

        }

        [HttpGet]
        public IActionResult ReciveStatusAbyari(int IDStatusAbyari, string mainUserId)
        {
            // Zero means no status id was supplied, so the action redirects to the error page
            // instead of rendering the picker.
            if (IDStatusAbyari == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.IDStatusAbyari = IDStatusAbyari;

            ViewBag.mainUserId = mainUserId;

            // Returns only the partial. The ViewBag values above feed the tree and the hidden
            // fields that the POST action below reads back.
            return PartialView("_ReciveStatusAbyari");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveStatusAbyari(int IDStatusAbyari, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {
            try
            {
                var selectedJsonArray = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);

                // An empty selection is rejected before anything is written.
                if (selectedJsonArray.Count == 0)
                {
                    return Json(new { result = "nouserselected" });
                }

                // This first pass checks every selected user for an existing referral from the
                // current user on this status. A duplicate anywhere returns "repeat" before any
                // row is created or updated.
                for (int i = 0; i < selectedJsonArray.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedJsonArray[i].id);
                    if (_context.AbyariStatusReferalUW.Get(Rl => Rl.AbyariStatusID == IDStatusAbyari && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new { result = "repeat" });
                    }
                }
                for (int i = 0; i < selectedJsonArray.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedJsonArray[i].id);
                    var ReferList = _context.AbyariStatusReferalUW.Get(Rl => Rl.AbyariStatusID == IDStatusAbyari && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)
                    );
                    var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

                    // The referral the current user received for this status is marked with
                    // statusErja. The same row is found on each loop pass, so it is saved once per
                    // selected node.
                    var receivedReferals = _db.Tbl_AbyariStatusReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AbyariStatusID == IDStatusAbyari);
                    var receivedReferal = receivedReferals.FirstOrDefault();
                    if (receivedReferals.Count() > 0)
                    {
                        receivedReferal.statusErja = true;
                        _db.Tbl_AbyariStatusReferal.Attach(receivedReferal);
                        _db.Entry(receivedReferal).State = EntityState.Modified;
                        _db.SaveChanges();
                    }


                    // This re-check guards the insert. After the first pass it fails only if the
                    // selection names the same user twice, and rows already created in earlier
                    // passes stay saved.
                    if (ReferList.Count() == 0)
                    {
                        // ReadTypeSender starts at 0, and the sender's job id is the one the form
                        // posted, not a fresh lookup.
                        AbyariStatusReferal referal = new AbyariStatusReferal()
                        {
                            AbyariStatusID = IDStatusAbyari,
                            ReadTypeSender = 0,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };
                        _context.AbyariStatusReferalUW.Create(referal);
                        _context.save();
                    }
                    else
                    {
                        return Json(new { result = "repeat" });
                    }
                }
                return Json(new { result = "ok" });
            }
            catch
            {
                // Any exception maps to "error", including a missing or malformed selection
                // payload. Saves that already happened are not rolled back.
                return Json(new { result = "error" });
            }
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAbyariStatus(int IDStatusAbyari, string mainUserId, string loginjobId)
        {
            var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = GetUserID;


            int userJobId;

            // Same single-active-job rule as in Index. The id is stored as a string on the
            // referral rows.
            userJobId = _context.userjobUW.Get(s => s.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                  s.StstusEntesabJob == true ).
                                  Select(s => s.jobsChartID).Single();

            // Only the first referral that this user received for the status is updated. It
            // records the user's job and signature id and sets statusTaeedRecive.
            var receivedReferals = _db.Tbl_AbyariStatusReferal.Where(l => l.AbyariStatusID == IDStatusAbyari &&
            l.RecieveReferUserID == GetUserID);

            var receivedReferal = receivedReferals.FirstOrDefault();
            if (receivedReferals.Count() > 0)
            {
                receivedReferal.ReciveJobID = userJobId.ToString();
                receivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                receivedReferal.statusTaeedRecive = true;

                _db.Tbl_AbyariStatusReferal.Attach(receivedReferal);
                _db.Entry(receivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }

            // The user's first outgoing referral for the same status also gets statusTaeedRecive,
            // together with the sender job and signature.
            var sentReferals = _db.Tbl_AbyariStatusReferal.Where(l => l.AbyariStatusID == IDStatusAbyari &&
            l.ReferUserID == GetUserID);

            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = userJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;

                _db.Tbl_AbyariStatusReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }


            return RedirectToAction("Index");
        }

        /// <summary>
        /// The string parameters are passed straight into report variables and are not validated.
        /// </summary>
        public IActionResult ReadAbyariStatusKodDahi(int IDStatusAbyari, string fullnamepeymankar = "", string NumberStatus = "",
            string DateAz = "", string DateTa = "", string Month = "", string Year = "")
        {
            StiReport report = new StiReport();
            var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

            // Opening the report counts as reading it. ReadTypeRecive becomes 1 on the first
            // referral this user received for the status, if one exists.
            var receivedReferals = _db.Tbl_AbyariStatusReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AbyariStatusID == IDStatusAbyari);
            var receivedReferal = receivedReferals.FirstOrDefault();
            if (receivedReferals.Count() > 0)
            {
                receivedReferal.ReadTypeRecive = 1;
                _db.Tbl_AbyariStatusReferal.Attach(receivedReferal);
                _db.Entry(receivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }

            report["YearReport"] = Year;
            report["MonthReport"] = Month;
            report["NumberStatus"] = NumberStatus;
            report["DateAz"] = DateAz;
            report["DateTa"] = DateTa;
            report["fullnamepeymankar"] = fullnamepeymankar;
            // The print date is today's date converted to Shamsi in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(System.DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);
            // The fonts are registered with Stimulsoft so the Persian text in the report renders
            // with these faces.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariKodDahiStatus.mrt"));
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            (report.Dictionary.Databases["ReportStatus"] as StiSqlDatabase).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
