/*
 * Serves the AdminArea screens for Kesht records: a paged, filtered list, a partial view for
 * referring a record to other users, the POST that stores those referrals, the TaeedKesht POST,
 * and an HTML report of one record. Index and ReferKesht both call TreeViewCreator, which puts a
 * JSON job tree and the reserved job ids into ViewBag for the views. ReferallKesht, TaeedKesht and
 * ReadKesht each set a flag (statusErsal, statusTaeed or ReadType) on the current user's
 * Tbl_KeshtSend row when that row exists. The year read from the memory cache in the constructor
 * narrows the list, and the Stimulsoft license is loaded before any report is built.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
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
using System.Web;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class KeshtListController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Year filter read once per request from the memory cache; an empty string means Index
        /// shows records of every YearZeraee.
        /// </summary>
        string _year;
        public KeshtListController(IConfiguration configuration, IUnitOfWork context, ILetterRepository iletter, IMapper mapper, IMemoryCache mc, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;
            // A missing "year" cache entry leaves _year as "" rather than null, so Index can test
            // it with string.IsNullOrEmpty.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The license is loaded only if the key file is present; without it Stimulsoft still
            // runs but unlicensed.
            string path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        /// <summary>
        /// Builds a flat node list (id, parent, text) with a fixed root "1" marked by parent "#",
        /// one node per job/user row, and serializes it to ViewBag.JobJson; the views read it
        /// together with ViewBag.ReservedJobList.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewlist = new List<TreeViewModel>();
            treeViewlist.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });
            var jobs = _iletter.JobsChartWithUserInfo();
            foreach (var item in jobs)
            {
                int nodeId = item.JobsChartID;
                // Node ids must be unique, so a repeated JobsChartID is shifted by 200 until free:
                // a second row for job 5 becomes 205, a third 405, and a job with id 1 becomes 201
                // because the root already holds "1".
                while (treeViewlist.Where(s => s.id == nodeId.ToString()).Count() > 0)
                {
                    nodeId += 200;
                }
                // Parent is taken from JobsChartLevel unchanged, so children always hang under the
                // unshifted id, never under a node that was moved by +200.
                treeViewlist.Add(new TreeViewModel
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }
            // تنظیم نقش های کاربران
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewlist);
        }
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1, string msg = null, string msgError = null)
        {
            if (msg != null) ViewBag.Message = msg;
            if (msgError != null) ViewBag.MessageError = msgError;
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // The ViewBag values above keep what the user typed; only the query gets the wide
            // Shamsi range 1300/01/01–1500/01/01, which in effect turns off an empty date bound.
            if (fromdate == "" || fromdate == null) fromdate = "1300/01/01";
            if (todate == "" || todate == null) todate = "1500/01/01";
            var dto_keshtlist = _iletter.MyKesht(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                dto_keshtlist = dto_keshtlist.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Single needs exactly one active job assignment (StstusEntesabJob true) for the
            // logged-in user; none or several throws.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            #region paging And Get

            List<SelectListItem> Pages = new List<SelectListItem>();
            // Page count is the ceiling of count/10: 23 records give 23/10 = 2 plus 1 for the
            // remainder 3, so pages 1–3, with the requested page marked selected.
            foreach (int i in Enumerable.Range(1, (dto_keshtlist.Count() / 10 + ((dto_keshtlist.Count() % 10 == 0) ? 0 : 1))))
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), (i == page)));
            }
            // The page slice is taken after the year filter and after the page list is built, so
            // both reflect the same filtered set; page 3 of 23 skips 20 and returns 3 rows.
            dto_keshtlist = dto_keshtlist.OrderByDescending(l => l.KeshtID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = Pages;
            // Row numbering for the view: page 2 starts at 11.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            #endregion
            return View(dto_keshtlist.OrderByDescending(l => l.KeshtID));
        }
        [HttpGet]
        public IActionResult ReferKesht(int KeshtID, string mainUserId, int jobid_recive, string jobid_sender)
        {
            // A KeshtID of 0 means no record was bound from the query string, so the partial is
            // not built.
            if (KeshtID == 0) return RedirectToAction("Error", "Home");
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // userNodeId is the current user's node in the same tree that TreeViewCreator builds,
            // so the view can locate the sender among the nodes.
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_iletter.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));
            ViewBag.KeshtID = KeshtID;
            ViewBag.mainUserId = mainUserId;
            ViewBag.jobid_recive = jobid_recive;
            return PartialView("_ReferKesht");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallKesht(int KeshtID, string SelectedUserToRefer, int jobid_recive, string mainUserId, string Description, string getjobsChartID)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes from the view; malformed or
                // null JSON falls into the catch and yields State "error".
                var usertorefer = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (usertorefer.Count == 0) { return Json(new { State = "nouserselected" }); }
                // First pass only checks: if the current user has already referred this KeshtID to
                // any selected receiver, "repeat" is returned before any row is written.
                for (int i = 0; i < usertorefer.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), usertorefer[i].id);
                    if (_context.KeshtReferalUW.Get(Rl => Rl.KeshtID == KeshtID && Rl.RecieveReferUserID == recivedUserID &&
                    Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0) { return Json(new { State = "repeat" }); }
                }
                // Second pass writes one KeshtReferal per selected node, mapping each node id back
                // to a user through UserOfNode.
                for (int i = 0; i < usertorefer.Count; i++)
                {
                    string recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), usertorefer[i].id);
                    var takrar = _context.KeshtReferalUW.Get(Rl => Rl.KeshtID == KeshtID && Rl.RecieveReferUserID == recivedUserID &&
                    Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    // The sender's job id comes from the same single active assignment as in Index
                    // and decides below whether SendModiriyat is set.
                    int SenderJobID = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                    if (takrar.Count() == 0)
                    {
                        var dto_refer = new KeshtReferal { KeshtID = KeshtID, mainUserID = mainUserId, ReferUserID = _usermanager.GetUserId(HttpContext.User), RecieveReferUserID = recivedUserID, SenderJobID = SenderJobID.ToString(), ReferDate = DateTime.Now, Description = Description };
                        // Only the current user's own received Tbl_KeshtSend row for this KeshtID
                        // gets statusErsal, and it is saved before the referral itself.
                        var send = _db.Tbl_KeshtSend.Where(l => l.KeshtID == KeshtID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User)).FirstOrDefault();
                        if (send != null)
                        {
                            send.statusErsal = true;
                            _db.Tbl_KeshtSend.Attach(send);
                            _db.Entry(send).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }
                        #region آپدیت مشاهده کنندگان
                        // Senders with job id 8, 10 or 11 mark the Kesht row with SendModiriyat =
                        // 1; any other job leaves it unchanged.
                        if (SenderJobID == 8)// مدیر عامل
                        {
                            var kesht = _db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID);
                            if (_db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID).Count() > 0)
                            {
                                kesht.FirstOrDefault().SendModiriyat = 1;
                                _db.Tbl_Kesht.Attach(kesht.FirstOrDefault());
                                _db.Entry(kesht.FirstOrDefault()).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        if (SenderJobID == 10)// مدیر مالی
                        {
                            var kesht = _db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID);

                            if (_db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID).Count() > 0)
                            {
                                kesht.FirstOrDefault().SendModiriyat = 1;
                                _db.Tbl_Kesht.Attach(kesht.FirstOrDefault());
                                _db.Entry(kesht.FirstOrDefault()).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        if (SenderJobID == 11)// مدیر بازرسی
                        {
                            var kesht = _db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID); ;

                            if (_db.Tbl_Kesht.Where(l => l.KeshtID == KeshtID).Count() > 0)
                            {
                                kesht.FirstOrDefault().SendModiriyat = 1;
                                _db.Tbl_Kesht.Attach(kesht.FirstOrDefault());
                                _db.Entry(kesht.FirstOrDefault()).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }
                        #endregion
                        // The referral is saved through the unit of work, separately from the _db
                        // saves above, so those flag updates persist even if this save throws.
                        _context.KeshtReferalUW.Create(dto_refer);
                        _context.save();
                    }
                    else { return Json(new { State = "repeat" }); }
                }
                return Json(new { State = "ok" });
            }
            catch { return Json(new { State = "error" }); }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedKesht(int KeshtID, string mainUserId, string loginjobId)
        {
            // Only the first referral this user sent for the record is signed; keshtReferals is
            // re-queried by Count below, so an empty result skips the update.
            var keshtReferals = _db.Tbl_KeshtReferal.Where(l => l.KeshtID == KeshtID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User));
            var keshtReferal = keshtReferals.FirstOrDefault();
            var keshtSends = _db.Tbl_KeshtSend.Where(l => l.KeshtID == KeshtID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var keshtSend = keshtSends.FirstOrDefault();
            // Sets statusTaeed on the current user's received send row, if one exists, and then
            // saves it.
            if (keshtSend != null)
            {
                keshtSend.statusTaeed = true;
                _db.Tbl_KeshtSend.Attach(keshtSend);
                _db.Entry(keshtSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            // Stamps the current user as signer on that referral; the two saves are independent,
            // so either can happen without the other.
            if (keshtReferals.Count() > 0)
            {
                keshtReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                _db.Tbl_KeshtReferal.Attach(keshtReferal);
                _db.Entry(keshtReferal).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }

            return RedirectToAction("Index");
        }
        public IActionResult ReadKesht(int keshtid, string FullNamePeymankarKeshtDasti="",string Manth="" , string Year="")
        {
            // ReadKesht redirects to ErrorView, while ReferKesht uses Error, when the id is 0.
            if (keshtid == 0) return RedirectToAction("ErrorView", "Home");
            var report = new StiReport();
            string tahayyodkonande_user = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var keshtReport = _iletter.Vw_ReportKeshtViewModel(keshtid);
            #region update status readtype
            // Opening the report counts as reading: ReadType is set on the current user's send row
            // before the report is built.
            var keshtSends = _db.Tbl_KeshtSend.Where(l => l.KeshtID == keshtid && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var keshtSend = keshtSends.FirstOrDefault();
            if (keshtSend != null)
            {
                keshtSend.ReadType = true;
                _db.Tbl_KeshtSend.Attach(keshtSend);
                _db.Entry(keshtSend).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                _db.SaveChanges();
            }
            #endregion
            #region VaribleReport
            // These named variables must match variables defined in the .mrt template; the year,
            // month and contractor name come straight from the query string with "" as default.
            report["year"] =Year;
            report["month"] = Manth ;
            report["FullNamePeymankarKeshtDasti"] = FullNamePeymankarKeshtDasti;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(tahayyodkonande_user);
            StiImage signatureCreator = new StiImage();
            // The signature file name comes from the report view model, and Image.FromFile throws
            // if that file is not under wwwroot/Upload/SignatureImage.
            signatureCreator.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + keshtReport.SignatureCreator);
            report["signatureCreator"] = signatureCreator.Image;
            // Fonts are registered with Stimulsoft before the report is loaded so that the Persian
            // text renders with them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            #endregion
            // The template is loaded after the variables are set on the report.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKeshtRozanehReport.mrt"));
            #region Connection String for DataBase
            // The template's data source named ReportTaheeGhalamehKesht is pointed at the app's
            // configured connection string, replacing whatever the .mrt holds.
            string ConnectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalamehKesht"]).ConnectionString = ConnectionString;
            #endregion
            // The report is rendered and returned as HTML, not as a file download.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
