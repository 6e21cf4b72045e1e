/*
 * Serves the admin-area list of the signed-in user's TahieeGhalameh records, along with referring,
 * approving and printing them. Index pulls records from ILetterRepository by Shamsi date range and
 * search type, narrows them to the cached year and pages them ten at a time. Index and
 * ReferGalameh both call TreeViewCreator first, so the view has the job-chart tree to pick
 * recipients from. ReferallGalameh writes referral rows, TaeedGalameh records approval, and
 * ReadTaheeGhalameh renders a Stimulsoft report; each of these three first updates the user's
 * incoming send row.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Hosting;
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
    public class TahieeGhalamehListController : Controller
    {
        #region Constractor

        private readonly IMapper _mapper;
        /// <summary>
        /// Two data paths run side by side. The unit of work handles repository queries and
        /// referral inserts, while _db updates send and ghalameh rows directly, each update
        /// followed by its own SaveChanges.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;

        public TahieeGhalamehListController(IMemoryCache mc, IConfiguration configuration ,IUnitOfWork context, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration=configuration;
            // The year filter comes from the memory cache key "year". When the key is absent,
            // _year is empty, which Index treats as no year filter.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // The license file is optional: if it is not present, loading is skipped and the
            // constructor continues.
            string FontKey = System.IO.Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(FontKey))
            {
                StiLicense.LoadFromFile(FontKey);
            }
        }
        #endregion

        public void TreeViewCreator()
        {


            // Builds a flat node list in which each node names its parent id. The fixed node "1"
            // with parent "#" is the top of the tree.
            List<TreeViewModel> treeNodes = new List<TreeViewModel>();
            treeNodes.Add(new TreeViewModel() { id = "1", text = "مدیرعامل", parent = "#" });
            var jobsWithUsers = _iletter.JobsChartWithUserInfo();
            foreach (var item in jobsWithUsers)
            {
                // Several users can share one job chart ID, but node ids must be unique, so a
                // clashing id moves up by 200 until it is free. For example, three users on job 5
                // get ids "5", "205" and "405". The parent stays JobsChartLevel, so shifted nodes
                // sit in the same place.
                int nodeId = item.JobsChartID;
                while (treeNodes.Count(r => r.id == nodeId.ToString()) > 0)
                {
                    nodeId = nodeId + 200;
                }
                treeNodes.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });

            }
            // ReservedJobList holds the job ids that have an active assignment. It and JobJson are
            // serialized to JSON strings for the view's script.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }

        #region Index
        /// <summary>
        /// Compared against YearZeraee in Index; an empty value means every year is shown.
        /// </summary>
        private string _year;

        public IActionResult Index(byte searchTypeselected = 0,//0...RequestNumber 1..RequestDateShamsi 2..Subject 3..SenderName 4..BuyGroup 5..IsUrgent 6..CreateDateShamsi 7..Attachment
           string inputsearch = "",//مقداری که برای جستجو تایپ می شود
           string fromdate = "",//تاریخ شروع تقویم جستجو براساس تاریخ نامه
           string todate = "",//تاریخ پایان تقویم جستجو براساس تاریخ نامه
           int page = 1,
           string msg = null, string msgError = null)
        {

            // Lets a redirect carry a success or error message into the view through the query
            // string.
            if (msg != null)
            {
                ViewBag.Message = msg;
            }
            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }
            // The raw inputs are echoed back before the date defaults below apply, so empty dates
            // stay empty in the form.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // Empty dates widen to the Shamsi range 1300/01/01 to 1500/01/01, which places no
            // practical limit on the letter date.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            var ghalamehList = _iletter.MyTaheeGhalameh(_usermanager.GetUserId(HttpContext.User),
                ConvertDateTime.ConvertShamsiToMiladi(fromdate)//تاریخ شروع لیست نامه ها
                , ConvertDateTime.ConvertShamsiToMiladi(todate),//تاریخ پایان لیست نامه ها
                searchTypeselected,//دسته جستجو
                inputsearch//متن جستجو
                );
            ViewBag.year = _year;
            // The year filter runs in memory after the repository query and before paging, so the
            // page count reflects the filtered list.
            if (!string.IsNullOrEmpty(_year))
            {
                ghalamehList = ghalamehList.Where(r=>r.YearZeraee==_year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Single needs exactly one active job assignment for the current user; with none or
            // several it throws.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s=>s.jobsChartID).Single();
            List<SelectListItem> pages = new List<SelectListItem>();
            // The page count is the ceiling of count/10. For example, 25 records give 2 + 1 = 3
            // pages, 30 give 3 + 0 = 3, and an empty list gives none. An option is marked selected
            // when it equals the requested page.
            for (int i = 1; i <= (ghalamehList.Count() / 10 + (ghalamehList.Count() % 10 == 0 ? 0 : 1)); i++)
                pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            // Records are sorted newest GalamehID first, and then the requested slice is taken:
            // page 3 skips 20 and takes up to 10. StartIndex is 21 for page 3, so row numbers
            // continue across pages.
            ghalamehList = ghalamehList.OrderByDescending(l => l.GalamehID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            ViewBag.StartIndex = (page - 1) * 10 + 1;

            return View(ghalamehList.OrderByDescending(l => l.GalamehID));
        }
        #endregion

        #region Create And Sent Allameh
        [HttpGet]
        public IActionResult ReferGalameh(int GalamehID, string mainUserId, int jobid_recive, string jobid_sender)
        {

            // A GalamehID of 0 means none was supplied and leads to the error page. Otherwise the
            // referral dialog is returned as a partial view, with userNodeId giving the user's own
            // node in the same job-chart data.
            if (GalamehID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_iletter.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));

            ViewBag.GalamehID = GalamehID;
            ViewBag.mainUserId = mainUserId;
            ViewBag.jobid_recive = jobid_recive;
            return PartialView("_ReferGalameh");

        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallGalameh(int GalamehID, string SelectedUserToRefer, int jobid_recive,string mainUserId, string Description, string getjobsChartID)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes. The dialog receives a JSON
                // status of nouserselected, repeat, ok or error.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedUsers.Count == 0)
                {
                    return Json(new { data = "nouserselected" });
                }
                // This first pass checks every recipient before anything is written. If the
                // current user already referred this GalamehID to any of them, the whole request
                // returns repeat and creates no rows.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    // UserOfNode turns a tree node id, including one shifted by 200 in
                    // TreeViewCreator, back into a user id.
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    if (_context.TahieeGhalamehReferalUW.Get(Rl => Rl.GalamehID == GalamehID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new { data = "repeat" });
                    }
                }
                // This second pass writes one referral per recipient and saves inside each
                // iteration. If a later recipient throws, the earlier referrals stay stored and
                // the response is error.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedUsers[i].id);
                    var existingRefers = _context.TahieeGhalamehReferalUW.Get(Rl => Rl.GalamehID == GalamehID && Rl.RecieveReferUserID == recivedUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    var senderJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                    if (existingRefers.Count() == 0)
                    {
                        //ارجاع نامه در جدول تات ارجاع
                        TahieeGhalamehReferal ghalamehReferal = new TahieeGhalamehReferal
                        {
                            GalamehID = GalamehID,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = senderJobId.ToString(),
                            ReferDate = System.DateTime.Now,
                            Description = Description
                        };
                        // The user's own incoming send row for this GalamehID is flagged
                        // statusErsal to mark it as passed on. With several recipients, it is set
                        // again to the same value on each iteration.
                        var ghalamehSend = _db.Tbl_TahieeGhalamehSend.Where(l => l.GalamehID == GalamehID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).FirstOrDefault();
                        if (ghalamehSend != null)
                        {
                            ghalamehSend.statusErsal = true;
                            _db.Tbl_TahieeGhalamehSend.Attach(ghalamehSend);
                            _db.Entry(ghalamehSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }
                        // When the sender's active job chart ID is 8, 10 or 11, the ghalameh row
                        // gets SendModiriyat = 1; all three branches apply the same update. The
                        // Count check skips a missing row, where FirstOrDefault would give null.
                        if (senderJobId == 8)
                        {
                            var ghalameh = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).FirstOrDefault();
                            if (_db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).Count() > 0)
                            {
                                ghalameh.SendModiriyat = 1;
                                _db.Tbl_TahieeGhalameh.Attach(ghalameh);
                                _db.Entry(ghalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }

                        }
                        if (senderJobId == 10)
                        {
                            
                            var ghalameh = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).FirstOrDefault();
                            if (_db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).Count() > 0)
                            {
                                ghalameh.SendModiriyat = 1;
                                _db.Tbl_TahieeGhalameh.Attach(ghalameh);
                                _db.Entry(ghalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }

                        }

                        if (senderJobId == 11)
                        {

                            var ghalameh = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).FirstOrDefault();
                            if (_db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID).Count() > 0)
                            {
                                ghalameh.SendModiriyat = 1;
                                _db.Tbl_TahieeGhalameh.Attach(ghalameh);
                                _db.Entry(ghalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }

                        }
                        // The referral is committed by the unit of work's own save, separately
                        // from the _db saves above.
                        _context.TahieeGhalamehReferalUW.Create(ghalamehReferal);

                        _context.save();
                    }
                    else
                    {
                        // If two selected nodes map to the same user, the second one finds the row
                        // saved in the previous iteration. It returns repeat after the first
                        // referral is already stored.
                        return Json(new { data = "repeat" });

                    }
                }


                return Json(new { data = "ok" });

            }
            catch
            {
                // Any exception, including malformed JSON in SelectedUserToRefer, comes back as an
                // error status rather than an HTTP failure.
                return Json(new { data = "error" });
            }
        }
        #endregion

        #region Taeed Galameh
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedGalameh(int GalamehID, string mainUserId, string loginjobId)
        {
            // Only the first matching rows are changed: the user's incoming send row gets
            // statusTaeed, and the first referral the user sent for this GalamehID records them as
            // UserSenderSignaturID. Each step is skipped when its row is absent.
            var sentReferals = _db.Tbl_TahieeGhalamehReferal.Where(l => l.GalamehID == GalamehID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User));
            var sentReferal = sentReferals.FirstOrDefault();
            var ghalamehSends = _db.Tbl_TahieeGhalamehSend.Where(l => l.GalamehID == GalamehID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var ghalamehSend = ghalamehSends.FirstOrDefault();
            if (ghalamehSend != null)
            {
                ghalamehSend.statusTaeed = true;
                _db.Tbl_TahieeGhalamehSend.Attach(ghalamehSend);
                _db.Entry(ghalamehSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            //تغییر در جدول تات ارجاع
            if (sentReferals.Count() > 0)
            {
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);

                _db.Tbl_TahieeGhalamehReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }



            return RedirectToAction("Index");
        }
        #endregion

        #region ReportTahieeGhalameh

        public IActionResult ReadTaheeGhalameh(int GalamehID, string FullNamePeymankar = "", string Month = "", string Year = "")
        {
            // A GalamehID of 0 means none was supplied and leads to the error view. Opening the
            // report marks the user's incoming send row as read before anything is rendered.
            if (GalamehID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var ghalamehSends = _db.Tbl_TahieeGhalamehSend.Where(l => l.GalamehID == GalamehID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var ghalamehSend = ghalamehSends.FirstOrDefault();
            if (ghalamehSend != null)
            {
                ghalamehSend.ReadType = true;
                _db.Tbl_TahieeGhalamehSend.Attach(ghalamehSend);
                _db.Entry(ghalamehSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            StiReport report = new StiReport();
            // GetuserId maps the Identity id to the repository's user id, and the info for that id
            // fills the TaheeReport variable.
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var ghalamehReport = _iletter.Vw_ReportTahieeGhalamehView(GalamehID);
            // Year, Month and FullNamePeymankar pass straight from the query string into report
            // variables.
            report["yearTahee"] = Year;
            report["monthTahee"] = Month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now,"yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            StiImage image = new StiImage();
            // The creator's signature image is read from disk by the file name in the report view
            // row; Image.FromFile throws if that file does not exist.
            image.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + ghalamehReport.SignatureCreator);
            report["signatureCreator"] = image.Image;
            // The fonts are registered with Stimulsoft before the template loads.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportRozanehTaheeGhalameh.mrt"));

            // The connection string of the template's ReportTaheeGhalameh data source is replaced
            // at runtime from configuration. The cast requires that source to be an SQL database.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            var sqlDatabase = (StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalameh"];
            sqlDatabase.ConnectionString = connectionString;

            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion
    }
}
