/*
 * Serves the admin-area pages for received Abyari records. Index lists the items for the logged-in
 * user with date, search and crop-year filters and ten-per-page paging. TreeViewCreator fills
 * ViewBag with the job-chart tree that the referral dialog picks recipients from. The GET
 * ReciveAbyari opens that dialog and its POST creates AbyariReferal rows from the current user to
 * each chosen node, while TaeedAbyari stamps the user's job and id onto their received and sent
 * referrals. ReadAbyari and ReadAbyariKodDahi render Stimulsoft reports as PDF or HTML and mark
 * the user's referral read along the way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Base;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariReciveController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;


        /// <summary>
        /// Crop year taken from the shared memory cache under the key "year"; an empty string means
        /// Index applies no year filter.
        /// </summary>
        private string _year;
        public AbyariReciveController(IConfiguration configuration, IMemoryCache mc,
            IUnitOfWork context, ApplicationDbContex db, ILetterRepository iletter, IMapper mapper,
            UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;
            _configuration = configuration;

            // TryGetValue leaves _year null on a miss, so it is reset to "" so that later string
            // checks treat a missing year the same as an empty one.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }


            // The report license is loaded on every controller construction when the key file
            // exists; without the file the constructor simply skips this step.
            var path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }


        // GET: AbyariReciveController
        public IActionResult Index(byte searchTypeselected = 0,string inputsearch="", string fromdate="", string todate="",int page = 1)
        {
            // ViewBag keeps the raw inputs before the defaults below replace them, so the search
            // form shows empty date boxes rather than the fallback dates.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            
            // Empty or null dates fall back to a very wide Shamsi range, so an unset bound never
            // filters anything out.
            if (fromdate == "" || fromdate == null) fromdate = "1300/01/01";
            if (todate == "" || todate == null) todate = "1500/01/01";
            List<ReciveAbyariSabtViewModel> Abyaries = _iletter.ReciveAbyari(_usermanager.GetUserId(HttpContext.User),ConvertDateTime.ConvertShamsiToMiladi(fromdate),ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;

            // The year filter runs in memory on the repository's result, after the date and text
            // filters have already been applied.
            if (!string.IsNullOrEmpty(_year))
            {
                Abyaries = Abyaries.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList =
               JsonConvert.SerializeObject(_context.jobsChartUW.Get(orderBy: j => j.OrderBy(x => x.jobsChartID)).Select(j => j.jobsChartID).ToList());

            TreeViewCreator();

            // Single throws if the user has zero or more than one active job assignment
            // (StstusEntesabJob true), so the page fails for such users.
            ViewBag.userJobId =_context.userjobUW.Get(filter: u=>u.UserID==_usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob==true).Select(s => s.jobsChartID).Single();

            var Counter = Abyaries.Count();
            List<SelectListItem> Pages = new List<SelectListItem>();
            // Page count is a ceiling division by ten: for 23 items, 23 / 10 = 2 plus 1 for the
            // remainder gives 3 pages, and the requested page is marked selected.
            for (int i = 1; i <= (Counter / 10) + ((Counter % 10) == 0 ? 0 : 1); i++)
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            // Sorting newest AbyariID first and then skipping is what makes the paging stable;
            // page 3 of 23 items skips 20 and takes the last 3.
            Abyaries = Abyaries.OrderByDescending(l => l.AbyariID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = Pages;
            // StartIndex is the running row number of the first row on the page, for example 21 on
            // page 3.
            ViewBag.StartIndex = (page - 1) * 10 + 1;
            return View(Abyaries.OrderByDescending(l => l.AbyariID));
        }


        /// <summary>
        /// Builds a flat node list in the shape of a jsTree-style tree, with "#" as the parent of
        /// the root, and stores it as JSON in ViewBag.JobJson together with the ids of all occupied
        /// jobs.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            // The fixed root takes id "1", so a job whose chart id is 1 is pushed to a different
            // id by the loop below.
            treeViewModels.Add(new TreeViewModel() { id = "1", text = "مدیرعامل", parent = "#" });

            var jobs = _iletter.JobsChartWithUserInfo();
            foreach (var item in jobs)
            {
                var nodeId = item.JobsChartID;
                // A job may appear once per user holding it, so a repeated id is moved up by 200
                // until it is free: job 5 seen twice gives 5 and then 205, and a third time gives
                // 405. Tree ids therefore need not equal chart ids, which the POST action depends
                // on when it maps node ids back to users.
                do
                {
                    nodeId += treeViewModels.Where(r => r.id == nodeId.ToString()).Count() > 0 ? 200 : 0;
                }
                while (treeViewModels.Where(r => r.id == nodeId.ToString()).Count() > 0);

                // The parent is the job's JobsChartLevel rather than a tree id, so children link
                // to the original chart id even when their own id was shifted.
                treeViewModels.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }
            // Lists the job ids with an active assignment, so the view can tell occupied posts
            // from vacant ones.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(filter: uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());

            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAbyari(int AbyariID, string mainUserId, string loginjobId)
        {
            // GetUserID is the id returned by the repository for the Identity user, and it is the
            // value matched against the referral user columns below.
            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = GetUserID;

            // Same Single lookup as in Index: the action throws unless exactly one active job
            // assignment exists.
            int userJobId = _context.userjobUW.Get(filter:u=>u.UserID==_usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob==true).Select(s => s.jobsChartID).Single(); // کد فعلی پست کاربر لاگین شده


            // Count and FirstOrDefault each run a separate query; only the first matching referral
            // is updated even when several match.
            var receivedReferals = _db.Tbl_AbyariReferal.Where(l => l.AbyariID == AbyariID && l.RecieveReferUserID == GetUserID);
            var receivedReferal = receivedReferals.FirstOrDefault();

            // Marks the referral this user received: it records the receiver's job, the Identity
            // user id as the receive signature and the approval flag.
            if (receivedReferals.Count() > 0)
            {
                receivedReferal.ReciveJobID = userJobId.ToString();
                receivedReferal.UserReciveSignaturID = _usermanager.GetUserId(HttpContext.User);
                receivedReferal.statusTaeedRecive = true;
                _db.Tbl_AbyariReferal.Attach(receivedReferal);
                _db.Entry(receivedReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            // Then, independently of the first step, the referral this user sent for the same item
            // gets the sender's job and signature id; either step may find nothing and be skipped.
            var sentReferals = _db.Tbl_AbyariReferal.Where(l => l.AbyariID == AbyariID && l.ReferUserID == GetUserID);
            var sentReferal = sentReferals.FirstOrDefault();
            if (sentReferals.Count() > 0)
            {
                sentReferal.SenderJobID = userJobId.ToString();
                sentReferal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                // The sent referral sets the same statusTaeedRecive flag as the received one.
                sentReferal.statusTaeedRecive = true;
                _db.Tbl_AbyariReferal.Attach(sentReferal);
                _db.Entry(sentReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            return RedirectToAction("Index");
        }

        public IActionResult ReadAbyari(int abyariId)
        {

            // Id 0 is what model binding yields when abyariId is missing or not a number, so such
            // requests go to the error page before any write.
            if (abyariId == 0) return RedirectToAction("ErrorView", "Home");

            // The read status is updated before the report is built, so it changes even if the
            // report later fails.
            _iletter.UpdateAbyariListStatusReciveRead(abyariId);

            StiReport report = new StiReport();
            AbyariSabtViewModel abyari = _iletter.ReadAbyari(abyariId);

            // Report variables are set by name and must match the variables defined in the .mrt
            // template loaded below.
            report["DateEmroz"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["NumberMazraee"] = abyari.NumberMazraee;
            report["Hektar"] = abyari.HektarKeshtShodeh;
            report["Variteh"] = abyari.Variteh;
            report["Sen"] = abyari.NameSen;
            report["office"] = abyari.NameOffice;
            report["fullname"] = abyari.FullNamePey;
            report["mojre"] = abyari.Mojri;
            report["operation"] = abyari.Operation;
            report["AbEmroz"] = abyari.EmrozAbyari;
            report["jarimehAb"] = abyari.JarimehAbyari;
            report["AbTaEmroz"] = abyari.TaEmrozAbyari;
            report["HektarTakmiliAb"] = abyari.Abyaritakmily;
            report["RandAb"] = abyari.RandAbyari;
            report["RandAbTakmili"] = abyari.RandTakmilyAbyari;
            report["KodEmroz"] = abyari.EmrozCod;
            report["Jarmimehkod"] = abyari.JarimehCood;
            report["KodTaEmroz"] = abyari.TaEmrozCodDahi;
            report["hektarTakmiliKod"] = abyari.KodTakmili;
            report["RandKodDahi"] = abyari.RandkodDahi;
            report["RandTakmili"] = abyari.RandTakmilyKodDahi;
            report["MizanKodDahi"] = abyari.MizanKoddahi;
            report["NobatKodDahi"] = abyari.NobatKodDahi;
            report["TarmimSarFaro"] = abyari.TarmimSarfaroo;
            report["VajiAlafHarz"] = abyari.VajinAlafHarz;
            report["FullNameCreator"] = abyari.Family_creator;

            // Receiver and sender names, jobs and signature images are added only when both the
            // user id and the signature are present; otherwise those report variables stay unset.
            if (abyari.GetUserID_recive != null && abyari.SignatureRecive != null)
            {
                report["JobNameRecive"] = _iletter.GetUserJob(abyari.UserID_recive);
                report["FullNameRecive"] = _iletter.GetuserIdInfo(abyari.GetUserID_recive);

                var imageReport = new StiImage();
                // Image.FromFile throws if the resolved signature file is not under
                // wwwroot/Upload/SignatureImage, which ends the request with an exception.
                imageReport.Image = System.Drawing.Image.FromFile(("wwwroot/Upload/SignatureImage/" + _iletter.GetUserSignature(abyari.SignatureRecive)));
                report["signatureRecive"] = imageReport.Image;
            }
            if (abyari.GetUserID_Sender != null && abyari.SignatureSender != null)
            {
                report["JobNameSender"] = _iletter.GetUserJob(abyari.UserID_Sender);
                report["FullNameSender"] = _iletter.GetuserIdInfo(abyari.GetUserID_Sender);


                var imageReport = new StiImage();
                imageReport.Image = System.Drawing.Image.FromFile(("wwwroot/Upload/SignatureImage/" + _iletter.GetUserSignature(abyari.SignatureSender)));
                report["signatureSender"] = imageReport.Image;
            }

            report["JobNameCreator"] = abyari.JobNameCreator;

            // TaheeReport names the user who is producing the report, not its creator.
            var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);



            var signatureCreator = new StiImage();
            // The creator's signature is loaded with no presence check, so the report depends on
            // SignatureCreator naming an existing file.
            signatureCreator.Image = System.Drawing.Image.FromFile(("wwwroot/Upload/SignatureImage/" + abyari.SignatureCreator));
            report["signatureCreator"] = signatureCreator.Image;
            // Fonts are registered before the template is loaded so the text in the template
            // renders with them in the output.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRozanehJaDid.mrt"));
            // The template load comes after the variables are set; PrintAsPdf then renders the
            // report as a PDF response.
            return StiNetCoreReportResponse.PrintAsPdf(report);

        }



        //---------------- Recive Abyari ----------------
        [HttpGet]
        public IActionResult ReciveAbyari(int AbyariID, string mainUserId)
        {

            // A missing or zero id redirects to Home/Error, while the report actions use
            // Home/ErrorView.
            if (AbyariID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList =
               JsonConvert.SerializeObject(_context.jobsChartUW.Get(orderBy: j => j.OrderBy(x => x.jobsChartID)).Select(j => j.jobsChartID).ToList());

            TreeViewCreator();

            // The current job id and the node tree from TreeViewCreator feed the partial dialog in
            // which recipients are chosen.
            ViewBag.userJobId = _context.userjobUW.Get(filter: u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.AbyariID = AbyariID;
            ViewBag.mainUserId = mainUserId;

            return PartialView("_ReciveAbyari");
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReciveAbyari(int AbyariID, string SelectedUserToRefer, string mainUserId, string Description, string userJobId)
        {
            try
            {
                // SelectedUserToRefer is a JSON array of tree nodes; a null, malformed or "null"
                // value throws here or on Count and ends in the "error" reply.
                List<TreeViewModel> Users = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);

                if (Users.Count == 0)
                {
                    return Json(new BinaryOutoutModel<string>("nouserselected"));
                }
                // This first pass only checks the data: if any chosen recipient already has a
                // referral from this user for the item, "repeat" is returned before anything is
                // written.
                for (int i = 0; i < Users.Count; i++)
                {
                    // The node id is resolved against the job list with user info, and the value
                    // returned is stored as the receiving user's id.
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), Users[i].id);
                    if (_context.AbyariReferealUW.Get(filter: Rl => Rl.AbyariID == AbyariID && Rl.RecieveReferUserID == recivedUserID
                            && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new BinaryOutoutModel<string>("repeat"));
                    }
                }
                // The second pass does the writes; each recipient is saved on its own, so an
                // exception midway leaves the earlier referrals saved.
                for (int i = 0; i < Users.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), Users[i].id);

                    var AbyariReciveReferal = _context.AbyariReferealUW.Get(filter: Rl => Rl.AbyariID == AbyariID && Rl.RecieveReferUserID == recivedUserID
                            && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));

                    var GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    // The user's own incoming referral for this item is flagged statusErja,
                    // meaning it has been passed on; this runs on every pass, so the same flag is
                    // written once per recipient.
                    var AbyariReferalList = _db.Tbl_AbyariReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AbyariID == AbyariID);
                    var abyariReferal = AbyariReferalList.FirstOrDefault();
                    if (AbyariReferalList.Count() > 0)
                    {
                        abyariReferal.statusErja = true;
                        _db.Tbl_AbyariReferal.Attach(abyariReferal);
                        _db.Entry(abyariReferal).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                    // A new referral starts as unread (Nakhande) and keeps mainUserId from the
                    // first referral chain along with the sender's job id posted by the dialog.
                    if (AbyariReciveReferal.Count() == 0)
                    {
                        AbyariReferal AbyariReferal_Model = new AbyariReferal()
                        {
                            AbyariID = AbyariID,
                            ReadTypeRecive = (byte)ReadAbyariType.Nakhande,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = userJobId,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };
                        _context.AbyariReferealUW.Create(AbyariReferal_Model);
                        _context.save();
                    }
                    else
                    {
                        return Json(new BinaryOutoutModel<string>("repeat"));
                    }
                }
                return Json(new BinaryOutoutModel<string>("ok"));

            }
            catch
            {
                // Any exception, from deserialization or from saving, is reported to the client
                // only as "error".
                return Json(new BinaryOutoutModel<string>("error"));

            }
        }



        /// <summary>
        /// FullNamePeymankar, monthReport and yearReport go into the report only as display
        /// variables; the report's data comes from the database connection set below.
        /// </summary>
        public IActionResult ReadAbyariKodDahi(int AbyariID, string FullNamePeymankar = "", string monthReport = "", string yearReport = "")
        {

            if (AbyariID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            StiReport report = new StiReport();

            string GetUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            AbyariSabtViewModel abyari = _iletter.ReadAbyariReport(AbyariID);

            // Opening this report marks the user's received referral as read by setting
            // ReadTypeRecive to 1.
            var abyariReferals = _db.Tbl_AbyariReferal.Where(l => l.RecieveReferUserID == GetUserID && l.AbyariID == AbyariID);
            var abyariReferal = abyariReferals.FirstOrDefault();
            if (abyariReferals.Count() > 0)
            {
                abyariReferal.ReadTypeRecive = 1;
                _db.Tbl_AbyariReferal.Attach(abyariReferal);
                _db.Entry(abyariReferal).State = EntityState.Modified;
                _db.SaveChanges();
            }

            report["year"] = yearReport;
            report["month"] = monthReport;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(GetUserID);


            var signatureCreator = new StiImage();
            signatureCreator.Image = System.Drawing.Image.FromFile(("wwwroot/Upload/SignatureImage/" + abyari.SignatureCreator));
            report["signatureCreator"] = signatureCreator.Image;

            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRozanehAllViewRozaneh.mrt"));

            string ConnectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The template must define a database named ConAbyariAllReport; otherwise the "as"
            // cast yields null and setting the connection string throws. Its stored connection
            // string is replaced with the one from configuration.
            var database = report.Dictionary.Databases["ConAbyariAllReport"] as StiSqlDatabase;
            database.ConnectionString = ConnectionString;

            // Unlike ReadAbyari, this report is returned as HTML rather than PDF.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }

    }

}
