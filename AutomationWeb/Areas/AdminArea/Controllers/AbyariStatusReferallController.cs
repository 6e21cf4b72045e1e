/*
 * Lists the signed-in user's Abyari referral records with date and text filters, paging and a
 * job-chart tree, and renders a Stimulsoft report from a template. The constructor reads the
 * working year from the memory cache, which Index then uses to narrow the rows. It also loads the
 * report license when its file exists. Index fills ViewBag with the filter values, page items and
 * tree JSON built by TreeViewCreator. The report action passes its query values in as report
 * variables and points the template's database at the configured connection string.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stimulsoft.Base;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariStatusReferallController : Controller
    {
        private readonly ILetterRepository _iletter;
        #region Constructor
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;
        private string _year;
        public AbyariStatusReferallController(IUnitOfWork context, IMemoryCache mc, IConfiguration configuration, ILetterRepository iletter,
            IMapper mapper,
            UserManager<ApplicationUsers> usermanager,
            IWebHostEnvironment hosting)

        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;

            // A missing cache entry leaves the year empty, and Index then skips the year filter
            // instead of matching no rows.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            //نمایش و پرینت گزارشات
            //فعال کردن لایسنس
            string licenseText = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            // When the key file is absent the license load is skipped and construction continues.
            if (System.IO.File.Exists(licenseText))
            {
                StiLicense.LoadFromFile(licenseText);
            }

        }
        #endregion


        //مشاهده وضعیت ارجاعات ابیاری
        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "",
            string fromdate = "", string todate = "", int page = 1)
        {
            // The filter values are echoed before the defaults below are applied, so the view
            // shows blank dates rather than the wide fallback range.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // Empty or null dates become bounds far outside any real Shamsi year, so an open end
            // matches every record; both bounds are converted to Gregorian before the query.
            if (fromdate == "" || fromdate == null)
            {
                fromdate = "1300/01/01";
            }
            if (todate == "" || todate == null)
            {
                todate = "1500/01/01";
            }
            var model = _iletter.MyAbyariStatusReferal(_usermanager.GetUserId(HttpContext.User)
                          , CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                            CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // Only rows whose YearZeraee equals the cached year stay, and the page count below
                // is taken after this, so it matches the filtered list.
                model = model.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();
            // Single requires exactly one active job row for the current user; zero or several
            // rows throw InvalidOperationException.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User)
           && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            ///فرمت بندی صفحه بندی
            List<SelectListItem> Pages = new List<SelectListItem>();
            // The page count is the ceiling of rows over ten: 23 rows give 2 + 1 = 3 pages, 20
            // rows give 2, and no rows give no page items; the item equal to the requested page is
            // marked selected.
            for (int i = 1; i <= model.Count() / 10 + ((model.Count() % 10 == 0) ? 0 : 1); i++)
            {
                Pages.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            ViewBag.Pages = Pages;
            // Page 3 skips 20 rows and takes up to 10, so with 23 rows it holds rows 21 to 23.
            model = model.OrderByDescending(l => l.AbyariID).Skip(10 * (page - 1)).Take(10).ToList();

            // The number of the first row shown on the page, for example 21 on page 3.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;

            // The slice above is taken from the sorted rows, so page one holds the newest; this
            // sort keeps the ten rows of the page in the same order.
            return View(model.OrderByDescending(l => l.AbyariID));
        }


        /// <summary>
        /// Builds the job chart as a flat list of id/parent/text nodes under a fixed root with id 1
        /// and serializes it to ViewBag.JobJson, then lists the occupied jobs in
        /// ViewBag.ReservedJobList.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            treeViewModels.Add(new TreeViewModel() { id = "1", parent = "#", text = "مدیرعامل" });
            var jobs = _iletter.JobsChartWithUserInfo();
            foreach (var item in jobs)
            {
                int id = item.JobsChartID;
                // Node ids must be unique, so a clash adds 200 until the id is free: job 1
                // collides with the root and becomes 201, or 401 if 201 is taken. Parent values
                // still use the unshifted JobsChartLevel.
                while (treeViewModels.Count(r => r.id == id.ToString()) > 0)
                {
                    id = id + 200;

                }
                treeViewModels.Add(new TreeViewModel
                {
                    id = id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });

            }
            // Holds the job ids with an active assignment, with duplicates kept if several active
            // rows share a job.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(
                uj => uj.StstusEntesabJob == true)
            .Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }

        //کد دهی وضعیت برای ابیاری
        public IActionResult ReadAbyariStatusKodDahi(string fullnamepeymankar = "", string NumberStatus = "", string DateAz = "", string DateTa = "", string Month = "", string Year = "")
        {

            // Query string values go straight into report variables; DateReport is today's date in
            // Shamsi yyyy/MM/dd and TaheeReport comes from the current user's info.
            StiReport report = new StiReport();
            //نام کاربر فعلی
            string userId = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["YearReport"] = Year;
            report["MonthReport"] = Month;
            report["NumberStatus"] = NumberStatus;
            report["DateAz"] = DateAz;
            report["DateTa"] = DateTa;
            report["fullnamepeymankar"] = fullnamepeymankar;
            report["DateReport"] = CommonLayer.PublicClass.ConvertDateTime.ConvertMiladiToShamsi(System.DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(userId);

            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The database has to be looked up after Load, since the ReportStatus entry comes from
            // the template's dictionary; the cast expects it to be a SQL database.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariKodDahiStatus.mrt"));
            //خواندن اتصال
            var connectionstring = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((StiSqlDatabase)report.Dictionary.Databases["ReportStatus"]).ConnectionString = connectionstring;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
