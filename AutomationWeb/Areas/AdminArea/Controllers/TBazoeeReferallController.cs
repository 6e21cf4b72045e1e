/*
 * Lists referral records for the signed-in user and renders a single record as an HTML report. The
 * constructor reads a year value from the memory cache and loads a report license file if one
 * exists. Index finds the user's active job and chooses between two queries: one over all records
 * (job 51) and one scoped to the user. It then filters by the cached year and cuts the result into
 * ten-row pages with a page dropdown. ReadTBazoee fills report variables and a signature image,
 * loads a template and points its database at the configured connection string.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using AutomationWeb.DataModelLayer.ViewModels;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class TBazoeeReferallController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Read once per controller instance from cache key "year". An empty string means Index
        /// applies no year filter.
        /// </summary>
        private string _year;
        public TBazoeeReferallController(IConfiguration configuration, IMemoryCache mc, IUnitOfWork context, ILetterRepository iletter, IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;
            // When the key is missing, TryGetValue leaves the out value null. It is reset to an
            // empty string so later comparisons see a non-null value.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The path is joined with backslash separators. Loading is skipped entirely when the
            // file is absent.
            string licfile = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(licfile))
            {
                StiLicense.LoadFromFile(licfile);
            }

        }

        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1)
        {

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User)
                                    && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            int jobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.getjonID = jobId;

            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // The original inputs are copied to ViewBag first, so the form shows what the user
            // typed. The wide Shamsi bounds that replace empty dates are only used for the query.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }


            // Job 51 calls the query that takes no user id. Every other job gets the user-scoped
            // query, which then goes through the same filtering and paging.
            if (jobId == 51)
            {
                List<TBazooeeViewModel> tbazooeeList = _iletter.MyTBazoeeReferallAll(ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch).OrderByDescending(l => l.TBazoeeID).ToList();


                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    // The year filter runs before paging, so the page count reflects only the
                    // filtered rows.
                    tbazooeeList = tbazooeeList.Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> items = new List<SelectListItem>();
                var startIndex = 1;
                // Page count is the whole tens plus one for a remainder. For example, 23 rows give
                // 2 + 1 = 3 pages, 20 rows give 2 pages, and 0 rows give an empty dropdown.
                var endIndex = (tbazooeeList.Count() / 10);
                int extraPage;
                if (tbazooeeList.Count() % 10 == 0)
                {
                    extraPage = 0;
                }
                else
                {
                    extraPage = 1;
                }
                var pageNumbers = Enumerable.Range(startIndex, endIndex + extraPage);
                foreach (int i in pageNumbers)
                {
                    // Each option's value is the page number, and it is marked selected when it
                    // equals the requested page.
                    items.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }


                // For page 3 this skips 20 and takes up to 10, so 23 rows leave rows 21–23.
                // StartIndex becomes 21 for row numbering in the view.
                tbazooeeList = tbazooeeList.Skip(10 * (page - 1)).Take(10).ToList();
                ViewBag.Pages = items;
                ViewBag.StartIndex = ((page - 1) * 10) + 1;
                return View(tbazooeeList.OrderByDescending(l => l.TBazoeeID));
              
            }

            else
            {

                // Same pipeline as the job-51 branch, but the query receives the current user's
                // id.
                List<TBazooeeViewModel> tbazooeeList = _iletter.MyTBazoeeReferall(_usermanager.GetUserId(HttpContext.User),
                    ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch).OrderByDescending(l => l.TBazoeeID).ToList();

                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    tbazooeeList = tbazooeeList.Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> items = new List<SelectListItem>();
                var startIndex = 1;
                var endIndex = (tbazooeeList.Count() / 10);
                int extraPage;
                if (tbazooeeList.Count() % 10 == 0)
                {
                    extraPage = 0;
                }
                else
                {
                    extraPage = 1;
                }
                var pageNumbers = Enumerable.Range(startIndex, endIndex + extraPage);
                foreach (int i in pageNumbers)
                {
                    items.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
                }


                tbazooeeList = tbazooeeList.Skip(10 * (page - 1)).Take(10).ToList();
                ViewBag.Pages = items;
                ViewBag.StartIndex = ((page - 1) * 10) + 1;
                return View(tbazooeeList.OrderByDescending(l => l.TBazoeeID));

            }
          

        }

        public IActionResult ReadTBazoee(int TBazoeeID, string FullNamePey = "", string MonthBazoee = "", string YearBazoee = "")
        {
            // A missing or unbound id arrives as 0 and goes to the error view instead of a report.
            if (TBazoeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            StiReport taheeReport = new StiReport();

            //اطلاعات تولید کنند گزارش
            var userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            // The record supplies the signature file name used below.
            var tbazooeeInfo = _iletter.Vw_ReportTBazooeeViewModel(TBazoeeID);
            // Variables are assigned by name, so these keys must match the variable names in the
            // .mrt template.
            taheeReport["year"] = YearBazoee;
            taheeReport["month"] = MonthBazoee;
            taheeReport["FullNamePeymankar"] = FullNamePey;
            taheeReport["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            taheeReport["TaheeReport"] = _iletter.GetuserIdInfo(userId);
            // جهت اضافه کردن عکس
            StiImage imgUser = new StiImage();
            imgUser.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + tbazooeeInfo.SignatureCreator);
            taheeReport["signatureCreator"] = imgUser.Image;

            //جهت ایجاد برای چاپ فارسی   
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            taheeReport.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeZaminRozaneh.mrt"));

            // The template's stored connection for "ReportTaheeZaminKesht" is replaced with this
            // configured one. The cast requires that dictionary entry to be an StiSqlDatabase.
            String connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");

            ((StiSqlDatabase)taheeReport.Dictionary.Databases["ReportTaheeZaminKesht"]).ConnectionString = connectionString;
            // The report renders at request time and returns as an HTML page, not a file download.
            return StiNetCoreReportResponse.ResponseAsHtml(taheeReport);

        }



    }
}
