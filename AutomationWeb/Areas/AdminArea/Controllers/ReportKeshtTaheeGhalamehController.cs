/*
 * Serves an HTML Stimulsoft report for the AdminArea built from the ReportTaheeGhalamehKesht
 * template. Construction loads a license from the content root if the file exists. The report
 * action fills variables for year, office and date range from the query, and adds today's date and
 * the requesting user's info. It then loads the template, rebinds its SQL connection from
 * configuration and renders it.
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
    public class ReportKeshtTaheeGhalamehController : Controller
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

        public ReportKeshtTaheeGhalamehController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid,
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
            // Checked on every construction; an absent license file skips this step without
            // raising an error.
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
        /// All four parameters default to empty strings and pass straight into report variables;
        /// Yearserch is stored as year and GetOffice as OfficeNameGet.
        /// </summary>
        public IActionResult ReadKeshtTaheeGhalameh(string Yearserch = "", string startdate = "", string enddate = "", string GetOffice = "")
        {
            var report = new StiReport();
            report["year"] = Yearserch;
            report["OfficeNameGet"] = GetOffice;
            report["DateAz"] = startdate;
            report["DateTa"] = enddate;
            // DateReport comes from the server's current time through ConvertMiladiToShamsi with
            // the yyyy/MM/dd pattern.
            report["DateReport"] = CommonLayer.PublicClass.ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // Maps the signed-in user's Identity id through the letter repository, and the info
            // looked up for that id becomes TaheeReport.
            var userid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userid);
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // The connection override below depends on this load, since the named database comes
            // from the template's dictionary.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeGhalamehKesht.mrt"));
            // The database here has the same name as the template file; if the template lacks a
            // SQL database by that name, the cast or assignment throws.
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalamehKesht"]).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
