/*
 * Serves an HTML Stimulsoft summary report for the AdminArea from the ReportKholasehKesht
 * template. A license file under the content root is loaded at construction when present. The
 * report action stores a creation date and a date range from the query, today's date and the
 * caller's info as report variables. It then loads the template, swaps its SQL connection for the
 * configured one and renders the result.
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
    public class ReportKeshtTaheeGhalamehKholasehController : Controller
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

        public ReportKeshtTaheeGhalamehKholasehController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid,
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
            // Skipped without error when the license file is absent.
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
        /// Parameter names match the report variable names one to one, and the strings are passed
        /// on with no parsing.
        /// </summary>
        public IActionResult ReadKeshtTaheeGhalamehKholaseh(string CreateDate = "", string DateAz = "", string DateTa = "")
        {
            var report = new StiReport();

            report["CreateDate"] = CreateDate;
            report["DateAz"] = DateAz;
            report["DateTa"] = DateTa;
            report["DateReport"] = CommonLayer.PublicClass.ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // The letter repository converts the signed-in user's Identity id, and its info lookup
            // for that id fills TaheeReport.
            var userid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userid);
            // Relative font paths resolve from the process working directory, not through MapPath
            // as the template path does.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // Must come before the connection override, which reads a database entry defined in
            // this template.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKholasehKesht.mrt"));
            // The database is looked up as ReportKeshtRozaneh, a name different from the
            // template's; a missing or non-SQL entry by that name makes the cast or assignment
            // throw.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportKeshtRozaneh"]).ConnectionString = connectionString;

            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
