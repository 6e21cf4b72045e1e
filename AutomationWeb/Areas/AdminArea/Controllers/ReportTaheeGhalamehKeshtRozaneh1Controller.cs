/*
 * Renders one Stimulsoft report as HTML in the AdminArea from a year, a report number and three
 * date strings. The constructor loads the report license from the content root when the key file
 * is present. Index only returns its view, with no ViewBag data. ReadReportKeshtRozaneh stores the
 * request values, today's date and user info as named report values, loads the .mrt template,
 * replaces its SQL connection with the configured one and returns the rendered page.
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

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportTaheeGhalamehKeshtRozaneh1Controller : Controller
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
        public ReportTaheeGhalamehKeshtRozaneh1Controller(IConfiguration configuration, ILetterRepository Ileeters, 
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
            // The license is loaded only if the key file exists at this path; otherwise
            // construction carries on without it.
            string path = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        public IActionResult Index()
        {
            return View();
        }
       
        /// <summary>
        /// Every argument defaults to an empty string when the request omits it; Yearserch is
        /// stored under the name YearZeraee.
        /// </summary>
        public IActionResult ReadReportKeshtRozaneh(string Yearserch = "", string NumberReport = "", string StartDate = "", string DateAz = "", string DateTa = "")
        {
            StiReport report = new StiReport();
            // Calling ToString on a string returns that same string, so each value is stored
            // unchanged.
            report["YearZeraee"] = Yearserch.ToString();
            report["NumberReport"] = NumberReport.ToString();
            report["StartDate"] = StartDate.ToString();
            report["DateAz"] = DateAz.ToString();
            report["DateTa"] = DateTa.ToString();
            // DateReport is the server's current time converted by ConvertMiladiToShamsi into
            // yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // The Identity id goes through GetuserId, and the mapped id is resolved by
            // GetuserIdInfo into the TaheeReport value.
            string userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);
            // Fonts are registered in Stimulsoft's shared collection before the report is
            // rendered.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this,
            "wwwroot/Reports/ReportKeshtRozanehAmarKoli.mrt"));
            // The template's dictionary must contain a StiSqlDatabase named ReportKeshtRozaneh;
            // any other type or a missing entry makes this assignment throw.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportKeshtRozaneh"]).ConnectionString = connectionString;

            // The report is rendered with its values and the configured data source and sent back
            // as HTML.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
