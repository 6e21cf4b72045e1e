/*
 * Produces a Stimulsoft HTML report for the AdminArea from a year, a date range and an office
 * name. The constructor loads the report license from the content root if that key file exists.
 * Index sends all job chart IDs as JSON and the signed-in user's active job ID to its view through
 * ViewBag. ReadtaheeGhalameh stores the request values, today's date and user info as named report
 * values, loads the .mrt template, swaps in the configured connection string and renders the
 * result.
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
    public class ReportTaheeGhalamehController : Controller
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
        public ReportTaheeGhalamehController(IConfiguration configuration, ILetterRepository Ileeters, 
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
            // A missing license file is not an error; the constructor simply continues without
            // loading a license.
            string path = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
        }
        public IActionResult Index()
        {   
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Exactly one active userjob row must exist for the current user, because Single
            // throws when it finds none or more than one.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            return View();
        }
       
        /// <summary>
        /// Every parameter defaults to an empty string when the request leaves it out; startdate
        /// and enddate are stored as DateAz and DateTa.
        /// </summary>
        public IActionResult ReadtaheeGhalameh(string Yearserch = "",string startdate="",string enddate="", string GetOffice = "")
        {
            StiReport report = new StiReport();

            report["year"] =Yearserch;
            report["OfficeNameGet"] = GetOffice;
            report["DateAz"] = startdate;
            report["DateTa"] = enddate;
            // The report date is the current server time formatted by ConvertMiladiToShamsi as
            // yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // GetuserId maps the Identity user id first, and GetuserIdInfo then turns that id into
            // the TaheeReport value.
            string userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);

            // Font files are added to Stimulsoft's global collection by relative path before the
            // report is rendered.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this,
              "wwwroot/Reports/ReportTaheeGhalamehRozaneh.mrt"));

            // The named database in the loaded template must be a StiSqlDatabase called
            // ReportTaheeGhalameh; if it is absent or of another type, setting the connection
            // string throws.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalameh"]).ConnectionString = connectionString;
            // Rendering happens here, and the output goes back to the browser as HTML.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
