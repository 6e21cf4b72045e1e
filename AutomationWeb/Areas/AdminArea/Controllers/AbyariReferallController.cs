/*
 * An admin-area MVC controller that lists the current user's Abyari referrals and renders one
 * Abyari as a Stimulsoft HTML report. The list can be filtered by Shamsi date range, search type
 * and text, and the cached crop year, and is paged ten rows at a time. Index also calls
 * TreeViewCreator, which places the job-chart tree and the actively assigned job ids in ViewBag as
 * JSON. ReadAbyariKodDahi fills the report's variables and signature image, loads a report
 * template, and points its database at the configured connection string.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;


namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariReferallController : Controller
    {


        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IConfiguration _configuration;

        /// <summary>
        /// Holds the crop year read from the "year" memory-cache entry once per controller
        /// instance; an empty string means no year filter.
        /// </summary>
        private string _year;

        public AbyariReferallController(IConfiguration configuration, IMemoryCache mc,
            IUnitOfWork context, ILetterRepository iletter,
            IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting
)
        {

            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _configuration = configuration;
            // On a cache miss, TryGetValue leaves _year null, so it is reset to an empty string.
            if (!mc.TryGetValue<string>("year", out _year))
                _year = "";


            // The license is loaded only when the file exists; a missing file is skipped without
            // error.
            var licensePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(licensePath))
                StiLicense.LoadFromFile(licensePath);

        }

        public IActionResult Index(byte searchTypeselected = 0, string inputsearch = "", string fromdate = "", string todate = "", int page = 1)
        {


            // The raw inputs go to ViewBag before the defaults below replace them, so the view
            // shows what the user typed.
            ViewBag.searchTypeselected = searchTypeselected;
            ViewBag.inputsearch = inputsearch;
            ViewBag.fromdate = fromdate;
            ViewBag.todate = todate;

            // Empty dates widen to Shamsi years 1300 and 1500, so an unfiltered request spans
            // every record.
            if (fromdate == "" || fromdate == null) fromdate = "1300/01/01";
            if (todate == "" || todate == null) todate = "1500/01/01";

            List<ReferallAbyariSabtViewModel> Abyaries = _iletter.ReferallAbyari(_usermanager.GetUserId(User), ConvertDateTime.ConvertShamsiToMiladi(fromdate),
                ConvertDateTime.ConvertShamsiToMiladi(todate), searchTypeselected, inputsearch);




            ViewBag.year = _year;
            // The year filter runs in memory, after the repository query.
            if (!string.IsNullOrEmpty(_year))
                Abyaries = Abyaries.Where(r => r.YearZeraee == _year).ToList();



            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            TreeViewCreator();

            // Single throws if the user has no active job assignment or has more than one.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User)
             && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();


            var Pages = new List<SelectListItem>();

            // The page count is the row count divided by ten, rounded up: 25 rows give 2 + 1 = 3
            // pages, and 0 rows give none.
            for (int i = 1; i <= Abyaries.Count() / 10 + (Abyaries.Count() % 10 == 0 ? 0 : 1); i++)
            {
                Pages.Add(new SelectListItem($"صفحه {i}", i.ToString(), i == page));
            }

            // Rows are sorted by AbyariID descending before paging, so page 2 skips 10 and shows
            // rows 11 to 20; a page past the end gives an empty list.
            Abyaries = Abyaries.OrderByDescending(l => l.AbyariID).Skip((page - 1) * 10).Take(10).ToList();
            ViewBag.Pages = Pages;
            // StartIndex is the display number of the page's first row, for example 21 on page 3.
            ViewBag.StartIndex = (page - 1) * 10 + 1;



            return View(Abyaries.OrderByDescending(l => l.AbyariID));
        }

        /// <summary>
        /// Builds a flat node list whose root has id "1" and parent "#". Each job node names its
        /// JobsChartLevel as its parent.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> list = new List<TreeViewModel>();
            list.Add(new TreeViewModel()
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"
            });

            List<JobsChartWithUserInfoViewModel> AllJobViewModel = _iletter.JobsChartWithUserInfo();
            foreach (var item in AllJobViewModel)
            {
                int id = item.JobsChartID;

                // A job id can repeat, for example when a job has several users. Each repeat is
                // shifted by 200 until it is unique, so a third copy of id 5 becomes 405. Child
                // nodes still point to the unshifted level.
                while (list.Count(r => r.id == id.ToString()) > 0)
                    id += 200;

                list.Add(new TreeViewModel()
                {
                    id = id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }

            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(
                uj => uj.jobsChartID
                ).ToList());

            ViewBag.JobJson = JsonConvert.SerializeObject(list);
        }



        public IActionResult ReadAbyariKodDahi(int AbyariID, string FullNamePeymankar = "", string monthReport = "", string yearReport = "")
        {
            // An id of 0 is treated as missing and redirects to the error view.
            if (AbyariID == 0)
                return RedirectToAction("ErrorView", "Home");

            StiReport report = new StiReport();

            var WriterUserIdCurrent = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));

            AbyariSabtViewModel Abyari = _iletter.ReadAbyariReport(AbyariID);


            report["year"] = yearReport;
            report["month"] = monthReport;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _iletter.GetuserIdInfo(WriterUserIdCurrent);
            StiImage signatureImage = new StiImage();
            // The signature file path is relative, so it resolves against the process working
            // directory.
            signatureImage.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + Abyari.SignatureCreator);
            report["signatureCreator"] = signatureImage.Image;
            // The fonts are registered before the template loads, so its text fields can use them.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");


            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRozanehAllViewRozaneh.mrt"));

            // This connection string replaces the one stored in the template for the
            // ConAbyariAllReport database.
            string strConnection = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            (report.Dictionary.Databases["ConAbyariAllReport"] as StiSqlDatabase).ConnectionString = strConnection;

            return StiNetCoreReportResponse.ResponseAsHtml(report);


        }


    }
}
