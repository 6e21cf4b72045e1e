/*
 * Lists the Abyari status records addressed to the signed-in user. From a job-chart tree, that
 * user can refer a record to other users, confirm it, or open it as a Stimulsoft report rendered
 * as HTML. The constructor reads a shared "year" filter from the memory cache and, when a license
 * file exists, loads the report license. Index and the GET referral action fill the same ViewBag
 * entries and call TreeViewCreator to serialize the job-chart tree. The POST actions and the
 * report action set per-user flags on the matching Tbl_AbyariStatusSend row through the EF
 * context, while new referrals are stored through the unit of work.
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
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariStatusListController : Controller
    {
        #region Constructor
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Crop-year filter taken from the memory cache at construction; an empty string means
        /// Index shows every year.
        /// </summary>
        private string _year;
        public AbyariStatusListController(IUnitOfWork context, ILetterRepository iletter, IMapper mapper, IMemoryCache mc, UserManager<ApplicationUsers> usermanager, IConfiguration configuration, IWebHostEnvironment hosting, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // A missing cache entry leaves _year null, so it is reset to empty to keep the
            // IsNullOrEmpty check in Index and the ViewBag value consistent.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            var path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            // The license is optional: without the file, reports still render, just without a
            // loaded license.
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        #endregion

        #region index
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "")
        {
            // The raw filter values go to ViewBag before defaults are applied, so the view echoes
            // back what the user typed, including empty dates.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // An empty date range is widened to Shamsi years 1300 to 1500 so that every record
            // falls inside it before conversion to Gregorian.
            if (fromdate == "" || fromdate == null) fromdate = "1300/01/01";
            if (todate == "" || todate == null) todate = "1500/01/01";
            List<My_VwAbyariStatusViewModel> model = _iletter.MyAbyariStatus(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            // The year filter runs in memory after the repository query, comparing YearZeraee to
            // the cached string exactly.
            if (!string.IsNullOrEmpty(_year)) model = model.Where(r => r.YearZeraee == _year).ToList();
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Single throws unless the user has exactly one active job assignment
            // (StstusEntesabJob true), so a user with none or several cannot open this page.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(this.HttpContext.User) && u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
            return View(model.OrderByDescending(l => l.IDStatusAbyari));

        }
        #endregion

        #region Create a complete tree based on the administrative structure
        /// <summary>
        /// Builds a flat node list (id, parent, text) from the job chart and serializes it into
        /// ViewBag.JobJson, along with the job ids that currently have an active holder.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            // Fixed root node with id "1" and parent "#"; every other node's parent is its
            // JobsChartLevel.
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });

            var items = _iletter.JobsChartWithUserInfo();
            foreach (var item in items)
            {
                var itemId = item.JobsChartID;
                // Node ids must be unique, so a clashing JobsChartID is shifted by 200 until it is
                // free; for example, job 1 clashes with the root and becomes 201, and a second row
                // for job 5 becomes 205. Children still name the unshifted id as parent.
                while (treeViewModels.Count(r => r.id == itemId.ToString()) > 0)
                {
                    if (treeViewModels.Count(r => r.id == itemId.ToString()) > 0) { itemId += 200; }
                    else { break; }
                }
                // Each row is one job and one holder, so a job with several holders yields several
                // nodes whose labels differ only in the name in parentheses.
                treeViewModels.Add(new TreeViewModel { id = itemId.ToString(), parent = item.JobsChartLevel.ToString(), text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")" });
            }

            // Job ids with an active assignment, exposed as JSON so the page can tell occupied
            // positions apart.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true, null, "").Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }
        #endregion

        #region [ReferAbyariStatus]
        [HttpGet]
        public IActionResult ReferAbyariStatus(int IDStatusAbyari, string mainUserId, string jobid_recive, string jobid_sender)
        {
            // An id of 0 means no record was chosen, so the user is sent to the error page instead
            // of an empty form.
            if (IDStatusAbyari == 0) return RedirectToAction("Error", "Home");
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "").Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(this.HttpContext.User) && u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
            // The record id and its original owner are passed to the partial so the POST can carry
            // them back.
            ViewBag.IDStatusAbyari = IDStatusAbyari;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReferAbyariStatus");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferAbyariStatus(int IDStatusAbyari, string SelectedUserToRefer, string mainUserId, string Description, string getjobsChartID)
        {

            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; only each node's id is used
                // to find its user.
                List<TreeViewModel> selectedUsers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedUsers.Count == 0) return Json(new { result = "nouserselected" });
                // First pass, with no writes: any recipient who already has a referral of this
                // record from the current user rejects the whole request as "repeat".
                foreach (var selectedUser in selectedUsers)
                {
                    string checkUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUser.id);
                    if (_context.AbyariStatusReferalUW.Get(Rl => Rl.AbyariStatusID == IDStatusAbyari && Rl.RecieveReferUserID == checkUserID && Rl.ReferUserID == _usermanager.GetUserId(this.HttpContext.User), null, "").Count() > 0)
                        return Json(new { result = "repeat" });
                }
                for (var i = 0; i < selectedUsers.Count; i++)
                {
                    // Second pass repeats the lookup because the recipient user id is resolved
                    // again for each node.
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    var query = _context.AbyariStatusReferalUW.Get(Rl => Rl.AbyariStatusID == IDStatusAbyari && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(this.HttpContext.User), null, "");
                    // The sender's job id is the same on every iteration. It decides which summary
                    // flag on the status record is reset below.
                    var jobid_sender = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(this.HttpContext.User) && u.StstusEntesabJob == true, null, "").Select(s => s.jobsChartID).Single();
                    // If two selected nodes resolve to the same user, the first iteration saves a
                    // referral, the second finds it, and "repeat" is returned with the earlier
                    // rows already stored.
                    if (query.Count() == 0)
                    {
                        AbyariStatusReferal abyariStatusReferal = new AbyariStatusReferal
                        {
                            AbyariStatusID = IDStatusAbyari,
                            ReadTypeSender = ((byte)ReadTypeUserAbyariStatus.EercalShode),
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(this.HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = jobid_sender.ToString(),
                            ReferDate = System.DateTime.Now,
                            Description = Description

                        };

                        // Marks the current user's own send row as forwarded (statusErsal).
                        // SingleOrDefault throws if the user has more than one send row for this
                        // record.
                        var abyariStatusSends = _db.Tbl_AbyariStatusSend.Where(l => l.AbyariStatusID == IDStatusAbyari && l.userId_reciver == _usermanager.GetUserId(this.HttpContext.User));
                        var abyariStatusSend = abyariStatusSends.SingleOrDefault();
                        // Count runs a second query; the flag is only written when the send row
                        // exists.
                        if (abyariStatusSends.Count() > 0)
                        {
                            abyariStatusSend.statusErsal = true;
                            _db.Tbl_AbyariStatusSend.Attach(abyariStatusSend);
                            _db.Entry(abyariStatusSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();

                        }

                        // Senders holding job 13 through 16 reset SendModiriatStatus to unread
                        // (Nakhande) on the status record.
                        if (jobid_sender == 13 || jobid_sender == 14 || jobid_sender == 15 || jobid_sender == 16)
                        {
                            var abyariStatuses = _db.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == IDStatusAbyari);
                            var abyariStatus = abyariStatuses.FirstOrDefault();
                            if (abyariStatuses.Count() > 0)
                            {
                                abyariStatus.SendModiriatStatus = (byte)ReadAbyariType.Nakhande;

                                _db.Tbl_AbyariStatus.Attach(abyariStatus);
                                _db.Entry(abyariStatus).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        // Job 10 resets SendMoavenKeshsavarzi to unread.
                        if (jobid_sender == 10)
                        {
                            var abyariStatuses = _db.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == IDStatusAbyari);
                            var abyariStatus = abyariStatuses.FirstOrDefault();
                            if (abyariStatuses.Count() > 0)
                            {
                                abyariStatus.SendMoavenKeshsavarzi = ((byte)ReadAbyariType.Nakhande);
                                _db.Tbl_AbyariStatus.Attach(abyariStatus);
                                _db.Entry(abyariStatus).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        // Job 11 resets the same SendMoavenKeshsavarzi flag as job 10.
                        if (jobid_sender == 11)
                        {
                            var abyariStatuses = _db.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == IDStatusAbyari);
                            var abyariStatus = abyariStatuses.FirstOrDefault();
                            if (abyariStatuses.Count() > 0)
                            {
                                abyariStatus.SendMoavenKeshsavarzi = ((byte)ReadAbyariType.Nakhande);
                                _db.Tbl_AbyariStatus.Attach(abyariStatus);
                                _db.Entry(abyariStatus).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        // Job 5 resets SendMali to unread.
                        if (jobid_sender == 5)
                        {
                            var abyariStatuses = _db.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == IDStatusAbyari);
                            var abyariStatus = abyariStatuses.FirstOrDefault();
                            if (abyariStatuses.Count() > 0)
                            {
                                abyariStatus.SendMali = ((byte)ReadAbyariType.Nakhande);
                                _db.Tbl_AbyariStatus.Attach(abyariStatus);
                                _db.Entry(abyariStatus).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        // The referral is saved only after the flag updates, each of which was
                        // already committed by its own SaveChanges.
                        _context.AbyariStatusReferalUW.Create(abyariStatusReferal);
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
                // Any exception becomes "error", but rows saved by earlier iterations or earlier
                // SaveChanges calls stay in the database.
                return Json(new { result = "error" });
            }

        }
        #endregion

        #region TaeedAbyaristatus
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAbyaristatus(int IDStatusAbyari, string mainUserId, string loginjobId)
        {

            var abyariStatusReferals = _db.Tbl_AbyariStatusReferal.Where(l => l.AbyariStatusID == IDStatusAbyari && l.ReferUserID == _usermanager.GetUserId(this.HttpContext.User));
            // Only the first referral sent by this user for the record is signed, even when they
            // referred it to several recipients.
            var abyariStatusReferal = abyariStatusReferals.FirstOrDefault();

            var abyariStatusSends = _db.Tbl_AbyariStatusSend.Where(l => l.AbyariStatusID == IDStatusAbyari && l.userId_reciver == _usermanager.GetUserId(this.HttpContext.User));
            var abyariStatusSend = abyariStatusSends.SingleOrDefault();
            // Both updates are skipped silently when no matching row exists, so the redirect
            // happens either way.
            if (abyariStatusSends.Count() > 0)
            {
                abyariStatusSend.statusTaeed = true;
                _db.Tbl_AbyariStatusSend.Attach(abyariStatusSend);
                _db.Entry(abyariStatusSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            if (abyariStatusReferals.Count() > 0)
            {
                // The signature is the current user's id, written into UserSenderSignaturID.
                abyariStatusReferal.UserSenderSignaturID = _usermanager.GetUserId(this.HttpContext.User);
                _db.Tbl_AbyariStatusReferal.Attach(abyariStatusReferal);
                _db.Entry(abyariStatusReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }

            return RedirectToAction("Index");

        }
        #endregion

        #region Forms

        #region ReadAbyariStatusKodDahi
        /// <summary>
        /// Opening the report also marks the record as read for the current user. The other
        /// parameters are shown only as report header values and do not filter the data.
        /// </summary>
        public IActionResult ReadAbyariStatusKodDahi(int IDStatusAbyari, string fullnamepeymankar = "", string NumberStatus = "", string DateAz = "", string DateTa = "", string Month = "", string Year = "")
        {



            var report = new StiReport();
            // The identity user id is mapped through the repository to the id that GetuserIdInfo
            // expects for the signer field.
            string userId = _iletter.GetuserId(_usermanager.GetUserId(this.HttpContext.User));

            var abyariStatusSends = _db.Tbl_AbyariStatusSend.Where(l => l.AbyariStatusID == IDStatusAbyari && l.userId_reciver == _usermanager.GetUserId(this.HttpContext.User));
            var abyariStatusSend = abyariStatusSends.SingleOrDefault();
            // The read flag is set on the user's send row before rendering, so it is recorded even
            // if rendering later fails.
            if (abyariStatusSends.Count() > 0)
            {
                abyariStatusSend.ReadType = true;
                _db.Tbl_AbyariStatusSend.Attach(abyariStatusSend);
                _db.Entry(abyariStatusSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }


            report["YearReport"] = Year;
            report["MonthReport"] = Month;
            report["NumberStatus"] = NumberStatus;
            report["DateAz"] = DateAz;
            report["DateTa"] = DateTa;
            report["fullnamepeymankar"] = fullnamepeymankar;
            // Print date is today's date converted to Shamsi in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(System.DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            // Fonts are registered with Stimulsoft's global collection on every request, before
            // the template that uses them is loaded.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariKodDahiStatus.mrt"));
            // Connection string comes from configuration so the template's stored connection is
            // not used.
            string conStr = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportStatus"]).ConnectionString = conStr; ;

            // Renders the report to an HTML response instead of a file download.
            return StiNetCoreReportResponse.ResponseAsHtml(report);


        }
        #endregion

        #endregion

    }
}
