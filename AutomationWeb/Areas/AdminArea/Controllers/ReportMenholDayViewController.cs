/*
 * Builds a Stimulsoft report and returns it as HTML in the AdminArea. The constructor loads a
 * report license from the content root whenever the key file exists, so the check runs each time
 * the controller is constructed. Index puts every job chart ID as JSON and the signed-in user's
 * active job ID into ViewBag, then shows its view. ReadMenhol turns office, year and month into
 * named report values with today's date and user info, loads the .mrt template, points its SQL
 * source at the configured connection and renders it.
 */
using AutoMapper;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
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

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportMenholDayViewController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly ApplicationDbContex _db;
        private readonly IMazraeeRepository _imazraee;
        private readonly IUserJobRepository _jobsid;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _Ileeters;
        private readonly IPeymankarRepository _IPeymankar;
        private readonly IWebHostEnvironment _hosting;
        private readonly IUserInfoWithJobReposeitory _infoUser;
        private readonly IConfiguration _configuration;
        public ReportMenholDayViewController(IConfiguration configuration, ILetterRepository Ileeters, 
            UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, 
            IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, 
            IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)
        {
            _context = context;
            _db = db;
            _mapper = mapper;
            _imazraee = imazraee;
            _usermanager = usermanager;
            _jobsid = jobsid;
            _Ileeters = Ileeters;
            _IPeymankar = IPeymankar;
            _hosting = hosting;
            _infoUser = infoUser;
            _configuration = configuration;
            // The key is looked up under ContentRootPath; when the file is absent the license step
            // is skipped and no exception is raised.
            string path = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        public IActionResult Index()
        {
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single needs exactly one userjob row for the signed-in user with StstusEntesabJob
            // true; zero or several matching rows throw InvalidOperationException and the page
            // fails.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
          
            return View();
        }
      
        /// <summary>
        /// Parameters missing from the request fall back to empty strings before they are stored as
        /// report values.
        /// </summary>
        public IActionResult ReadMenhol(string GetOffice = "", string Year = "", string Month = "")
        {
            StiReport report = new StiReport();
            // The Identity user id is mapped through _Ileeters.GetuserId, and that result is
            // handed to GetuserIdInfo to fill TaheeReport.
            string userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));

            List<MenholDayViewModel> listdata =_Ileeters.Vw_ReportAllMenholViewModel();
            report["year"] = Year;
            report["month"] = Month;
            report["OfficeNameGet"] = GetOffice;
            // DateReport is the server's current time passed through ConvertMiladiToShamsi with
            // the yyyy/MM/dd pattern.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);
            StiImage Stimage = new StiImage();
            // Fonts go into Stimulsoft's shared font collection before rendering; these paths are
            // relative and are not mapped through MapPath as the template path is.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this,
              "wwwroot/Reports/ReportMenholDayViewRozanehAll.mrt"));

            // The template's own connection is replaced by the configured one; its dictionary must
            // hold a StiSqlDatabase named ReportMenholDayViewRozaneh, or this line throws.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportMenholDayViewRozaneh"]).ConnectionString = connectionString;

            // The loaded report is rendered with its values and data and returned as an HTML page.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
