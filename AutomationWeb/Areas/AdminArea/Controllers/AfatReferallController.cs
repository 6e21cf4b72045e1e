/*
 * An admin-area MVC controller that lists the signed-in user's AfatReferall records with date and
 * text filters and ten-per-page paging, and renders one record as a Stimulsoft HTML report. The
 * constructor reads the selected year from the memory cache and loads a report license file if one
 * exists. Index uses that year to narrow the list. ReadReportAfat fills the report variables,
 * loads the template and points its database at the configured connection string.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Claims;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AfatReferallController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Year read from the memory cache key "year" on each construction; an empty string means
        /// Index applies no year filter.
        /// </summary>
        private string _year;

        public AfatReferallController(IConfiguration configuration, IMemoryCache mc,IUnitOfWork context, ILetterRepository iletter,
            IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            this._context = context;
            this._mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;
            // On a cache miss TryGetValue leaves the out value at null, so it is reset to "" for
            // the IsNullOrEmpty check and comparisons.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // The license is loaded only when the file exists; a missing file is skipped without
            // error.
            var lisencekey = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            if (System.IO.File.Exists(lisencekey))
            { StiLicense.LoadFromFile(lisencekey); }
        }

        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "",int page=1)
        {
            // Filter values are echoed to the view before defaults are substituted, so the form
            // shows what the user entered, not the fallback bounds.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;         
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // Empty or null dates become the wide Shamsi bounds 1300/01/01 and 1500/01/01, so the
            // range covers every record.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }

            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }

            var afatList = _iletter.MyAfatReferall(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                 ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);

            ViewBag.year = _year;

            if (!string.IsNullOrEmpty(_year))
            {
                // Year filtering runs in memory after the repository call and needs an exact match
                // of YearZeraee to the cached year.
                afatList = afatList.Where(r => r.YearZeraee == _year).ToList();
            }

            #region Get OnlyUser
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single throws unless the user has exactly one assignment with StstusEntesabJob true.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User)
                                                && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            #endregion

            #region pagination

            var pages = new List<SelectListItem>();
            // Page count is the ceiling of Count/10. For example, 23 records give 2 + 1 = 3 pages,
            // and 0 records give no page entries.
            for (int i = 1; i <= afatList.Count() / 10 + (afatList.Count() % 10 == 0 ? 0 : 1); i++)
            {
                pages.Add(new SelectListItem($"صفحه {i}", i.ToString(), i == page));
            }
            // Sorting by AfatID descending before Skip/Take keeps pages stable. Page 3 skips 20
            // rows and takes up to 10.
            afatList = afatList.OrderByDescending(l => l.AfatID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            // Row number of the first item on the page, for example 21 on page 3.
            ViewBag.StartIndex = (page - 1) * 10 + 1;
            #endregion

            return View(afatList.OrderByDescending(l => l.AfatID));
        }

        public IActionResult ReadReportAfat(int AfatID, string month = "", string year = "",string FullNamePeymankar="",string DateEmroz="")
        {
            // AfatID is 0 when the parameter is absent, so such requests go to the error view.
            if (AfatID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            
            var report = new StiReport();
            // The repository-level user id, used to fetch the preparer text for TaheeReport.
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var afatReport = _iletter.Vw_AfatReportViewModel(AfatID);

            report["year"] = year;
            report["month"] = month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateEmroz"] = DateEmroz;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);

            var img = new Stimulsoft.Report.Components.StiImage();
            // The signature file named by SignatureCreator is read from a path relative to the
            // working directory.
            img.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + afatReport.SignatureCreator);
            report["signatureCreator"] = img.Image;


            // Fonts are registered before the template loads so its text renders with them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAfatNabatatRozanehAllJadid.mrt"));

            // Set after Load so the template's stored connection for "ConnectionAfat" is replaced
            // by the application's configured database.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ConnectionAfat"]).ConnectionString = connectionString;

            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
