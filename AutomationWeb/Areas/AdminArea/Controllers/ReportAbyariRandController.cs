/*
 * Lets an admin pick an operation from a fixed set and render a Stimulsoft report filtered by that
 * operation, a month and a year. Index fills the operation dropdown through
 * FillComboOperationDasteh, which leaves the list in ViewBag for the view. The report action
 * follows the same order as the date-range report: set template variables, register fonts, load
 * the .mrt, swap in the configured connection string and render HTML. The constructor loads the
 * Stimulsoft license file when it exists under the content root.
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

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportAbyariRandController : Controller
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


        public ReportAbyariRandController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee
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
            // Loading is skipped without error when the license file is absent.
            var licenseKeyPath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(licenseKeyPath))
            {
                StiLicense.LoadFromFile(licenseKeyPath);
            }

        }

        public IActionResult Index()
        {
            // This must run before View(), since the view reads
            // ViewBag.patternlistOperationDasteh.
            FillComboOperationDasteh();
            
            return View();
        }

        public void FillComboOperationDasteh()
        {
            // Only operations whose OpertionChartID is one of these fourteen hard-coded values are
            // offered; showing another operation in the dropdown means adding its id to this
            // predicate.
            var patternlistOperationDasteh = _context.opertionUW.Get(p => p.OpertionChartID == 12 || p.OpertionChartID == 13 || p.OpertionChartID == 14
            || p.OpertionChartID == 39 || p.OpertionChartID == 40 || p.OpertionChartID == 41 || p.OpertionChartID == 43 || p.OpertionChartID == 63 || p.OpertionChartID == 64 || p.OpertionChartID == 84
            || p.OpertionChartID == 36 || p.OpertionChartID == 42 || p.OpertionChartID == 46 || p.OpertionChartID == 65).ToList();
            // The prompt entry uses id -1, which is outside the filtered set, and is inserted at
            // index 0 so the dropdown opens on it rather than on a real operation.
            var operationPrompt = new Operation { OpertionChartID = -1, OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید" };
            patternlistOperationDasteh.Insert(0, operationPrompt);
            ViewBag.patternlistOperationDasteh = patternlistOperationDasteh;
        }

        /// <summary>
        /// All three parameters default to empty strings and are copied into report variables as
        /// text, with no parsing or range checks.
        /// </summary>
        public IActionResult ReadAbyariKodDahiRand(string operation="", string month = "", string year = "")
        {
                var report = new Stimulsoft.Report.StiReport();
                report["operation"] = operation.ToString();
                report["month"] = month.ToString();
                report["year"] = year.ToString();
                report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
                // The signed-in user's Identity id is mapped through GetuserId before
                // GetuserIdInfo fills TaheeReport.
                string UserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                report["TaheeReport"] = _Ileeters.GetuserIdInfo(UserId);

                // Fonts must be registered before the template loads so the HTML rendering can use
                // them.
                Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
                Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
                Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
                // This template differs from the date-range report's, but it must still define a
                // ConAbyariAllReport SQL database, because the next step looks that name up.
                report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRand.mrt"));


                // Must follow Load; the configured connection string replaces the one stored in
                // the template, and a missing ConAbyariAllReport entry makes the lookup or cast
                // throw.
                var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
                ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ConAbyariAllReport"]).ConnectionString = connectionString;

                return StiNetCoreReportResponse.ResponseAsHtml(report);
          

        }


     

    }
}
