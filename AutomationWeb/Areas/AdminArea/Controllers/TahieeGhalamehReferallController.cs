/*
 * Serves an admin page that lists the current user's referred TahieeGhalameh records, with date
 * and text filters and pages of ten, and renders one record as a Stimulsoft HTML report. The
 * constructor reads the selected year from the memory cache and loads the report license if its
 * key file exists. Index then narrows the records to that year. ReadTaheeGhalameh fills report
 * variables, loads a .mrt template and points its named database at the configured connection
 * string before returning HTML.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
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
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class TahieeGhalamehReferallController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Holds the cached "year" value; an empty string means Index applies no year filter.
        /// </summary>
        private string _year;
        public TahieeGhalamehReferallController(IConfiguration configuration, IMemoryCache mc, IUnitOfWork context, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;

            // When the cache has no "year" entry, the field is set to an empty string so the view
            // and the year filter get a non-null value.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // -----------------------------registration license report -------------------
            var path = System.IO.Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            // License loading is skipped without error when the key file is absent.
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }

        }

        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1)
        {
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // Empty dates are widened to far-apart Shamsi bounds so the query covers every record;
            // both bounds are converted to Gregorian before the repository call.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            var records = _iletter.MyTaheeGhalamehReferall(_usermanager.GetUserId(HttpContext.User), ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                records = records.Where(r => r.YearZeraee == _year).ToList();
            }


            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single throws unless the user has exactly one job assignment whose StstusEntesabJob
            // is true.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            //...................Create DropDownPagination>>

            List<SelectListItem> Pages = new List<SelectListItem>();
            // Page count is the ceiling of count/10: 23 records give 2 + 1 = 3 pages, while zero
            // records give an empty list.
            var pageNumbers = Enumerable.Range(1, records.Count() / 10 + ((records.Count() % 10) == 0 ? 0 : 1));
            foreach (var i in pageNumbers)
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            ViewBag.Pages = Pages;


            //...................Select Paginnation>>


            records = records.OrderByDescending(l => l.GalamehID).Skip(10 * (page - 1)).Take(10).ToList();
            // One-based row number of the first item on the page, e.g. page 3 starts at 21.
            ViewBag.StartIndex = (page - 1) * 10 + 1;


            // The page was already sorted before paging, so this keeps the newest GalamehID first.
            return View(records.OrderByDescending(l => l.GalamehID));
        }


        public IActionResult ReadTaheeGhalameh(int GalamehID, string FullNamePeymankar = "", string Month = "", string Year = "")
        {

            // A GalamehID of 0 is treated as no record and redirects to the error view.
            if (GalamehID == 0)
            {
                return RedirectToAction("ErrorView", "Home");

            }

            //----------new stimulsoft-----------------------------------------
            StiReport report = new StiReport();

            // The converted id is later used to fetch the creator info for the TaheeReport
            // variable.
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

            //----------------------info letter--------------------------------------
            var ghalamehReport = _iletter.Vw_ReportTahieeGhalamehView(GalamehID);
            //-----------------------end info letter-----------------------------------

            report["yearTahee"] = Year;
            report["monthTahee"] = Month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);


            StiImage image = new StiImage();
            // The signature file name comes from the record; Image.FromFile throws if that file is
            // missing from the upload folder.
            image.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + ghalamehReport.SignatureCreator);
            report["signatureCreator"] = image.Image;




            // Fonts are registered before the template loads so the report can draw its Persian
            // text with them.
            StiFontCollection.AddFontFile(@"wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportRozanehTaheeGhalameh.mrt"));
            // The template must define an SQL database named ReportTaheeGhalameh; its stored
            // connection string is replaced with the configured one so the report reads the
            // application's database.
            string ConnectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportTaheeGhalameh"]).ConnectionString = ConnectionString;

            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
