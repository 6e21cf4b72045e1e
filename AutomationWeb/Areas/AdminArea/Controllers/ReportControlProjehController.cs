/*
 * Serves an HTML Stimulsoft report for the AdminArea. The constructor loads a license file from
 * the content root when one exists. The report action then copies query values, the current date
 * and the signed-in user's info into report variables. It loads a template, points the template's
 * SQL database at a configured connection string and returns the rendered page.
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
    public class ReportControlProjehController : Controller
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

        public ReportControlProjehController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid,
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
            // The license path is built on each construction; when the file is missing, the load
            // is simply skipped.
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
        /// searchyear, searchyearZeraee and the three date strings are copied into report variables
        /// unparsed and unchecked.
        /// </summary>
        public IActionResult ReadAbyariKodDahi(string searchyear,
            int searchAmaliyat,
               string startdate = "", string enddate = "",
               string DateEmroz = "",
        string searchyearZeraee = "")
        {

            var report = new StiReport();

            report["YearControlProjeh"] = searchyear;
            report["YearZeraee"] = searchyearZeraee;
            report["DateAz"] = startdate.ToString();
            report["DateTa"] = enddate.ToString();
            report["DateEmroz"] = DateEmroz.ToString();
            report["DateReport"] = CommonLayer.PublicClass.ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // The letter repository maps the Identity user id from the request claims, and the
            // info it returns for that id fills TaheeReport.
            var userid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userid);
            // Fonts are registered by relative path and resolve against the process working
            // directory, unlike the template path, which goes through MapPath.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // The template loads after the variables are set, and the database lookup below needs
            // this loaded dictionary.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportControlProjeh.mrt"));
            // The template must hold a SQL database named ConControlProjehAmaliyat, or the cast or
            // assignment throws; the configured string replaces the one saved in the template.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
              ((StiSqlDatabase)report.Dictionary.Databases["ConControlProjehAmaliyat"]).ConnectionString = connectionString;


            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }

    }
}
