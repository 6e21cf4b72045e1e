/*
 * An admin-area MVC controller that serves a plain index view, a JSON lookup for a search box, and
 * an HTML rendering of a Stimulsoft report. The constructor loads a Stimulsoft license from the
 * content root when that file exists, before any action runs. The lookup resolves the signed-in
 * user to a repository ID, queries records by the search term for that user, and trims each record
 * to four fields. The report action follows a fixed sequence: it fills report variables from query
 * values and the current user, registers fonts, loads an .mrt template, and points the template's
 * SQL source at a configured connection string.
 */
#region using

using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Web;
using Stimulsoft.Report;
using Microsoft.AspNetCore.Hosting;
using System.IO;
using Stimulsoft.Report.Mvc;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Base;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer.ViewModels;

#endregion using

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportTBazooeController : Controller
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
        /// <summary>
        /// The controller is created once per request, so the license check and load below also run
        /// on every request to this controller.
        /// </summary>
        public ReportTBazooeController(IConfiguration configuration, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)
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
            // The folder segment uses backslash separators and is combined under ContentRootPath.
            // If no license.key file is present there, the load is skipped rather than failing the
            // constructor.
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

        #region گزارش تضمین کارهای منو

        #region   SearchInPeymankarTzaminOprtionChart
        [HttpGet]
        public IActionResult SearchInPeymankarTzamin(string term, int OpertionChartID)
        {
            try
            {
                // The Identity user id from the request principal is passed through GetuserId, and
                // that result is the ID the Peymankar repository filters by.
                var getloginUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getloginUserID;
                var PeymankarMonyGharadadViewmodels = _IPeymankar.GetForSerchInAutoCompeletPeymankarReport(term, getloginUserID);
                // The anonymous projection limits the JSON to name, both IDs and the operation
                // chart ID. Any other fields on the view models are not sent.
                var FullPeymankarOfUser = (from p in PeymankarMonyGharadadViewmodels
                                           select new
                                           {
                                               p.FullNamePeymankar,
                                               p.IDPeymankar,
                                               p.IDMonyGharadad,
                                               p.OpertionChartID,
                                           });
                ViewBag.OpertionChartID = OpertionChartID;
                // The ViewBag values set above do not reach the client, because Ok returns an
                // object result serialized from FullPeymankarOfUser and no view is rendered.
                return Ok(FullPeymankarOfUser);
            }
            catch
            {
                // Any exception thrown inside the try block becomes an empty 400 response, with no
                // detail sent to the caller.
                return BadRequest();
            }
        }
        #endregion   SearchInPeymankarTzaminOprtionChart

        /// <summary>
        /// Each parameter defaults to an empty string, so a call that omits year, month or name
        /// still renders the report with empty values for those variables.
        /// </summary>
        public IActionResult ReadTBazoee(

                    string userfullname = "",
                    string MonthBazoee = "",
                    string YearBazoee = "")
        {

            var report = new StiReport();
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["year"] = YearBazoee;
            report["month"] = MonthBazoee;
            report["FullNamePeymankar"] = userfullname;
            // DateReport is today's server date, converted by ConvertMiladiToShamsi and formatted
            // as yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            // TaheeReport holds whatever GetuserIdInfo returns for the same user ID, so the report
            // shows who produced it.
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(getUserID);

            // The font paths are relative, so they resolve against the process's current directory
            // and not through MapPath as the template path does.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeZaminRozanehMenu.mrt"));
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The template must define a SQL database named ReportTaheeZaminKesht. If it is
            // missing or of another type, either this cast or the assignment below throws.
            var sqlDatabase = (StiSqlDatabase)report.Dictionary.Databases["ReportTaheeZaminKesht"];
            // The configured connection string replaces the one stored in the .mrt file, so the
            // report queries the database set in application configuration.
            sqlDatabase.ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);

        }



        #endregion گزارش تضمین کارهای منو
    }
}
