/*
 * Lists the signed-in user's Abyari records with date, search and year filters and ten rows per
 * page. It also lets the user refer a record to posts of the org chart, confirm it and open its
 * report. Index and ReferAbyari both call TreeViewCreator, which puts a JSON tree of posts into
 * ViewBag; SendTreeUsers.UserOfNode turns the node ids the page sends back into users, using the
 * same numbering. Referring, confirming and reading each update the user's Tbl_AbyariSend row
 * (statusErsal, statusTaeed, ReadType) through the DbContext directly, while new referrals go
 * through the unit of work. The year filter is read from the memory cache when the controller is
 * built, and the Stimulsoft license is loaded there before any report is made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using System.Drawing;
using Microsoft.AspNetCore.Hosting;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using Image = System.Drawing.Image;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariListController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly ApplicationDbContex _db;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Year taken from the memory cache key "year" at construction; an empty value means Index
        /// applies no year filter.
        /// </summary>
        private string _year;

        public AbyariListController(IConfiguration configuration , IUnitOfWork context, ILetterRepository iletter, IMapper mapper,
            IMemoryCache mc, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting,
            ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _db = db;

            _configuration = configuration;
            // TryGetValue leaves _year null when the key is missing, so it is set to empty here,
            // which Index treats as no filter.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // The license is loaded only if the file exists under the content root; a missing file
            // is skipped without error.
            var licensePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(licensePath))
            {
                StiLicense.LoadFromFile(licensePath);
            }
        }

        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "",
            string todate = "", int page = 1)
        {

            // The filters go to ViewBag before the blank dates are replaced below, so the form
            // shows back what the user typed, and a blank stays blank.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // A blank bound becomes a Shamsi year far outside real record dates (1300 or 1500), so
            // only the bound that was given actually filters.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }

            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            // The Shamsi bounds are converted to Gregorian because stored dates are Gregorian;
            // MyAbyari does the user, date and search filtering.
            var AllAbyari = _iletter.MyAbyari(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);

            ViewBag.year = _year;
            // The year filter runs in memory on the list MyAbyari returned and matches YearZeraee
            // as exact text.
            if (!string.IsNullOrEmpty(_year))
            {
                AllAbyari = AllAbyari.Where(r => r.YearZeraee == _year).ToList();
            }

            //JobIdList
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW
                .Get().Select(j=>j.jobsChartID).ToList());

            //User Login Job Id
            TreeViewCreator();
            // Single needs the user to hold exactly one active post (StstusEntesabJob true); with
            // none or several it throws.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID)
                .Single();

            List<SelectListItem> Pages = new List<SelectListItem>();
            // The page count is the ceiling of count/10: 23 records give 23/10 = 2 plus 1 for the
            // remainder, so three pages, while 20 records give exactly two. The current page's
            // item is marked selected.
            for (int i = 1; i <= AllAbyari.Count() / 10 + (AllAbyari.Count() % 10 == 0 ? 0 : 1); i++)
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            // Newest first by AbyariID, then the slice for the page: page 3 skips 20 and takes up
            // to 10. A page past the end gives an empty list.
            AllAbyari = AllAbyari.OrderByDescending(l => l.AbyariID).Skip(10 * (page - 1)).Take(10).ToList();

            ViewBag.Pages = Pages;

            // Row number of the first row on the page, e.g. 11 on page 2, so numbering continues
            // across pages.
            ViewBag.StartIndex= (page - 1) * 10+1;

            return View(AllAbyari.OrderByDescending(l => l.AbyariID));
        }

        [HttpGet]
        public IActionResult ReferAbyari(int AbyariID, string mainUserId, string jobid_recive, string jobid_sender)
        {
            // AbyariID is 0 when the id is missing or cannot be bound, so that request goes to the
            // error page.
            if (AbyariID == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW
                .Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID)
                .Single();

            ViewBag.AbyariID = AbyariID;
            ViewBag.mainUserId = mainUserId;


            return PartialView("_ReferAbyari");
        }

        //درختواره
        public void TreeViewCreator()
        {
            var TreeView = new List<TreeViewModel>();

            // Root node "1" with parent "#", the top-level mark in the tree's JSON; posts whose
            // level is 1 hang under it.
            TreeView.Add(new TreeViewModel()
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"
            });

            var AllJobs = _iletter.JobsChartWithUserInfo();
            foreach (var job in AllJobs)
            {
                var jobID = job.JobsChartID;
                // A post with two holders comes twice from JobsChartWithUserInfo, and each later
                // copy has 200 added until its id is free: post 5 gives nodes 5 and 205.
                // SendTreeUsers numbers nodes the same way, so both must get the jobs in the same
                // order for node ids to map back to the right user.
                while (TreeView.Count(r => r.id == jobID.ToString()) > 0)
                {
                    jobID += 200;
                }

                // The parent is the post's JobsChartLevel used as a node id, so children always
                // hang under the first node of a doubled post, never under a +200 copy.
                TreeView.Add(new TreeViewModel()
                {
                    id = jobID.ToString(),
                    parent = job.JobsChartLevel.ToString(),
                    text = job.JobsChartName + "(" + job.FirstName + " " + job.Family + ")"
                });
            }
            // Ids of every post that has an active holder, serialized for the page's script.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj=>uj.StstusEntesabJob == true).Select(uj=>uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(TreeView);
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallAbyari(int AbyariID, string SelectedUserToRefer, string mainUserId, string Description, string getjobsChartID)
        {
            List<TreeViewModel> selectedNodes;
            try
            {
                // Any exception in this method, malformed JSON included, reaches the catch and
                // answers "error".
                selectedNodes = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (selectedNodes.Count == 0)
                {
                    return Json(new ApiResult<string>("nouserselected"));
                }
                // This first pass only checks: if the user already referred the record to any
                // selected user, "repeat" is answered before anything is written.
                for (int i = 0; i < selectedNodes.Count; i++)
                {
                    // The node id is mapped back to its user with the same +200 numbering the tree
                    // used; a vacant post gives null.
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedNodes[i].id);
                    if (_context.AbyariReferealUW.Get(Rl => Rl.AbyariID == AbyariID &&
                                                            Rl.RecieveReferUserID == recivedUserID &&
                                                            Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User))
                            .Count() > 0)
                    {
                        return Json(new ApiResult<string>("repeat"));
                    }
                }
                for (int i = 0; i < selectedNodes.Count; i++)
                {
                    var recivedUserID = SendTreeUsers.UserOfNode(_iletter.JobsChartWithUserInfo(), selectedNodes[i].id);

                    var senderJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)
                        .Select(s => s.jobsChartID)
                        .Single();

                    // Checked again per node: if two selected nodes map to the same user, the
                    // first referral is saved and the second answers "repeat" with the first
                    // already stored.
                    if (_context.AbyariReferealUW.Get(Rl => Rl.AbyariID == AbyariID &&
                                                            Rl.RecieveReferUserID == recivedUserID &&
                                                            Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User))
                            .Count() == 0)
                    {
                        var AbyariReferal = new AbyariReferal()
                        {
                            AbyariID = AbyariID,
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            SenderJobID = senderJobId.ToString(),
                            ReferDate = DateTime.Now,
                            Description = Description
                        };

                        // SingleOrDefault allows at most one send row for this record and
                        // receiving user; with two it throws into the catch. The user's own
                        // received copy is marked as passed on.
                        var GetAbyariSend = _db.Tbl_AbyariSend.Where(l => l.AbyariID == AbyariID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
                        var UpdateAbyariSend = GetAbyariSend.SingleOrDefault();

                        // Each of these updates is committed at once with its own SaveChanges,
                        // apart from the referral saved below, so an exception later leaves them
                        // stored.
                        if (GetAbyariSend.Count() > 0)
                        {
                            UpdateAbyariSend.statusErsal = true;
                            _db.Tbl_AbyariSend.Attach(UpdateAbyariSend);
                            _db.Entry(UpdateAbyariSend).State = EntityState.Modified;
                            _db.SaveChanges();
                        }

                        // Referrals sent from post 10 or 11 also set SendModiriyat to 1 on the
                        // record itself.
                        if (senderJobId == 10)
                        {
                            var GetAbyari = _db.Tbl_Abyari.Where(l => l.AbyariID == AbyariID);
                            var UpdateAbyari = GetAbyari.FirstOrDefault();
                            if (GetAbyari.Count() > 0)
                            {
                                UpdateAbyari.SendModiriyat = 1;
                                _db.Tbl_Abyari.Attach(UpdateAbyari);
                                _db.Entry(UpdateAbyari).State = EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        if (senderJobId == 11)
                        {
                            var GetAbyari = _db.Tbl_Abyari.Where(l => l.AbyariID == AbyariID);
                            var UpdateAbyari = GetAbyari.FirstOrDefault();
                            if (GetAbyari.Count() > 0)
                            {
                                UpdateAbyari.SendModiriyat = 1;
                                _db.Tbl_Abyari.Attach(UpdateAbyari);
                                _db.Entry(UpdateAbyari).State = EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        // The referral row is written through the unit of work, not through _db.
                        _context.AbyariReferealUW.Create(AbyariReferal);
                        _context.save();
                    }
                    else
                    {
                        return Json(new ApiResult<string>("repeat"));
                    }
                }

                return Json(new ApiResult<string>("ok"));
            }
            catch
            {
                return Json(new ApiResult<string>("error"));
            }



        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TaeedAbyari(int AbyariID, string mainUserId, string loginjobId)
        {
            // FirstOrDefault means that when the user referred this record to several users, only
            // the first matching referral row gets the signature.
            var GetAbyariRefeal = _db.Tbl_AbyariReferal.Where(l => l.AbyariID == AbyariID && l.ReferUserID == _usermanager.GetUserId(HttpContext.User));
            var UpdateAbyariRefeal = GetAbyariRefeal.FirstOrDefault();

            var GetAbyariSend = _db.Tbl_AbyariSend.Where(l => l.AbyariID == AbyariID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var UpdateAbyariSend = GetAbyariSend.SingleOrDefault();

            // statusTaeed marks the user's received copy as confirmed; with no send row this step
            // is skipped.
            if (GetAbyariSend.Count() > 0)
            {
                UpdateAbyariSend.statusTaeed = true;
                _db.Tbl_AbyariSend.Attach(UpdateAbyariSend);
                _db.Entry(UpdateAbyariSend).State = EntityState.Modified;
                _db.SaveChanges();
            }




            // The confirming user is stored as the sender signature on their referral; with no
            // referral row nothing is set, and the redirect happens either way.
            if (GetAbyariRefeal.Count() > 0)
            {
                UpdateAbyariRefeal.UserSenderSignaturID = _usermanager.GetUserId(HttpContext.User);
                _db.Tbl_AbyariReferal.Attach(UpdateAbyariRefeal);
                _db.Entry(UpdateAbyariRefeal).State = EntityState.Modified;
                _db.SaveChanges();
            }
            return RedirectToAction("Index");
        }

        public IActionResult ReadAbyariKodDahi(int AbyariID, string FullNamePeymankar = "", string monthReport = "", string yearReport = "")
        {
            if (AbyariID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var report = new StiReport();
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

            AbyariSabtViewModel allAbyariInfo = _iletter.ReadAbyariReport(AbyariID);

            // Opening the report marks the user's received copy as read before the report is
            // built.
            var GetAbyariSend = _db.Tbl_AbyariSend.Where(l => l.AbyariID == AbyariID && l.userId_reciver == _usermanager.GetUserId(HttpContext.User));
            var UpdateAbyariSend = GetAbyariSend.SingleOrDefault();
            if (GetAbyariSend.Count() > 0)
            {
                UpdateAbyariSend.ReadType = true;
                _db.Tbl_AbyariSend.Attach(UpdateAbyariSend);
                _db.Entry(UpdateAbyariSend).State = EntityState.Modified;
                _db.SaveChanges();
            }
            // These values fill variables of the .mrt template; the blank defaults leave them
            // empty.
            report["year"] = yearReport;
            report["month"] = monthReport;
            report["FullNamePeymankar"] = FullNamePeymankar;
            // Today's date as Shamsi text in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);


            // The creator's signature is opened from the upload folder by the file name stored on
            // the record, relative to the working directory; a missing file makes Image.FromFile
            // throw.
            Image image = Image.FromFile("wwwroot/Upload/SignatureImage/" + allAbyariInfo.SignatureCreator);
            report["signatureCreator"] = image;

            // Fonts are registered before Load so the template's text can render with them.
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRozanehAllViewRozaneh.mrt"));
            // The template's stored connection is replaced by the configured one, so the report's
            // queries run against this application's database. The template must have an SQL
            // database entry named ConAbyariAllReport, or the cast fails.
            string connstring = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ConAbyariAllReport"]).ConnectionString = connstring;

            // The report is rendered as HTML straight into the response.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
