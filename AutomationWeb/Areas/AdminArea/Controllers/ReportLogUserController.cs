/*
 * Serves an HTML Stimulsoft report of user log entries for the AdminArea. Construction loads a
 * license from the content root when the file exists. The report action converts the query's date
 * range with ConvertShamsiToMiladi before storing it, and sets the user name, today's date and the
 * caller's info as variables. It then loads the ReportLogUser template, rebinds its SQL connection
 * to the configured string and renders it.
 */
using AutoMapper;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.IO;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportLogUserController : Controller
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

        public ReportLogUserController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid,
          IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)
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
            // Built and checked on each construction; a missing file quietly skips the license
            // load.
            var LicencePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(LicencePath))
            {
                Stimulsoft.Base.StiLicense.LoadFromFile(LicencePath);
            }
        }
        public IActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// DateAz and DateTa are converted with ConvertShamsiToMiladi before being stored, whereas
        /// the other report actions store date strings as received; with the defaults, empty
        /// strings reach that converter.
        /// </summary>
        public IActionResult ReadReport(string DateAz = "", string DateTa = "", string NameUser = "")
        {
            var report = new StiReport();
            // Maps the Identity id from the request's claims through the letter repository; the id
            // is used below for TaheeReport.
            var userid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["NameUser"] = NameUser;
            report["DateAz"] = CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(DateAz);
            report["DateTa"] = CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(DateTa);
            // DateReport goes the other way, converting the server's current time with
            // ConvertMiladiToShamsi and the yyyy/MM/dd pattern.
            report["DateReport"] = CommonLayer.PublicClass.ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userid);
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // Loaded after the variables are assigned, because the database lookup below needs
            // this template's dictionary.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportLogUser.mrt"));
            // The configured connection string replaces the one saved in the template; a missing
            // or non-SQL ConReportLogUser entry makes the cast or assignment throw.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ConReportLogUser"]).ConnectionString = connectionString;


            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
