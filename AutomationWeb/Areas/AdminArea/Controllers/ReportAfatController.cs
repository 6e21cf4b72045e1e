/*
 * Backs an admin page with two endpoints: a JSON search over _IPeymankar entries scoped to the
 * signed-in user, and a Stimulsoft report filtered by month, year and a name. Both endpoints first
 * map the Identity user id to the id used by _Ileeters. The report action sets template variables,
 * registers fonts, loads the .mrt template, points its ConnectionAfat data source at the
 * configured connection string and returns HTML. The constructor loads the Stimulsoft license file
 * when present.
 */
using AutoMapper;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Stimulsoft.Base;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static AutomationWeb.CommonLayer.PublicClass.ConvertDateTime;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportAfatController : Controller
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


        public ReportAfatController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee
            , IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)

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
            // When the license file is missing, loading is skipped without an exception.
            var licenseKeyPath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(licenseKeyPath))
            {
                StiLicense.LoadFromFile(licenseKeyPath);
            }

        }

        public IActionResult Index()
        {
            return View();
        }


        /// <summary>
        /// Returns 200 with a JSON array of objects whose title and value come from
        /// FullNamePeymankar and IDPeymankar; any exception thrown inside the try becomes a bare
        /// 400 with no body.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankarAfat(string term, int OpertionChartID)
        {
            try
            {
                 string UserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = UserId;
                    // Results are limited to the current user through UserId. The Select is lazy,
                    // so the projection runs when Ok's result is serialized, after this method has
                    // returned. The anonymous property names become the JSON keys, so renaming
                    // them changes the response.
                    var peymankarItems = _IPeymankar.GetForSerchInAutoCompeletPeymankarReport(term, UserId).Select(p => new
                        {
                       title = p.FullNamePeymankar,
                       value = p.IDPeymankar,
                     IDMonyGarrdad = p.IDMonyGharadad,
                     GroupBY = p.OpertionChartID
                });
                ViewBag.OpertionChartID = OpertionChartID;
                return Ok(peymankarItems);
            }
            catch (Exception ex)
            {
                return BadRequest();
            }
        }

        /// <summary>
        /// All four parameters are strings copied straight into report variables; DateEmroz comes
        /// from the caller, while DateReport below always comes from the server clock.
        /// </summary>
        public IActionResult ReadReportAfat(string month = "", string year = "", string userfullname = "", string DateEmroz = "")
        {

            var report = new Stimulsoft.Report.StiReport();
            // UserId is resolved once and used below for TaheeReport.
            string UserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            List<AfatViewModel> data = _Ileeters.Vw_AfatReportViewModelMenu();
            report["year"] = year;
            report["month"] = month;
            report["FullNamePeymankar"] = userfullname;
            report["DateEmroz"] = DateEmroz;
            // This formats today's date as a Shamsi date using the yyyy/MM/dd pattern.
            report["DateReport"] = ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(UserId);
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

                // This template must define an SQL database named ConnectionAfat, which is a
                // different name from the one in the other report controllers.
                report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAfatNabatatRozanehAllJadidMenu.mrt"));

            // Must run after Load; the configured connection string replaces the one stored in the
            // template, and the lookup or cast throws if ConnectionAfat is missing or is not an
            // SQL database.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ConnectionAfat"]).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
           
        }


     






    }
}
