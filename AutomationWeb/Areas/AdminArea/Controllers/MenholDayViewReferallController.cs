/*
 * Lists the current user's MenholDayView records with filtering and paging, and renders a single
 * record as an HTML report with Stimulsoft. The constructor reads a shared "year" filter from the
 * memory cache and loads a report license when one is present. Index fetches the user's records
 * between two Shamsi dates and applies that year filter in memory. It then returns one ten-row
 * page and a page selector. ReadMenhol fills report variables, a signature image and fonts, loads
 * a report template, sets the template's database connection from configuration and returns the
 * rendered HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class MenholDayViewReferallController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// This is taken from the cache key "year" when the controller is built, and an empty value
        /// means Index applies no year filter.
        /// </summary>
        private string _year;
        public MenholDayViewReferallController(IConfiguration configuration,
            IMemoryCache mc,
            IUnitOfWork context,
            ILetterRepository iletter,
            IMapper mapper,
            UserManager<ApplicationUsers> usermanager,
            IWebHostEnvironment hosting
            )
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;

            // On a cache miss TryGetValue leaves null here, so it is replaced with an empty string
            // for ViewBag.year.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            string lic = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            // The license is loaded only when the file exists, so a missing key file does not stop
            // construction.
            if (System.IO.File.Exists(lic))
            {
                StiLicense.LoadFromFile(lic);
            }
        }
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1)
        {
            // The raw inputs go back to the view before defaults replace them, so the form shows
            // exactly what the user typed.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;
            // A missing bound becomes a far-off Shamsi date, which leaves that side of the range
            // effectively open.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }

            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            List<MenholDayViewModel> data = _iletter.Vw_MenholRferall(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // The year filter runs after the repository call and before paging, so the page
                // count reflects only the matching rows.
                data = data.Where(r => r.YearZeraee == _year).ToList();
            }

            ViewBag.JobIdList = Newtonsoft.Json.JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single throws if the user has no active job assignment or has more than one.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            List<SelectListItem> pages = new List<SelectListItem>();

            // The page count is the ceiling of count over ten: 23 rows give 2 + 1 = 3 pages, and 0
            // rows give no options. The option equal to page is marked selected.
            foreach (int p in Enumerable.Range(1, (data.Count() / 10) + (data.Count() % 10 == 0 ? 0 : 1)))
            {
                pages.Add(new SelectListItem(string.Format($"صفحه {p}"), p.ToString(), p == page));
            }

            // Sorting by descending ID before Skip and Take keeps each page stable, so page 3
            // skips 20 rows. A page past the end yields an empty list.
            data = data.OrderByDescending(l => l.IDMenholDayView).Skip(10 * (page - 1)).Take(10).ToList();

            ViewBag.Pages = pages;
            // This is the row number of the first shown record, for example 21 on page 3.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(data.OrderByDescending(l => l.IDMenholDayView));
        }
        public IActionResult ReadMenhol(int IDMenholDayView, string Year = "", string Month = "")
        {
            // Zero is what an unbound id arrives as, so the request goes to the error view instead
            // of building a report.
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            StiReport report = new StiReport();
            string userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            MenholDayViewModel viewModel = _iletter.Vw_ReportMenholViewModel(IDMenholDayView);
            report["year"] = Year;
            report["month"] = Month;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            StiImage stiImage = new StiImage();
            // The path is relative to the process working directory, and FromFile throws if the
            // signature file is absent.
            stiImage.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + viewModel.SignatureCreator);
            report["signatureCreator"] = stiImage.Image;

            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportMenholDayViewRozaneh.mrt"));

            var connection = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportMenholDayViewRozaneh"]).ConnectionString = connection;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
