/*
 * Serves an admin-area page that lists letters referred to the signed-in user, and renders one of
 * those letters as a PDF. The constructor registers the Stimulsoft license before any report is
 * built. Index turns its query-string filters into ViewBag flags so the form shows the same
 * choices again, then passes the filters and the converted dates to the letter repository.
 * ReadLetter checks that the letter belongs to the user, updates its status, fills report
 * variables from the letter and returns the printed PDF.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;

namespace AutomationWeb.Areas.AdminArea.Controllers.Component
{
    [Area(nameof(AdminArea))]
    public class LettetReferalController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        public LettetReferalController(IUnitOfWork context,
            ILetterRepository iletter,
            IMapper mapper,
            UserManager<ApplicationUsers> usermanager,
            IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            // The license is looked up under the content root; when the file is missing, the
            // constructor skips loading it instead of failing.
            string stiLic = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(stiLic))
            {
                Stimulsoft.Base.StiLicense.LoadFromFile(stiLic);
            }
        }

        /// <summary>
        /// Each byte filter defaults to the "all" choice of its group: 0 for classification, 2 for
        /// attachment and read. The dates are Shamsi strings like 1300/01/01, and an empty one
        /// leaves that end of the range open.
        /// </summary>
        public IActionResult Index(byte classificationradio = 0, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "",string fromdate="",string todate="")
        {
            // Exactly one ViewBag flag per group is set to "checked" so the view can mark the
            // matching radio button; a value outside the listed cases sets no flag for that group.
            switch (classificationradio)
            {
                case 0:
                    ViewBag.classificationradio_all = "checked";
                    break;
                case 1:
                    ViewBag.classificationradio_1 = "checked";
                    break;
                case 2:
                    ViewBag.classificationradio_2 = "checked";
                    break;
                case 3:
                    ViewBag.classificationradio_3 = "checked";
                    break;
            }


            switch (attachmentradio)
            {
                case 0:
                    ViewBag.attachmentradio_0 = "checked";
                    break;
                case 1:
                    ViewBag.attachmentradio_1 = "checked";
                    break;
                case 2:
                    ViewBag.attachmentradio_all = "checked";
                    break;
            }

            switch (readradio)
            {
                case 0:
                    ViewBag.radioread_0 = "checked";
                    break;
                case 1:
                    ViewBag.radioread_1 = "checked";
                    break;
                case 2:
                    ViewBag.radioread_all = "checked";
                    break;
            }

            // These values are sent back unchanged so the form shows the current search. This runs
            // before the date defaults below, so the view sees empty dates rather than the
            // fallback bounds.
            ViewBag.immediatelytype = immediatelytype;

            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // An empty or null date falls back to Shamsi year 1300 or 1500, which leaves that end
            // of the range effectively open. For example, if only todate is given, the search runs
            // from 1300/01/01 up to it.
            if(fromdate=="" || fromdate==null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            // Results are limited to the signed-in user's id. Both dates are converted from Shamsi
            // to Miladi before the repository applies the filters.
            List<ReferLetterViewModel> list_Referred_letterViewModels = _iletter.ReferLetter(
                _usermanager.GetUserId(HttpContext.User),
                ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                ConvertDateTime.ConvertShamsiToMiladi(todate), classificationradio,
                attachmentradio,readradio,searchTypeselected,immediatelytype,inputsearch
                );

            return View(list_Referred_letterViewModels);
            
           
        }


        public IActionResult ReadLetter(int LetterID)
        {
            // A zero id, which is also what model binding gives when LetterID is absent, sends the
            // browser to the shared error view. A letter that does not belong to the current user
            // does the same.
            if(LetterID ==0)
            {
                return this.RedirectToAction("ErrorView", "Home");
            }
            if (!_iletter.IsLetterOfUser(LetterID, _usermanager.GetUserId(HttpContext.User)))
            {
                return this.RedirectToAction("ErrorView", "Home");
            }
            // The status update runs only after the ownership check passes and before the report
            // is built, so it is recorded even if rendering fails later.
            _iletter.UpdateLetterListStatus(LetterID);
            StiReport _report = new StiReport();
            var _model = _iletter.ReadLetter(LetterID);
            #region datafill
            // Each entry sets a report variable by name, and the names have to match those used in
            // ReportLetters.mrt. The send date is written as a Shamsi yyyy/MM/dd string.
            _report["datenumber"] = ConvertDateTime.ConvertMiladiToShamsi(_model.LetterDateSend, "yyyy/MM/dd");
            _report["letternumber"] = _model.LetterNumbaer;
            _report["forait"] = _model.ImmediatallyStatusText;
            _report["attachment"] = _model.AttachmentStatusText;
            _report["tabaghebandi"] = _model.ClassiffaicationStatusText;
            _report["lettercontent"] = _model.LetterContent;
            _report["lettersubject"] = _model.LetterSubject;
            _report["pasokh"] = _model.ReplyStatusText;
            _report["fromuser"] = _model.FullName_sender;
            _report["touser"] = _model.FullName_reciver;
            _report["jobfrom"] = _iletter.GetUserJob(_model.UserID_Sender);
            _report["jobto"] = _iletter.GetUserJob(_model.UserID_recive);
            StiImage stiImage = new StiImage();
            // The signature file name comes from the sender's record and is resolved relative to
            // the process working directory. Image.FromFile throws if that file does not exist.
            stiImage.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + _iletter.GetUserSignature(_model.UserID_Sender));
            _report["signature"] = stiImage.Image;
            #endregion
            // The fonts are registered globally before the template loads so that the report's
            // text can render with these typefaces.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            _report.Load(StiNetCoreHelper.MapPath(this,"wwwroot/Reports/ReportLetters.mrt"));
            // PrintAsPdf renders the loaded report and returns it as the PDF response.
            return StiNetCoreReportResponse.PrintAsPdf(_report);
            
        }
    }
}
