/*
 * Serves the admin-area pages for kesht records sent to the signed-in user. Index filters them by
 * date, search term and a cached crop year, then pages them. The ReciveKesht pair refers a record
 * to users picked from an org-chart tree, and TaeedKesht marks the user's incoming and outgoing
 * referrals as confirmed. ReadKesht marks a referral as read and renders a Stimulsoft report.
 * Index and the ReciveKesht GET both call TreeViewCreator to fill the tree JSON in ViewBag. New
 * referrals are written through the unit of work, while status changes are attached and saved
 * directly on the DbContext.
 */
using System.Linq;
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
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using Microsoft.Extensions.Configuration;
using static Microsoft.Extensions.Configuration.ConfigurationExtensions;
using Stimulsoft.Report.Dictionary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class KeshtReciveController : Controller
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
        /// Crop-year filter read once per controller instance from the memory cache key "year"; an
        /// empty string means no year filter in Index.
        /// </summary>
        private string _year;
        public KeshtReciveController(IConfiguration configuration,IMemoryCache mc, IUnitOfWork context, ApplicationDbContex db, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager,IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // When the cache has no "year" entry, TryGetValue leaves _year at its default (null),
            // so it is reset to "" for the IsNullOrEmpty check in Index.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The Stimulsoft license is loaded only when this file exists under the content root;
            // otherwise construction goes on without it.
            string stimulsoftLicenceFilePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");

            if (System.IO.File.Exists(stimulsoftLicenceFilePath))
            {
                StiLicense.LoadFromFile(stimulsoftLicenceFilePath);
            }
        }
        #endregion
        #region TreeViewCreator
        /// <summary>
        /// Builds tree nodes in the shape id/parent/text: a root with id "1" and parent "#", then
        /// one node per chart member, whose parent is its JobsChartLevel. Node ids start from
        /// JobsChartID, and any clash is moved up in steps of 200, so the ids stay unique even when
        /// one job has several holders.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });
            List<JobsChartWithUserInfoViewModel> Members = _iletter.JobsChartWithUserInfo();
            foreach (var item in Members)
            {
                int ID = item.JobsChartID;
                // Example: if id 5 is already taken, the loop moves it to 205; if 205 is also
                // taken, it moves it to 405. It stops at the first free id.
                do
                {
                    ID += treeViewModels.Count(r => r.id == ID.ToString()) > 0 ? 200 : 0;
                } while (treeViewModels.Count(r => r.id == ID.ToString()) > 0);

                treeViewModels.Add(new TreeViewModel { id = ID.ToString(), parent = item.JobsChartLevel.ToString(), text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")" });
            }
            // Chart IDs of every job that currently has an active assignment (StstusEntesabJob),
            // serialized for the view.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }
        #endregion

        #region index
        /// <summary>
        /// Lists the current user's received kesht records, ten per page, newest KeshtID first; msg
        /// and msgError are passed through to the view as status banners.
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

            // The search inputs are copied to ViewBag before the date defaults below, so the form
            // shows blanks again instead of the default bounds.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // Empty dates are widened to Shamsi 1300/01/01–1500/01/01, which spans every realistic
            // record, before being converted to Gregorian for the query.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            var model = _iletter.MyKeshtRecive(_usermanager.GetUserId(HttpContext.User),
                ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                model = model.Where(r => r.YearZeraee == _year).ToList();
            }

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();
            // Single() throws unless the user has exactly one active job assignment.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            var Pages = new List<SelectListItem>();
            // Ceiling of count/10: 25 records give 2 + 1 = 3 pages. Zero records give 0 pages and
            // an empty dropdown.
            var CountPage = (model.Count() / 10) + (model.Count() % 10 == 0 ? 0 : 1);
            foreach (var item in Enumerable.Range(1, CountPage))
            {
                Pages.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
            }
            // Page 3 skips 20 rows and takes 10; StartIndex then becomes 21, for row numbering in
            // the view.
            model = model.OrderByDescending(l => l.KeshtID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = Pages;
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(model.OrderByDescending(l => l.KeshtID));
        }
        #endregion

        #region ReciveKesht

        [HttpGet]
        public IActionResult ReciveKesht(int KeshtID, string mainUserId)
        {
            // KeshtID 0 means no record was given, so the request goes to the error page instead
            // of the referral form.
            if (KeshtID == 0) return RedirectToAction("Error", "Home");
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // Tree node of the current user, worked out from the same chart data TreeViewCreator
            // uses, so the view can find the user's own position in the tree.
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_iletter.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));

            ViewBag.KeshtID = KeshtID;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReciveKesht");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveKesht(int KeshtID, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; each node id is mapped back
                // to a user through SendTreeUsers.UserOfNode. Malformed JSON throws and ends in
                // the "error" reply.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);

                if (selectedUsers.Count == 0)
                {
                    return Json(new Response<string> { message = "nouserselected" });
                }
                // Every selected user is checked before anything is written, so a duplicate
                // referral from this sender to any of them returns "repeat" with no rows created.
                foreach (var selectedUser in selectedUsers)
                {
                    string checkUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUser.id);
                    if (_context.KeshtReferalUW.Get(Rl => Rl.KeshtID == KeshtID && Rl.RecieveReferUserID == checkUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                        return Json(new Response<string> { message = "repeat" });
                }

                for (int i = 0; i < selectedUsers.Count(); i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    var existingReferals = _context.KeshtReferalUW.Get(Rl => ((Rl.KeshtID == KeshtID) && (Rl.RecieveReferUserID == recivedUserID) && (Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User))));

                    // The sender's own incoming referral for this kesht, if any, gets statusErja =
                    // true to show it was passed on; only the first matching row is changed. This
                    // runs again for each selected user.
                    string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    var keshtReferals = _db.Tbl_KeshtReferal
                        .Where(l => l.RecieveReferUserID == GetUserID && l.KeshtID == KeshtID);
                    var keshtReferal = keshtReferals.FirstOrDefault();

                    if (keshtReferals.Count() > 0)
                    {
                        keshtReferal.statusErja = true;
                        _db.Tbl_KeshtReferal.Attach(keshtReferal);
                        _db.Entry(keshtReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }

                    // Each new referral starts unread (ReadTypeRecive 0) and is saved on its own,
                    // so referrals saved earlier in the loop remain if a later one fails.
                    if (existingReferals.Count() == 0)
                    {
                        var model = new KeshtReferal()
                        {
                            KeshtID = KeshtID,
                            ReadTypeRecive = 0,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };

                        _context.KeshtReferalUW.Create(model);
                        _context.save();

                    }
                    else
                    {
                        return Json(new Response<string> { message = "repeat" });
                    }

                }
                return Json(new Response<string> { message = "ok" });

            }
            catch
            {
                // Any exception, including a failed save partway through the loop, gives the
                // "error" reply; rows already saved are not rolled back.
                return Json(new Response<string> { message = "error" });
            }


        }
        #endregion

        #region TaeedKesht

        /// <summary>
        /// Confirms a kesht for the signed-in user. The first incoming referral gets the receiving
        /// job and receiving signer; the first outgoing referral gets the sender job and sender
        /// signer. Both get statusTaeedRecive = true, and the user is then sent back to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedKesht(int KeshtID, string mainUserId, string loginjobId)
        {
            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = GetUserID;

            // Like Index, this needs exactly one active job for the user, or Single() throws
            // before any update.
            int userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            var receivedReferals = _db.Tbl_KeshtReferal.Where(l => l.KeshtID == KeshtID && l.RecieveReferUserID == GetUserID);
            var receivedReferal = receivedReferals.FirstOrDefault();
            if (receivedReferals.Count() > 0)
            {
                receivedReferal.ReciveJobID = userJobId.ToString();
                receivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                receivedReferal.statusTaeedRecive = true;
                _db.Tbl_KeshtReferal.Attach(receivedReferal);
                _db.Entry(receivedReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }

            var sentReferals = _db.Tbl_KeshtReferal.Where(l => l.KeshtID == KeshtID && l.ReferUserID == GetUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = userJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_KeshtReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            return RedirectToAction("Index");
        }
        #endregion

        #region ReadKesht

        /// <summary>
        /// Marks the user's first incoming referral for this kesht as read (ReadTypeRecive 0 → 1),
        /// then renders the daily kesht report as HTML, with the header values passed in the query.
        /// </summary>
        public IActionResult ReadKesht(int keshtid, string FullNamePeymankarKeshtDasti = "", string Manth = "", string Year = "")
        {
            if (keshtid == 0) return RedirectToAction("ErrorView", "Home");
            StiReport report = new StiReport();

            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var keshtReferals = _db.Tbl_KeshtReferal.Where(l => l.RecieveReferUserID == GetUserID && l.KeshtID == keshtid);
            var keshtReferal = keshtReferals.FirstOrDefault();
            if (keshtReferals.Count() > 0)
            {
                keshtReferal.ReadTypeRecive = 1;
                _db.Tbl_KeshtReferal.Attach(keshtReferal);
                _db.Entry(keshtReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }

            report["year"] = Year;
            report["month"] = Manth;
            report["FullNamePeymankarKeshtDasti"] = FullNamePeymankarKeshtDasti;
            // The report date is today's date as Shamsi yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);
            // Fonts are registered before the template is loaded so the report text can render in
            // them.
            StiFontCollection.AddFontFile(@"wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");

            // After loading the template, the connection string of its "ReportTaheeGhalamehKesht"
            // data source is replaced with the configured one. The cast throws if that entry is
            // missing or is not a SQL database.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKeshtRozanehReport.mrt"));

            var connectionstring = _configuration.GetConnectionString("Automation_EvdenoConnectionString");

            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalamehKesht"]).ConnectionString = connectionstring;

            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion
    }
}
