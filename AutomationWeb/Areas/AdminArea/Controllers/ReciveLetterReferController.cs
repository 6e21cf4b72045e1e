/*
 * Admin-area MVC controller for letters referred between users. Index lists the letters referred
 * to the signed-in user, filtered by classification, attachment, read state, search text and a
 * Shamsi date range. ReferLetter returns a partial view of the job chart as tree JSON, built by
 * TreeViewCreator, so targets can be picked. ReferallLetter takes the picked chart nodes and
 * stores one referral row per receiving user. ReadLetter renders one of the user's letters to PDF
 * through a Stimulsoft report template. Data reaches the views through ViewBag, and the injected
 * services are only read, never replaced.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AutomationWeb.CommonLayer.PublicClass;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReciveLetterReferController : Controller
    {
        #region variables

        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work that exposes the jobsChartUW, userjobUW and LetterReferealUW repositories;
        /// writes take effect only after save().
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        /// <summary>
        /// Letter-specific queries: received referrals, chart and user lookups, letter details and
        /// signatures.
        /// </summary>
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;

        #endregion variables

        #region ctor

        public ReciveLetterReferController(IUnitOfWork context, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            //Stimulsoft license file
            string zPath = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", @"license.key");
            // When the license file is absent, construction goes on without loading a license.
            if (System.IO.File.Exists(zPath))
            {
                StiLicense.LoadFromFile(zPath);
            }
        }

        #endregion ctor
        //------------------------------//
        public IActionResult Index(byte classificationradio = 0, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "", string fromdate = "", string todate = "")
        {
            //قید های نمایش پیام ها
            switch (classificationradio)
            {
                // Each switch sets one ViewBag flag so the view can re-check the radio button that
                // matches the active filter; a value outside the listed cases sets no flag.
                case 0: //فقط عادی
                    ViewBag.classificationradio_all = "checked";
                    break;

                case 1: //فقط محرمانه
                    ViewBag.classificationradio_1 = "checked";
                    break;

                case 2: //فقظ سری
                    ViewBag.classificationradio_2 = "checked";
                    break;

                case 3: //فقط خیلی سری
                    ViewBag.classificationradio_3 = "checked";
                    break;
            }

            switch (attachmentradio)
            {
                case 0: //فقط دارای پیوست
                    ViewBag.attachmentradio_0 = "checked";
                    break;

                case 1: //فقط بدون پیوست
                    ViewBag.attachmentradio_1 = "checked";
                    break;

                case 2: //همه پیام
                    ViewBag.attachmentradio_all = "checked";
                    break;
            }

            switch (readradio)
            {
                case 0: //فقط  خوانده نشده
                    ViewBag.radioread_0 = "checked";
                    break;

                case 1: //پیام های خوانده شد
                    ViewBag.radioread_1 = "checked";
                    break;

                case 2: //تمام پیام ها
                    ViewBag.radioread_all = "checked";
                    break;
            }
            //---------------------------------
            ViewBag.immediatelytype = immediatelytype;
            // The raw inputs are echoed back before the dates get defaults, so empty date boxes
            // stay empty in the form.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // An empty or null bound becomes 1300/01/01 or 1500/01/01, a range wide enough that
            // the date filter has no effect.
            if (fromdate == "" || fromdate == null)
                fromdate = "1300/01/01";
            if (todate == "" || todate == null)
                todate = "1500/01/01";
            // The repository does the filtering, with the current user's id and both Shamsi bounds
            // converted to Gregorian dates.
            var referLetters = _iletter.RecievedReferLetter(_usermanager.GetUserId(HttpContext.User),
                                                                        ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                                                                        ConvertDateTime.ConvertShamsiToMiladi(todate),
                                                                        classificationradio, attachmentradio, readradio,
                                                                        searchTypeselected, immediatelytype, inputsearch);

            return View(referLetters);
        }

        [HttpGet]
        public IActionResult ReferLetter(int LetterID, string mainUserId)
        {
            try
            {
                // A LetterID of 0, for example when the parameter is missing from the query, goes
                // to the error page.
                if (LetterID == 0)
                    return RedirectToAction("Error", "Home");
                //
                ViewBag.JobIdList = JsonConvert.SerializeObject(
                     (_context.jobsChartUW.Get(null)).Select(j => j.jobsChartID).ToList());
                // Fills ViewBag.JobJson and ViewBag.ReservedJobList for the partial view.
                TreeViewCreator();
                //
                ViewBag.userJobId = (_context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true)).
                                Select(s => s.jobsChartID).Single();
                ViewBag.LetterId = LetterID;
                ViewBag.mainUserId = mainUserId;
                return PartialView("_ReferLetter");
            }
            catch
            {
                // Also reached when the lookup above finds no active job for the user, or more
                // than one, because Single() throws in both cases.
                return Json(new CustomeResult<string>("error"));
            }
        }

        public void TreeViewCreator()
        {
            //نمودار شماتیک
            var treeNodes = new List<TreeViewModel>();
            // Fixed root node with id "1"; "#" marks it as having no parent.
            treeNodes.Add(new TreeViewModel() { id = "1", text = "مدیرعامل", parent = "#" });
            // The query can return several rows for one chart node. Grouping by JobsChartID keeps
            // only the first row, so each node appears once, labelled with that row's person. The
            // parent link is taken from JobsChartLevel.
            foreach (var item in _iletter.JobsChartWithUserInfo().GroupBy(j => j.JobsChartID).Select(g => g.First()))
            {
                treeNodes.Add(new TreeViewModel()
                {
                    id = item.JobsChartID.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }
            // Chart ids that any active job assignment currently holds.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(
                                    (_context.userjobUW.Get(uj => uj.StstusEntesabJob == true)).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ReferallLetter(int LetterID, string SelectedUserToRefer, string mainUserId, string Description)
        {
            try
            {
                // Only each node's id is used, as a job chart id. A null or non-numeric payload
                // throws and ends in the "error" result.
                var SelectedUserToReferList = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
                if (SelectedUserToReferList.Count == 0)
                    return Json(new CustomeResult<string>("nouserselected"));
                //
                for (int i = 0; i < SelectedUserToReferList.Count; i++)
                {
                    // First pass checks every target before anything is written. If this user has
                    // already referred the letter to any of them, the whole request returns
                    // "repeat" and no row is created. Example: targets A and B, with B already
                    // referred, gives "repeat", and A is not stored either.
                    var recivedUserID = _iletter.GetuserIdFromJobID(Convert.ToInt32(SelectedUserToReferList[i].id));
                    if (_context.LetterReferealUW.Get(Rl => Rl.LetterID == LetterID &&
                        Rl.RecieveReferUserID == recivedUserID &&
                        Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
                    {
                        return Json(new CustomeResult<string>("repeat"));
                    }
                }
                // Second pass creates and saves one row per target. If two nodes resolve to the
                // same user, the second copy finds the row just saved and returns "repeat" after
                // the first row is stored.
                for (int i = 0; i < SelectedUserToReferList.Count; i++)
                {
                    var recivedUserID = _iletter.GetuserIdFromJobID(Convert.ToInt32(SelectedUserToReferList[i].id));
                    //تکراری بودن ارجاع
                    var existingReferals = _context.LetterReferealUW.Get(Rl => Rl.LetterID == LetterID &&
                        Rl.RecieveReferUserID == recivedUserID &&
                        Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));
                    if (existingReferals.Count() == 0)
                    {
                        // The current user becomes the referrer; mainUserId is stored as received
                        // from the form.
                        var referLetter = new LetterRefereal()
                        {
                            LetterID = LetterID,
                            ReadType = 1, //1 as unread 2 as read
                            mainUserID = mainUserId,
                            ReferUserID = _usermanager.GetUserId(HttpContext.User),
                            RecieveReferUserID = recivedUserID,
                            ReferDate = DateTime.Now,
                            Description = Description
                        };
                        _context.LetterReferealUW.Create(referLetter);
                        _context.save();
                    }
                    else
                    {
                        return Json(new CustomeResult<string>("repeat"));
                    }
                }
                return Json(new CustomeResult<string>("ok"));
            }
            catch
            {
                return Json(new CustomeResult<string>("error"));
            }
        }

        public IActionResult ReadLetter(int LetterID)
        {
            // LetterID 0 and letters that do not belong to the current user both go to ErrorView.
            if (LetterID == 0)
                return RedirectToAction("ErrorView", "Home");
            if (!_iletter.IsLetterOfUser(LetterID, _usermanager.GetUserId(HttpContext.User)))
                return RedirectToAction("ErrorView", "Home");
            //
            StiReport report = new StiReport();
            // Each letter field is copied into a named report variable; the names have to match
            // the variables used in ReportLetters.mrt.
            MyLetterViewModel letter = _iletter.ReadLetter(LetterID);
            // The send date is shown in the Shamsi calendar as yyyy/MM/dd.
            report["datenumber"] = ConvertDateTime.ConvertMiladiToShamsi(letter.LetterDateSend,
                            "yyyy/MM/dd");
            report["letternumber"] = letter.LetterNumbaer;
            report["forait"] = letter.ImmediatallyStatusText;
            report["attachment"] = letter.AttachmentStatusText;
            report["tabaghebandi"] = letter.ClassiffaicationStatusText;
            report["lettercontent"] = letter.LetterContent;
            report["lettersubject"] = letter.LetterSubject;
            report["pasokh"] = letter.ReplyStatusText;
            //نام و نام خانوادگی
            report["fromuser"] = letter.FullName_sender;
            report["touser"] = letter.FullName_reciver;
            //شغل
            report["jobfrom"] = _iletter.GetUserJob(letter.UserID_Sender);
            report["jobto"] = _iletter.GetUserJob(letter.UserID_recive);

            //signature
            StiImage image = new StiImage();
            // The sender's signature file name comes from the repository and is resolved against
            // the working directory. A missing file makes Image.FromFile throw, and this action
            // has no catch for it.
            image.Image = Image.FromFile(string.Format("wwwroot/Upload/SignatureImage/{0}", _iletter.GetUserSignature(letter.UserID_Sender)));
            report["signature"] = image.Image;
            // The fonts are registered with the report engine before rendering.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The template is loaded from wwwroot/Reports and the filled report is sent back as a
            // PDF.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportLetters.mrt"));
            return StiNetCoreReportResponse.PrintAsPdf(report);
        }
    }
}
