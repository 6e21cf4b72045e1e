/*
 * Lists the Kesht referral rows returned for the signed-in user and renders one HTML report for a
 * chosen row. Index converts a Shamsi date range to Gregorian and asks the letter repository for
 * matching rows. It then keeps only the cached year, builds a page selector and returns ten rows
 * per page. ReadKesht fills report variables, registers fonts and loads a Stimulsoft template. It
 * then points the template's SQL database at the configured connection string before rendering.
 * The constructor reads the cached year once per controller instance and loads the report license
 * file if it exists.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class KeshtReferallController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Holds the cached "year" entry, or an empty string when the cache has none; empty means
        /// Index applies no year filter.
        /// </summary>
        string  _year;
       
        public KeshtReferallController(IConfiguration configuration,IMemoryCache mc,  IUnitOfWork context, ILetterRepository iletter,
            IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;
            // On a miss, TryGetValue leaves the out value at null, so the fallback to an empty
            // string keeps later string comparisons on a non-null value.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The license is loaded only when the file exists; if it is missing, construction goes
            // on without error.
            var stiLicenseFileName = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", @"license.key");
            if (System.IO.File.Exists(stiLicenseFileName))
            {
                StiLicense.LoadFromFile(stiLicenseFileName);
            }
        }

        /// <summary>
        /// The date bounds arrive as Shamsi strings, and page is 1-based; the search type and text
        /// are passed to the repository unchanged.
        /// </summary>
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1)
        {
            // The raw inputs are stored before the default bounds are filled in, so the view shows
            // what the user typed, not the fallback dates.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // An empty or null bound becomes a very wide Shamsi range, 1300/01/01 to 1500/01/01,
            // so the query is effectively unbounded on that side.
            if (fromdate == "" || fromdate == null)
            {

                fromdate = "1300/01/01";
            }

            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            var keshtList = _iletter.MyKeshtReferall(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // The year filter runs in memory after the repository query, so the page count
                // below reflects only rows of that year.
                keshtList = keshtList.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()); ;
            // Single requires exactly one active job assignment for the user; zero or several
            // throw and fail the request.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            var pages = new List<SelectListItem>();
            // The page count is the row count divided by 10, rounded up. For example, 25 rows give
            // 2 + 1 = 3 pages, 20 rows give 2, and 0 rows give no pages.
            for (int i = 1; i <= keshtList.Count() / 10 + ((keshtList.Count() % 10 == 0) ? 0 : 1); i++)
            {
                pages.Add(new SelectListItem() { Text = string.Format("صفحه {0}", i), Value = i.ToString(), Selected = (i == page) ? true : false });
            }


            // The page is taken from the rows sorted newest first.
            keshtList = keshtList.OrderByDescending(l => l.KeshtID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            // Gives the running row number of the first row on the page; page 3 starts at 21,
            // matching the 20 rows skipped.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(keshtList.OrderByDescending(l => l.KeshtID));
        }



        public IActionResult ReadKesht(int keshtid,string FullNamePeymankarKeshtDasti="",string Manth="",string Year="")
        {

            // An id of zero sends the user to the error view instead of building a report.
            if (keshtid == 0)
                return RedirectToAction("ErrorView", "Home");

            StiReport report = new StiReport();
            // The identity user id is mapped through the letter repository, and the result feeds
            // the TaheeReport variable below.
            string userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

             // The month and year strings from the query go into the report variables unchanged.
             report["year"] = Year;
            report["month"] = Manth;

            report["FullNamePeymankarKeshtDasti"] = FullNamePeymankarKeshtDasti;
            // The report date is today's date formatted as Shamsi yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            // The font files are registered with Stimulsoft's font collection so the rendered
            // report can use them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKeshtRozanehReport.mrt"));
            string connectionstring = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The cast requires the template to define an SQL database named
            // ReportTaheeGhalamehKesht. Its connection string is replaced so the report queries
            // the application's configured database.
            var database = (Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalamehKesht"];
            database.ConnectionString = connectionstring;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
