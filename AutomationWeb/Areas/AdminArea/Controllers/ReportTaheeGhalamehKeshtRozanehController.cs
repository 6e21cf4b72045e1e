/*
 * An admin-area MVC controller that renders one Stimulsoft report and returns it in a format
 * chosen by the caller. The constructor loads a license file from the content root when it exists.
 * The report action copies its query values into report variables, then adds today's date and the
 * signed-in user's info. It then registers fonts, loads the .mrt template and sets the template's
 * SQL connection from configuration. Finally, GetReport selects Excel 2007, Word 2007, PowerPoint,
 * HTML or the JPEG fallback.
 */
#region using

using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using Stimulsoft.Report.Dictionary;
using Microsoft.AspNetCore.Hosting;
using System.IO;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.CommonLayer.PublicClass;

#endregion using

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportTaheeGhalamehKeshtRozanehController : Controller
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
        public ReportTaheeGhalamehKeshtRozanehController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)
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
            // The license path sits under ContentRootPath. The File.Exists guard means a missing
            // key file leaves construction to continue without loading a license.
            var getDocumentlicense = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(getDocumentlicense))
            {
                StiLicense.LoadFromFile(getDocumentlicense);
            }
        }



        #region Index

        public IActionResult Index()
        {
            return View();
        }
        #endregion Index

        #region گزارش تهیه قلمه کشت روزانه






        /// <summary>
        /// Every parameter defaults to an empty string when it is absent from the request.
        /// GetReport only chooses the output format, while the other parameters become report
        /// variables.
        /// </summary>
        public IActionResult ReadReportTaheeGhalamehKeshtRozaneh(
                string Yearserch = "",
                string NumberReport = "",
                string StartDateKesht = "",
                string dateEmroz = "",
                string startdate = "",
                string enddate = "",
                string GetReport = "")
        {

            var report = new StiReport();
            // Each query value is stored under a report variable name that differs from the
            // parameter name. For example, StartDateKesht becomes StartDate, startdate becomes
            // DateAz and enddate becomes DateTa.
            report["year"] = Yearserch.ToString();
            report["NumberReport"] = NumberReport.ToString();
            report["StartDate"] = StartDateKesht.ToString();
            report["CreateDate"] = dateEmroz.ToString();
            report["DateAz"] = startdate.ToString();
            report["DateTa"] = enddate.ToString();
            // DateReport is the server's current date, converted by ConvertMiladiToShamsi and
            // formatted as yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // The signed-in Identity user is mapped to a repository ID, and the info looked up for
            // that ID fills TaheeReport.
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(getUserID);
            // The font files are given as relative paths, so they resolve against the process's
            // current directory.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKeshtRozaneh.mrt"));
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The template must contain a SQL database named ReportKeshtRozaneh. Otherwise this
            // cast or the assignment below throws.
            var sqlDatabase = (StiSqlDatabase)report.Dictionary.Databases["ReportKeshtRozaneh"];
            // This overrides the connection stored in the template, so the report runs against the
            // database named in configuration.
            sqlDatabase.ConnectionString = connectionString;

            // The format checks are exact, case-sensitive string comparisons. For example,
            // GetReport "Excel" returns an Excel 2007 file, while "excel" matches no branch and
            // falls through to JPEG.
            if (GetReport == "Excel")
            {
                return StiNetCoreReportResponse.ResponseAsExcel2007(report);

            }
            else if (GetReport == "Word")
            {
                return StiNetCoreReportResponse.ResponseAsWord2007(report);


            }
            else if (GetReport == "PowePoint")
            {
                return StiNetCoreReportResponse.ResponseAsPpt(report);

            }
            else if (GetReport == "Html")
            {
                return StiNetCoreReportResponse.ResponseAsHtml(report);


            }
            // JPEG is the fallback for any GetReport value not matched above, including the
            // default empty string.
            return StiNetCoreReportResponse.ResponseAsJpeg(report);
        }

        #endregion گزارش تهیه قلمه کشت روزانه

    }
}
