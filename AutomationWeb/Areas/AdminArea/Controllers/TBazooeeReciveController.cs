/*
 * Admin-area MVC controller for received items: it lists them, refers them to other users picked
 * from a job-chart tree, records confirmations, and renders a printable report. The constructor
 * reads the working year from the memory cache into _year and loads the Stimulsoft license. Index
 * and the GET ReciveTBazoee both call TreeViewCreator to fill ViewBag with tree JSON before
 * rendering. Referral rows in Tbl_TBazooeeReferal carry the workflow state. The POST ReciveTBazoee
 * creates them with ReadTypeRecive 0. ReadTBazoee sets ReadTypeRecive to 1, and TaeedTBazoee sets
 * the confirmation flag and the signer ids on the current user's received and sent rows.
 */
#pragma warning disable CS1591

using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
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
using System.Drawing;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
  
    public class TBazooeeReciveController : Controller
    {

        private readonly IMapper _mapper;
        /// <summary>
        /// Inserts of new referrals go through the repositories here, while updates of existing
        /// referral rows go through _db with an explicit Modified state.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Working year read once per request from the cache entry "year"; an empty value turns off
        /// the year filter in Index.
        /// </summary>
        private string _year;

        public TBazooeeReciveController(IConfiguration configuration,
            IMemoryCache mc,
            IUnitOfWork context,
            ApplicationDbContex db,
            ILetterRepository iletter,
            IMapper mapper,
            UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // A missing cache entry leaves _year as empty string instead of null, so the
            // string.IsNullOrEmpty checks in Index simply skip filtering.
            if (!mc.TryGetValue("year", out _year))
            { _year = ""; };
            // License loading is skipped silently when the key file is absent under the content
            // root.
            var resourcesPath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(resourcesPath))
            {
                StiLicense.LoadFromFile(resourcesPath);
            }
        }

    
        /// <summary>
        /// Builds the tree JSON for the referral picker: a fixed root node with id "1" and parent
        /// "#", then one node per job-chart/user row whose parent is that row's JobsChartLevel.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeNodes = new List<TreeViewModel>() {
            new TreeViewModel {
                id="1",parent="#",text=$"مدیرعامل",

            }
            };
            var jobsWithUsers = _iletter.JobsChartWithUserInfo();
            foreach (var item in jobsWithUsers)
            {
                int nodeId = item.JobsChartID;

                // Node ids must be unique, so a clashing JobsChartID is raised by 200 until free:
                // three rows for job 5 get ids 5, 205 and 405, and job 1 becomes 201 because the
                // root holds "1".
                do
                {
                    nodeId += treeNodes.Where(r => r.id == nodeId.ToString()).Count() > 0 ? 200 : 0;

                } while (treeNodes.Where(r => r.id == nodeId.ToString()).Count() > 0);

                treeNodes.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = $"{item.JobsChartName}({item.FirstName} {item.Family})",


                });

            }
            // Job-chart ids that currently have an active assignment (StstusEntesabJob true),
            // serialized for the view alongside the tree.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true, null, "").Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }


        
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "",string fromdate="",string todate="", int page = 1, string msg = null, string msgError = null)
        {
            // Single throws unless the current user has exactly one active job assignment, so
            // every action that does this lookup fails for users with none or several.
            int userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
            u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
            u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
            ViewBag.getjonID = userJobId;
            ViewBag.getjonID = userJobId;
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
            // Empty date bounds are replaced by wide Shamsi dates so the range passed to the
            // repository covers every record; ViewBag already holds the raw inputs for redisplay.
            if (fromdate=="" || fromdate==null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            // Job id 51 sees all records via MyTBazoeeReciveAll; every other job sees only the
            // records returned for the current user id.
            if (userJobId == 51)
            {
                var TBazooeeRecivesAll = _iletter.MyTBazoeeReciveAll(ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    TBazooeeRecivesAll = TBazooeeRecivesAll.Where(r => r.YearZeraee == _year).ToList();
                }
                List<SelectListItem> Pages = new List<SelectListItem>();
                // Page count is a ceiling division by 10: 23 records give 2 + 1 = 3 page entries,
                // with the requested page marked selected.
                for (int i = 1; i <= (TBazooeeRecivesAll.Count() / 10) + (TBazooeeRecivesAll.Count() % 10 == 0 ? 0 : 1); i++)
                {
                    Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }
                // Sorts newest id first and slices one page: page 3 of 23 records skips 20 and
                // takes 3, and StartIndex becomes 21 for row numbering.
                TBazooeeRecivesAll = TBazooeeRecivesAll.OrderByDescending(l => l.TBazoeeID).Skip(10 * (page - 1)).Take(10).ToList();
                ViewBag.Pages = Pages;
                ViewBag.StartIndex = (page - 1) * 10 + 1;
                return View(TBazooeeRecivesAll.OrderByDescending(l => l.TBazoeeID));

            }
            else
            {
                // Same filtering, paging and ordering as the branch above, applied to the current
                // user's own records.
                var TBazooeeRecives = _iletter.MyTBazoeeRecive(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    TBazooeeRecives = TBazooeeRecives.Where(r => r.YearZeraee == _year).ToList();
                }
                List<SelectListItem> Pages = new List<SelectListItem>();
                for (int i = 1; i <= (TBazooeeRecives.Count() / 10) + (TBazooeeRecives.Count() % 10 == 0 ? 0 : 1); i++)
                {
                    Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }
                TBazooeeRecives = TBazooeeRecives.OrderByDescending(l => l.TBazoeeID).Skip(10 * (page - 1)).Take(10).ToList();
                ViewBag.Pages = Pages;
                ViewBag.StartIndex = (page - 1) * 10 + 1;
                return View(TBazooeeRecives.OrderByDescending(l => l.TBazoeeID));

            }


        }

        /// <summary>
        /// Returns the referral dialog partial for one item; an id of 0 (also what a missing
        /// parameter binds to) redirects to the error page instead.
        /// </summary>
        [HttpGet]
        public IActionResult ReciveTBazoee(int TBazoeeID, string mainUserId)
        {

            if (TBazoeeID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
             u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
            ViewBag.TBazoeeID = TBazoeeID;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReciveTBazoee");
        }
        /// <summary>
        /// Returns a JSON Message code: "nouserselected", "repeat", "ok" or "error". Any exception,
        /// including unparsable or missing SelectedUserToRefer, is turned into "error".
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveTBazoee(int TBazoeeID, string SelectedUserToRefer, string mainUserId,
            string Description, string userJobId)
        {

            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; each node id, including any
                // 200 offset added by TreeViewCreator, is mapped back to a user id by
                // SendTreeUsers.UserOfNode.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedUsers.Count == 0)
                {
                    return Json(new
                    {
                        Message = "nouserselected",

                    });
                }
                // First pass checks every selected recipient before anything is written, so an
                // existing referral from this user to any one of them aborts the whole request
                // with no rows added.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    if (_context.TBazooeeReferalUW.Get(Rl => Rl.TBazoeeID == TBazoeeID && Rl.RecieveReferUserID == recivedUserID
                    && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User), null, "").Count() > 0)
                    {
                        return Json(new
                        {
                            Message = "repeat",

                        });
                    }
                }
                // Second pass writes one referral per recipient and saves after each. If two
                // selected nodes resolve to the same user, the second finds the row just saved and
                // returns "repeat", with earlier rows already stored.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    var existingReferals = _context.TBazooeeReferalUW.Get(Rl => Rl.TBazoeeID == TBazoeeID && Rl.RecieveReferUserID == recivedUserID
                    && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User), null, "");
                    // Received referrals are matched on the id returned by GetuserId, not on the
                    // raw Identity user id that is stored as ReferUserID.
                    string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    var recivedReferals = from l in _db.Tbl_TBazooeeReferal
                                             where l.RecieveReferUserID == GetUserID &&
                                            l.TBazoeeID == TBazoeeID
                                             select l;
                    // Only the first referral this user received for the item is marked as passed
                    // on (statusErja); the update runs again on every loop iteration.
                    TBazooeeReferal recivedReferal = recivedReferals.FirstOrDefault();
                    if (recivedReferals.Count() > 0)
                    {
                        recivedReferal.statusErja = true;
                        _db.Tbl_TBazooeeReferal.Attach(recivedReferal);
                        _db.Entry(recivedReferal).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                    if (existingReferals.Count() == 0)
                    {
                        // New referral starts unread (ReadTypeRecive 0), stores the sender's job
                        // id as posted by the form, and keeps mainUserId from the request.
                        TBazooeeReferal newReferal = new TBazooeeReferal()
                        {

                            TBazoeeID = TBazoeeID,
                            ReadTypeRecive = 0,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description,

                        };
                        _context.TBazooeeReferalUW.Create(newReferal);

                        _context.save();
                    }
                    else
                    {
                        return Json(new
                        {
                            Message = "repeat",

                        });
                    }



                }

                return Json(new
                {
                    Message = "ok",

                });
            }
            catch
            {
                return Json(new
                {
                    Message = "error",

                });
            }
        }

        /// <summary>
        /// Confirms an item for the current user and then redirects to Index; the active-job lookup
        /// throws unless exactly one assignment exists.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedTBazoee(int TBazoeeID, string mainUserId,string loginjobId)
        {
            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID= GetUserID;
            int userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
            u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
            // Only the first referral received by this user for the item gets the receiver job id,
            // the receiver signature user id and statusTaeedRecive set.
            var recivedReferals = _db.Tbl_TBazooeeReferal.Where(l => l.TBazoeeID == TBazoeeID && l.RecieveReferUserID == GetUserID);
          var recivedReferal= recivedReferals.FirstOrDefault();
            if (recivedReferals.Count() > 0)
            {
                recivedReferal.ReciveJobID= userJobId.ToString();
                recivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                recivedReferal.statusTaeedRecive = true;
                _db.Tbl_TBazooeeReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }

            // Likewise only the first referral this user sent for the item gets the sender job id
            // and sender signature id, and the same statusTaeedRecive flag is set on it.
            var sentReferals = _db.Tbl_TBazooeeReferal.Where(l => l.TBazoeeID == TBazoeeID && l.ReferUserID == GetUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = userJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_TBazooeeReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }



            return RedirectToAction("Index");
        }



        
        /// <summary>
        /// Marks the current user's received referral as read and streams the item's report as
        /// HTML; an id of 0 redirects to the error view.
        /// </summary>
        public IActionResult ReadTBazoee( int TBazoeeID, string FullNamePey = "", string MonthBazoee = "",
            string YearBazoee = "")
        {
            if (TBazoeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();
            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var tbazooeeReport = _iletter.Vw_ReportTBazooeeViewModel(TBazoeeID);

            // Sets ReadTypeRecive to 1 on the first matching received referral, the read state
            // that ReciveTBazoee's new rows start below.
            var recivedReferals = _db.Tbl_TBazooeeReferal.Where(Rl => Rl.RecieveReferUserID == GetUserID && Rl.TBazoeeID == TBazoeeID);
            TBazooeeReferal  recivedReferal = recivedReferals.FirstOrDefault();
            if (recivedReferals.Count() > 0)
            {
                recivedReferal.ReadTypeRecive = 1;
                _db.Tbl_TBazooeeReferal.Attach(recivedReferal);
                _db.Entry(recivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }

            // Report variables are filled from the query-string values, today's date converted to
            // Shamsi "yyyy/MM/dd", and the current user's info from GetuserIdInfo.
            report["year"] = YearBazoee;
            report["month"] = MonthBazoee;
            report["FullNamePeymankar"] = FullNamePey;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now,"yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);
            StiImage stiImage = new StiImage();
            // Signature image is loaded from the upload folder using the file name in the view
            // model; Image.FromFile throws if that file does not exist.
            stiImage.Image = Image.FromFile("wwwroot/Upload/SignatureImage/"+tbazooeeReport.SignatureCreator);
            report["signatureCreator"] = stiImage.Image;
            // Fonts are registered with the static StiFontCollection so the report can render with
            // them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The layout comes from the .mrt template, whose data source named
            // "ReportTaheeZaminKesht" must be an SQL database for the cast below to succeed.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeZaminRozaneh.mrt"));

            // Points the template's database at the configured connection string, replacing the
            // one stored in the .mrt file.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeZaminKesht"]).ConnectionString= connectionString;

            return StiNetCoreReportResponse.ResponseAsHtml(report);

        }
    }

   
    
}
