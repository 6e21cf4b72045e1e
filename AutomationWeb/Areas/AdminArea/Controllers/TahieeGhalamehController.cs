/*
 * Runs the admin-area pages for TahieeGhalameh records: a paged list of the current user's
 * records, a create form with combo lists and an AJAX call that computes monthly running totals,
 * and edit, delete, a Stimulsoft report, and sending a record to users chosen from a job-chart
 * tree. The constructor reads the selected crop year from the memory cache into _year. That value
 * filters the list and the farm combos and is stamped on new records. Create redirects back to its
 * GET form with a msg or msgError query value instead of re-rendering. Sending sets DraftType to 2
 * and then calls ExitGalamehFromDraft.
 */
using AutoMapper;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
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
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class TahieeGhalamehController : Controller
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
         readonly IUserInfoWithJobReposeitory _infoUser;
        readonly IConfiguration _configuration;
        /// <summary>
        /// Crop year read from the memory cache under the key "year"; it is the empty string when
        /// the cache has no entry, and an empty value turns off every year filter in this
        /// controller.
        /// </summary>
        private string _year;
        public TahieeGhalamehController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser,
            IConfiguration configuration, IMemoryCache mc)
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
            // TryGetValue writes straight into the field; on a miss it leaves null there, so the
            // next line replaces it with "".
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            //لایسنس استیمل سوفت
            string filePath = Path.Combine(_hosting.ContentRootPath, Path.Combine("wwwroot\\Reports\\license", "license.key"));
            if (System.IO.File.Exists(filePath))
            {
                StiLicense.LoadFromFile(filePath);
            }
        }

        #region کاربردی
        #region نمایش رکورد های صادره
        /// <summary>
        /// Builds the list from Vw_TahieeGhalamehView for the signed-in user, applies the year
        /// filter, builds the page selector, then cuts out one page of ten rows with the newest
        /// GalamehID first.
        /// </summary>
        public IActionResult Index(int page = 1)
        {
            var ghalamehList = _Ileeters.Vw_TahieeGhalamehView(_usermanager.GetUserId(HttpContext.User));
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                // Filters in memory on the already materialised list, so the page count below
                // counts only rows of the selected year.
                ghalamehList = ghalamehList.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single() needs exactly one active job assignment (StstusEntesabJob true) for the
            // user; zero or several throw, and Index has no catch.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();


            //استفاده از صفحه بندی در جستوجوی اکتیو رکورد در دیتابیس برنامه
            List<SelectListItem> pages = new List<SelectListItem>();
            var firstPage = 1;
            // Page count is the whole-tens quotient plus one for any remainder: 23 rows give 2 + 1
            // = 3 pages (1..3), 20 rows give 2 pages, and 0 rows give Enumerable.Range(1, 0), an
            // empty selector.
            var lastPage = ghalamehList.Count() / 10;
            var extraPage = ghalamehList.Count() % 10 == 0 ? 0 : 1;
            var pageNumbers = Enumerable.Range(firstPage, lastPage + extraPage);
            foreach (var item in pageNumbers)
            {
                // The item whose number equals the requested page is marked selected, so the
                // dropdown shows the current page.
                pages.Add(new SelectListItem(string.Format($"صفحه {item}"), item.ToString(), item == page));
            }

            // Sorting happens before Skip/Take so pages are stable: page 3 skips 20 rows and takes
            // rows 21 to 30 in descending GalamehID order.
            ghalamehList = ghalamehList.OrderByDescending(l => l.GalamehID).Skip(10 * (page - 1)).Take(10).ToList();

            ViewBag.Pages = pages;
            // Ordinal of the first row on the page, e.g. page 3 gives (3 - 1) * 10 + 1 = 21.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(ghalamehList.OrderByDescending(l => l.GalamehID));
        }
        #endregion

        #region ثبت رکورد تهیه قلمه
        /// <summary>
        /// Shows the empty create form; the contractor and contract values picked earlier arrive as
        /// query values and are passed to the view through ViewBag, together with any msg or
        /// msgError left by the POST redirect.
        /// </summary>
        [HttpGet]
        public IActionResult TahieeGhalamehSabt(int IDPeymankar, int IDMazraee, int OpertionChartID, string FamilyPeymankar, string NamePeymankar, string NumberGharadad, string FatherName, int id, float getopidTaEmroz, float getRandAbyari, float getRandTakmilyAbyari, float getsumKodTaEmroz, float getRandkodDahi, string msg = null, string msgError = null)
        {
            // Each Fill helper puts its list into ViewBag with a prompt item of ID -1 at index 0;
            // the POST rejects that -1 for the farm, send-location and device combos.
            FillComboVahed();
            FillComboMazraee();
            FillComboMazraeeMahalErsal();
            FillComboDastgah();

            ViewBag.Message = msg;
            ViewBag.year = _year;
            ViewBag.MessageError = msgError;
            // Display name is first name, a space, then family name; either part may be null,
            // which string concatenation turns into an empty piece.
            ViewBag.FullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.IDMazraee = IDMazraee;
            ViewBag.OpertionChartID = OpertionChartID;
            ViewBag.FatherName = FatherName;
            ViewBag.NumberGharadad = NumberGharadad;
            return View();
        }
        /// <summary>
        /// Validates in a fixed order, fills server-side fields and the cumulative totals posted as
        /// separate sum* fields, and saves one row. Every outcome redirects to the GET form, and
        /// the redirect carries only a message, not the entered values.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TahieeGhalamehSabt(TahieeGhalameh model, string UserID, int idmazraee, string year, string month, int IDPeymankar,int IDMonyGharadad, int OpertionChartID,float sumHektarGhalamehTaEmroz, int sumBandelBoridehTaEmroz, int sumTaiidBandelBoridehEmroz, int sumTaeedBandelBoridehTaEmroz, float sumHektarGhalamehTaEmrozMashini, int sumCountBandelBargiriTaEmroz, int sumCountBandelBargiriTaeedShodeh, int sumCountTreily10TonTaEmroz, int sumCountTreily5TonTaEmroz, int sumCountTreily10TonMashiniTaEmroz, int sumCountTreily5TonmashiniTaEmroz,string sumDarsadOft )
        {
            try
            {
                    // The first failing check wins; a missing contractor is reported before any
                    // combo or date problem.
                    if (IDPeymankar == 0)
                    {
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد... کاربر گرامی پیمانکار را انتخاب کنید" });
                    }
                    // -1 is the ID of the prompt item FillComboDastgah inserts, so this catches a
                    // form submitted with the combo still on its prompt; the two farm checks below
                    // work the same way.
                    if (model.IDNameDastgah == -1)
                    {
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد.. کاربر گرامی ادوات مورد نظر یا(فاقد دستگاه) راانتخاب کنید" });
                    }
                    if (model.IDMazraee == -1)
                    {
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد... مزرعه تهیه قلمه راانتخاب کنید" });
                    }

                    if (model.MahalErsal == -1)
                    {
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد.. کاربر گرامی مزرعه محل ارسال جهت کشت راانتخاب کنید" });
                    }
                    // CreateDate is tested only for null; its format is not checked here.
                    if (model.CreateDate == null)
                    {
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد.. کاربر گرامی تاریخ ثبت را وارد نکرده اید" });
                    }

                    // Only operation IDs 55 and 72 are saved from this form; any other value falls
                    // to the else branch and nothing is written.
                    if ( OpertionChartID == 55 || OpertionChartID == 72 )
                    {
                        // Same single-active-job rule as in Index; a throw here lands in the catch
                        // below and shows the database-error message.
                        var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

                        var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                        ViewBag.getUserID = getUserID;

                        // These server-set values overwrite whatever the client posted into the
                        // same model properties, so the job, user, operation and contract fields
                        // cannot be chosen by the form.
                        model.JobID = userJobId;
                        model.IDMonyGharadad = IDMonyGharadad;
                        model.OperitionID = OpertionChartID;
                        model.UserID = getUserID;
                        // The cumulative *TaEmroz columns come from the separate sum* fields, not
                        // from the model's own properties.
                        model.HektarGhalamehTaEmroz = sumHektarGhalamehTaEmroz;
                        model.CountBandelBorideTaEmroz = sumBandelBoridehTaEmroz;
                        model.TaeedBandelBorideEmroz = sumTaiidBandelBoridehEmroz;
                        model.TaeedBandelBorideTaEmroz = sumTaeedBandelBoridehTaEmroz;
                        model.HektarGhalamehTaEmrozMashini = sumHektarGhalamehTaEmrozMashini;
                        model.CountBandelBargiriTaEmroz = sumCountBandelBargiriTaEmroz;
                        model.CountBandelBargiriTaeedShodeh = sumCountBandelBargiriTaeedShodeh;
                        model.CountTreily10TonTaEmroz = sumCountTreily10TonTaEmroz;
                        model.CountTreily5TonTaEmroz = sumCountTreily5TonTaEmroz;
                        model.CountTreily10TonMashiniTaEmroz = sumCountTreily10TonMashiniTaEmroz;
                        model.CountTreily5TonmashiniTaEmroz = sumCountTreily5TonmashiniTaEmroz;
                        // The year stored is the cached _year; the posted year and month
                        // parameters are not used for it.
                        model.YearZeraee = _year;
                        model.DarsadOft = sumDarsadOft.ToString();


                        // A new record starts with DraftType 1; SendTaheeGhalameh moves it to 2.
                        model.DraftType = 1;
                        var tahieeGhalameh = _mapper.Map<TahieeGhalameh>(model);
                        _context.TahieeGhalamehUW.Create(tahieeGhalameh);
                        _context.save();
                        // Success also goes back to the empty form, so the user can enter the next
                        // record.
                        return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msg = "سند با موفقیت ثبت گردید !" });
                    }

                    else
                    {
                    return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "ثبت نشد.. کاربر گرامی در این فرم فقط میتوانید عملیات های (نی بری سبز و بسته بندی باندل های 50 عددی) و (بارگیری باندل ها در تریلر حمل قلمه)را ثبت کنید" });
                }

            }
            catch (Exception)
            {
                // Any exception, not only database failures, ends here with the same message.
                return RedirectToAction("TahieeGhalamehSabt", "TahieeGhalameh", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }

        /// <summary>
        /// AJAX endpoint for the create form. It returns the details of farm id and running totals
        /// for that farm's month: the sums over stored rows with the same IDMazraee, Month and Year
        /// plus the values of the entry being typed. Several getsum* parameters are only used as
        /// local variables and are overwritten before they are returned.
        /// </summary>
        [HttpPost]
        public JsonResult getMazaree(int id, int idgetidOpration, string getMonth, string getYear, DateTime getCreateDate, double getEmroz, int getMahalErsal, string getNoeeTaheeGhalameh, int getIDNameDastgah, int getCountBandelBorideEmroz, int getCountJarimehBandelBorideh, float getHektarGhalamehDastiEmroz,
          float getHektarGhalamehEmrozMashini, int getCountBandelBargiri, int getCountJarimehBandelBargiri, int getCountTreily10TonEmroz,
          int getCountTreily5TonEmroz, int getCountTreily10TonMashiniEmroz, int getCountTreily5TonMashiniEmroz,
          double getHektar, DateTime getopCreateDate, double getsumHektarGhalamehTaEmroz, int getsumBandelBoridehTaEmroz, int getsumTaiidBandelBoridehEmroz, int getsumTaeedBandelBoridehTaEmroz,
          double getsumHektarGhalamehTaEmrozMashini, int getsumCountBandelBargiriTaEmroz, int getsumCountBandelBargiriTaeedShodeh, int getsumCountTreily10TonTaEmroz, int getsumCountTreily5TonTaEmroz, int getsumCountTreily10TonMashiniTaEmroz, int getsumCountTreily5TonmashiniTaEmroz, int getsumDarsadOft
            )

        {

            // Query for the farm's own details; it runs when the projection below is materialised
            // with ToList.
            var mazraeeRows = _db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == id);

            // The projection follows the foreign-key navigations for variety, age, and the main
            // farm's office; the cname keys are the JSON names the client receives.
            var TotalCreator = mazraeeRows.Select(c => new
            {
                id = c.IDMazareeKshtShodeh,
                cname = c.HektarKeshtShodeh,
                cname1 = c.Variteh_FK.NoeeVarite,
                cname2 = c.Sen_FK.NameSen,
                cname3 = c.NameBloke,
                cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                cname5 = c.SystemKesht
            }).ToList();

            // Accumulators for the stored rows of the month; they stay at zero when the month has
            // no rows, and that case is handled in the else branch.
            double resultsumHektarGhalamehTaEmroz = 0;
            double resultsumHektarGhalamehTaEmrozMashini = 0;
            int resultsumBandelBoridehTaEmroz = 0;
            int resultsumTaiidBandelBoridehEmroz = 0;
            int resultsumCountBandelBargiriTaEmroz = 0;
            int resultsumCountTreily10TonEmroz = 0;
            int resultsumCountTreily5TonEmroz = 0;
            int resultsumCountTreily10TonmashiniTaEmroz = 0;
            int resultsumCountTreily5TonmashiniTaEmroz = 0;
            int lastTaeedBandel = 0;
            int getrealHetKareAhedTaemroz = 0;
            string lastCreateDate = "";
            string result1 = "";
            double getTotal2 = 0;
            double getTotal3 = 0;


            // This list only decides which branch runs; the loop below enumerates its own query
            // with the same filter.
            var sameMonthGhalameh = _db.Tbl_TahieeGhalameh.Where(n => n.IDMazraee == id && n.Month == getMonth && n.Year == getYear).ToList();

            if (sameMonthGhalameh.Count != 0)
            {

                var sameMonthGhalamehList = _db.Tbl_TahieeGhalameh.Where(p => p.IDMazraee == id && p.Month == getMonth && p.Year == getYear).ToList();
                foreach (var item in sameMonthGhalamehList)
                {

                    // lastCreateDate and lastTaeedBandel keep the values of the last row
                    // enumerated; the query has no OrderBy, so that row is whichever one the
                    // database returns last.
                    lastCreateDate = item.CreateDate;
                    resultsumHektarGhalamehTaEmroz += (item.HektarGhalamehEmroz);
                    resultsumHektarGhalamehTaEmrozMashini += (item.HektarGhalamehEmrozMashini);
                    resultsumBandelBoridehTaEmroz += (item.CountBandelBorideEmroz);
                    resultsumTaiidBandelBoridehEmroz += (item.TaeedBandelBorideEmroz);
                    // Stored loaded bundles are summed net of their penalty count, the same net
                    // rule applied to today's entry below.
                    resultsumCountBandelBargiriTaEmroz += (item.CountBandelBargiri - item.CountJarimehBandelBargiri);
                    resultsumCountTreily10TonEmroz += (item.CountTreily10TonEmroz);
                    resultsumCountTreily5TonEmroz += (item.CountTreily5TonEmroz);
                    resultsumCountTreily10TonmashiniTaEmroz += (item.CountTreily10TonMashiniEmroz);
                    resultsumCountTreily5TonmashiniTaEmroz += (item.CountTreily5TonMashiniEmroz);
                    lastTaeedBandel = item.TaeedBandelBorideEmroz;
                }

                // Hand-cut hectares to date are today's value plus the month's stored sum; for
                // example, stored 2.5 and 1.5 with 1 today give getTotal2 = 5.
                getTotal2 = getHektarGhalamehDastiEmroz + resultsumHektarGhalamehTaEmroz;
                getTotal3 = resultsumHektarGhalamehTaEmrozMashini + getHektarGhalamehEmrozMashini;
                getrealHetKareAhedTaemroz = resultsumBandelBoridehTaEmroz + getCountBandelBorideEmroz;
                // Approved cut bundles to date are the stored approved sum plus today's cut minus
                // today's penalty; for example, stored 80 with today 30 cut and 5 penalised gives
                // 80 + 25 = 105.
                getsumTaeedBandelBoridehTaEmroz = (resultsumTaiidBandelBoridehEmroz + (getCountBandelBorideEmroz - getCountJarimehBandelBorideh));
                getsumCountBandelBargiriTaEmroz = resultsumCountBandelBargiriTaEmroz + (getCountBandelBargiri - getCountJarimehBandelBargiri);
                // Today's approved count alone, cut minus penalty, e.g. 30 - 5 = 25.
                getsumTaiidBandelBoridehEmroz = getCountBandelBorideEmroz - getCountJarimehBandelBorideh;
                getsumCountTreily10TonTaEmroz = resultsumCountTreily10TonEmroz + getCountTreily10TonEmroz;
                getsumCountTreily5TonTaEmroz = resultsumCountTreily5TonEmroz + getCountTreily5TonEmroz;
                getsumCountTreily10TonMashiniTaEmroz = resultsumCountTreily10TonmashiniTaEmroz + getCountTreily10TonMashiniEmroz;
                getsumCountTreily5TonmashiniTaEmroz = resultsumCountTreily5TonmashiniTaEmroz + getCountTreily5TonMashiniEmroz;
                // Shortfall against the previous entry: the last stored row's approved count minus
                // today's cut count.
                getsumDarsadOft = lastTaeedBandel - getCountBandelBorideEmroz;
                var darsadOftCount = getsumDarsadOft;
                var lastTaeedCount = lastTaeedBandel;

                // The percentage is forced to zero when today's cut exceeds the last approved
                // count (a negative shortfall) or when that count is 0, which also avoids dividing
                // by zero.
                if (getCountBandelBorideEmroz > lastTaeedCount || lastTaeedCount == 0)
                {
                    getsumDarsadOft = 0;
                    result1 = "0";
                }

                else
                {
                    // Integer arithmetic truncates: last approved 40 and today cut 30 give (10 *
                    // 100) / 40 = 25, sent as "25%"; last approved 30 and today cut 20 give 1000 /
                    // 30 = 33, "33%".
                    result1 = ((darsadOftCount * 100) / lastTaeedCount).ToString() + "%";
                }



                // getopCreateDate here is the stored CreateDate string of the last enumerated row,
                // unchanged, while the empty-month branch converts the submitted date instead.
                return Json(new
                {

                    message = "success",
                    TotalCreator,
                    getTotal2,
                    getTotal3,
                    getrealHetKareAhedTaemroz,
                    getCountJarimehBandelBorideh = getCountBandelBorideEmroz - getCountJarimehBandelBorideh,
                    getsumTaeedBandelBoridehTaEmroz,
                    getsumCountBandelBargiriTaEmroz,
                    getCountJarimehBandelBargiri = getCountBandelBargiri - getCountJarimehBandelBargiri,
                    getsumCountTreily10TonTaEmroz,
                    getsumCountTreily5TonTaEmroz,
                    getsumCountTreily10TonMashiniTaEmroz,
                    getsumCountTreily5TonmashiniTaEmroz,
                    getopCreateDate = lastCreateDate,
                    getsumTaiidBandelBoridehEmroz,
                    getsumDarsadOft,
                    result1

                });
            }
            else
            {
                // With no stored rows for the month, every total is just today's value, and the
                // net figures still subtract the penalties; the date is getCreateDate turned into
                // a Shamsi yyyy/MM/dd string.
                return Json(new
                {

                    message = "success",
                    TotalCreator,
                    getTotal2 = getHektarGhalamehDastiEmroz,
                    getTotal3 = getHektarGhalamehEmrozMashini,
                    getrealHetKareAhedTaemroz = getCountBandelBorideEmroz,
                    getCountJarimehBandelBorideh = getCountBandelBorideEmroz - getCountJarimehBandelBorideh,
                    getsumTaeedBandelBoridehTaEmroz = getCountBandelBorideEmroz - getCountJarimehBandelBorideh,
                    getsumCountBandelBargiriTaEmroz = getCountBandelBargiri - getCountJarimehBandelBargiri,
                    getCountJarimehBandelBargiri = getCountBandelBargiri - getCountJarimehBandelBargiri,
                    getsumCountTreily10TonTaEmroz = getCountTreily10TonEmroz,
                    getsumCountTreily5TonTaEmroz = getCountTreily5TonEmroz,
                    getsumCountTreily10TonMashiniTaEmroz = getCountTreily10TonMashiniEmroz,
                    getsumCountTreily5TonmashiniTaEmroz = getCountTreily5TonMashiniEmroz,
                    getopCreateDate = ConvertDateTime.ConvertMiladiToShamsi(getCreateDate, "yyyy/MM/dd"),
                    getsumTaiidBandelBoridehEmroz = getCountBandelBorideEmroz - getCountJarimehBandelBorideh,
                    getsumDarsadOft = 0,
                    result1 = "0%"

                });
            }
        }
        /// <summary>
        /// Returns only the farm details for idGhalameh, using the same projection and cname keys
        /// as getMazaree, with message "success1" so the caller can tell the two responses apart.
        /// </summary>
        [HttpPost]
        public JsonResult getMazareeghalameh(int getid, int idGhalameh)
        {
            var mazraeeRows = _db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == idGhalameh);



            var TotalCreator = mazraeeRows.Select(c => new
            {
                id = c.IDMazareeKshtShodeh,
                cname = c.HektarKeshtShodeh,
                cname1 = c.Variteh_FK.NoeeVarite,
                cname2 = c.Sen_FK.NameSen,
                cname3 = c.NameBloke,
                cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                cname5 = c.SystemKesht
            }).ToList();

            return Json(new
            {

                message = "success1",
                TotalCreator

            });
        }
        #region پرکردن کمبوباکس واحد محاسباتی
        /// <summary>
        /// Builds the calculation-unit list for the create form, with a prompt entry of IDVahed -1
        /// at the top.
        /// </summary>
        public void FillComboVahed()
        {
            var VahedList = _context.VahedUW.Get().ToList();

            Vahed vahedPrompt = new Vahed()
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید",
            };
            // Inserting at index 0 keeps the prompt first, so it is the default selection of the
            // combo.
            VahedList.Insert(0, vahedPrompt);

            ViewBag.patternlistVahed = VahedList;

        }
        #endregion

        #region پرکردن کمبوباکس ادوات مورد نظر       
        /// <summary>
        /// Builds the device list with a prompt of IDNameDastgah -1 at the top; the create POST
        /// rejects that ID.
        /// </summary>
        public void FillComboDastgah()
        {
            var DastgahList = _context.DastgahUW.Get().ToList();

            Dastgah dastgahPrompt = new Dastgah()
            {
                IDNameDastgah = -1,
                NameDastgah = "کاربر گرامی لطفاً ادوات مورد نظر را وارد نمایید",
            };
            DastgahList.Insert(0, dastgahPrompt);

            ViewBag.patternlistDastgah = DastgahList;
        }
        #endregion

        #region پرکردن کمبوباکس مزرعه
        /// <summary>
        /// Farms assigned to the current user (via EntesabMazareeBankDashtInfo), narrowed to _year
        /// when a year is set, with a prompt of ID -1 first; the create POST rejects IDMazraee -1.
        /// </summary>
        public void FillComboMazraee()
        {
            // The user ID goes through GetuserId before it is passed to the repository, so the
            // lookup uses that form and not the raw Identity ID.
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            var mazraeeList = _imazraee.EntesabMazareeBankDashtInfo(getUserID).ToList();
            if (!string.IsNullOrEmpty(_year))
            {
                mazraeeList = mazraeeList.Where(r => r.YearZeraee == _year).ToList();
            }

            Vm_TblMazareeBankDashtAndAyeshViewModel mazraeePrompt = new Vm_TblMazareeBankDashtAndAyeshViewModel()
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"
            };

            mazraeeList.Insert(0, mazraeePrompt);
            ViewBag.patternlistMazraee = mazraeeList;

        }
        /// <summary>
        /// Destination-farm list for MahalErsal, loaded from
        /// EntesabMazareeBankDashtAndAyeshOnKeshtInfo for the same user and year; its -1 prompt is
        /// what the POST rejects for MahalErsal.
        /// </summary>
        public void FillComboMazraeeMahalErsal()
        {
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            var mazraeeList = _imazraee.EntesabMazareeBankDashtAndAyeshOnKeshtInfo(getUserID).ToList();
            if (!string.IsNullOrEmpty(_year))
            {
                mazraeeList = mazraeeList.Where(r => r.YearZeraee == _year).ToList();
            }

            Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel mazraeePrompt = new Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel()
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی مزرعه محل ارسال جهت کشت راانتخاب نمایید"
            };

            mazraeeList.Insert(0, mazraeePrompt);
            ViewBag.patternlistMazraeeMahalErsal = mazraeeList;

        }
        #endregion
        #endregion

        #region محور های جدید مربوط به پیمانکاران
        /// <summary>
        /// Shows every contractor price row for the operation picker; idoperation is only passed to
        /// the view.
        /// </summary>
        [HttpGet]
        public IActionResult AddPeymankar(int idoperation)
        {
            var peymankarGheymatList = _context.peymankaruserGheymatUW.Get();
            ViewBag.idoperation = idoperation;
            return View(peymankarGheymatList);
        }

        /// <summary>
        /// Shows the worker form for one record; the contractor name, contractor ID and record ID
        /// reach the view through ViewBag so it can post them back.
        /// </summary>
        [HttpGet]
        public IActionResult GetSetKargarPeymankar(int GalamehID, int IDPeymankar, string FullNamePey, string FatherName, string NumberGharadad , int getIDPeymankar, int getGalamehID)
        {
            ViewBag.FullNamePey = FullNamePey;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.GalamehID = GalamehID;
            return View();
        }
        /// <summary>
        /// Saves one worker row for a contractor and redirects to Index whether or not the model
        /// was valid; an invalid post is dropped without a message.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult GetSetKargarPeymankar(PersonelPerymankarGhalameh model, int IDPeymankar , int GalamehID , int getIDPeymankar, int getGalamehID)
        {
            if (ModelState.IsValid)
            {
                var personelPeymankar = _mapper.Map<PersonelPerymankarGhalameh>(model);
                _context.PersonelPerymankarGhalamehUW.Create(personelPeymankar);
                // GalamehID comes from the separate posted field, not from the model, and is set
                // on the mapped instance before save.
                personelPeymankar.GalamehID = GalamehID;
                _context.save();
            }
            return RedirectToAction("Index");
        }

        #region سرچ در لیست پیمانکاران قلمه
        /// <summary>
        /// Autocomplete source: returns a JSON array of contractors matching term for the current
        /// user, each with fullName, id, IDMonyGha and operitoinId, or HTTP 400 on any exception.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankarTaheehGhalameh(string term, int OpertionChartID)
        {
            try
            {
                var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserID;


                // Select is lazy; the repository query runs when Ok serialises the result, which
                // is still inside this try.
                var peymankarItems = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserID).Select(p => new {
                    fullName = p.FullNamePeymankar,
                    id = p.IDPeymankar,
                    IDMonyGha = p.IDMonyGharadad,
                    operitoinId = p.OpertionChartID
                });


                ViewBag.OpertionChartID = OpertionChartID;
                return Ok(peymankarItems);
            }
            catch
            {
                return BadRequest();

            }


        }
        #endregion

        #region ویرایش ثبتی که در تب عدم ارسال پیش نویس نیاز به تغییر دارد
        /// <summary>
        /// Loads one record for the edit form; GalamehID 0 goes to the error page. The other query
        /// values are not read.
        /// </summary>
        [HttpGet]
        public IActionResult Edit(int GalamehID, string IDMazraee, string IDOpration, string IDPeymankar)
        {
            if (GalamehID == 0)
            {

                return RedirectToAction("ErrorView", "Home");
            }
            TahieeGhalameh tahieeGhalameh = _context.TahieeGhalamehUW.GetById(GalamehID);


            // When GetById finds no row the mapped view model is null, and the view is rendered
            // without a model.
            TahieeGhalamehViewModel viewModel = _mapper.Map<TahieeGhalamehViewModel>(tahieeGhalameh);
            


            if (viewModel != null)
            {
                return View(viewModel);

            }
            return View();

        }
        /// <summary>
        /// Replaces the stored row with the posted fields via Update, so the form must post back
        /// every column it needs to keep, including the key. An invalid model skips the save but
        /// still redirects to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(TahieeGhalameh model)
        {
            if (ModelState.IsValid)
            {
                var tahieeGhalameh = _mapper.Map<TahieeGhalameh>(model);
                _context.TahieeGhalamehUW.Update(tahieeGhalameh);
                _context.save();
            }
            return RedirectToAction("Index");
        }
        #endregion

        #region حذف قلمه
        /// <summary>
        /// Returns the _deleteGalameh confirmation partial; ID 0 or a missing row goes to the error
        /// page instead.
        /// </summary>
        [HttpGet]
        public IActionResult Delete(int GalamehID)
        {
            if (GalamehID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var model = _context.TahieeGhalamehUW.GetById(GalamehID);

            if (model == null)
            {
                return RedirectToAction("ErrorView", "Home");

            }
            ViewBag.GalamehID = GalamehID;
            return PartialView("_deleteGalameh", model);
        }
        /// <summary>
        /// Deletes a record only when it is in the current user's Vw_TahieeGhalamehView rows; any
        /// other ID, 0, or an exception leads to the error page.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteGhalameh(int GalamehID)
        {
            try
            {

                if (GalamehID == 0)
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                else if (!_Ileeters.Vw_TahieeGhalamehView(_usermanager.GetUserId(HttpContext.User)).Any(r => r.GalamehID == GalamehID))
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                else
                {
                    _context.TahieeGhalamehUW.DeleteById(GalamehID);
                    _context.save();
                    return RedirectToAction("Index");
                }
            }
            catch (Exception)
            {
                return RedirectToAction("ErrorView", "Home");

            }
        }

        #endregion

        #region گزارش تهیه قلمه
        /// <summary>
        /// Renders the daily report for one record as HTML. It sets the report variables, the
        /// creator's signature image and fonts, loads the .mrt template, and points its
        /// ReportTaheeGhalameh data source at the application's connection string.
        /// </summary>
        public IActionResult ReadTaheeGhalameh(int GalamehID, string FullNamePeymankar = "",string Month = "" ,string Year = "")
        {

            if (GalamehID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            // Supplies the signature file name used below; SignatureCreator is read from this row.
            var ghalamehReport = _Ileeters.Vw_ReportTahieeGhalamehView(GalamehID);
            report["yearTahee"] = Year;
            report["monthTahee"] = Month;
            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(getUserID);
            var img = new StiImage();
            // Relative path, resolved against the process's current directory; a missing or
            // unreadable file throws and nothing catches it here.
            img.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + ghalamehReport.SignatureCreator);
            report["signatureCreator"] = img.Image;
            // Font files are added to the shared Stimulsoft font collection on every call; the
            // IRANSansWeb file is added twice.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportRozanehTaheeGhalameh.mrt"));

            // The template's own connection is replaced with the configured one; the as-cast gives
            // null, and the assignment throws, if the data source is missing or is not an SQL
            // database.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            (report.Dictionary.Databases["ReportTaheeGhalameh"] as Stimulsoft.Report.Dictionary.StiSqlDatabase).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion

        #region Method Ajax View
        /// <summary>
        /// Fills ViewBag.JobJson with the job-chart tree (a root node "1" whose parent is "#", then
        /// one node per job/user pair from JobsChartWithUserInfo, whose parent is its
        /// JobsChartLevel), and ViewBag.ReservedJobList with the job IDs that have an active
        /// assignment.
        /// </summary>
        public void TreeViewCreator()
        {
            var treeNodes = new List<TreeViewModel>();

            treeNodes.Add(new TreeViewModel()
            {
                id = "1",
                parent = "#",
                text = "مدیرعامل",
            });

            var jobsWithUsers = _Ileeters.JobsChartWithUserInfo();

            foreach (var item in jobsWithUsers)
            {
                var id = item.JobsChartID;

                // A job ID already used by a node gets 200 added until it is unique: a job 5
                // listed for two users becomes nodes 5 and 205, and a third becomes 405.
                while (treeNodes.Count(r => r.id == id.ToString()) > 0)
                {
                    id += 200;
                }

                treeNodes.Add(new TreeViewModel()
                {
                    id = id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }

            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeNodes);
        }
        /// <summary>
        /// Returns the _ReferGalamehSabt partial for picking receivers, with the tree, the current
        /// user's job and node, and the record ID; ID 0 redirects to Home/Error, not the ErrorView
        /// used elsewhere.
        /// </summary>
        [HttpGet]
        public IActionResult TaheeGhlamehSend(int GalamehID,string mainUserId)
        {
            if (GalamehID == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();
            // Same single-active-job rule as Index: zero or several active jobs throw.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // The current user's node is worked out by SendTreeUsers.NodeOfUser from the same job
            // list the tree is built from.
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_Ileeters.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));
            ViewBag.GalamehID = GalamehID;
            ViewBag.mainUserId = mainUserId;

            return PartialView("_ReferGalamehSabt");

        }

        /// <summary>
        /// Sends one record to the selected tree nodes. It creates one unread TahieeGhalamehSend
        /// row per node, sets DraftType 2 on the record, sets SendModiriyat when the sender holds
        /// job 8, 10 or 11, then calls ExitGalamehFromDraft. It answers in JSON with
        /// "noletterselected", "nouserselected", "ok" or "error".
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendTaheeGhalameh(int getIDGhlameh, string getSelectedUserToSent, byte GhalamehType, int mainUserId, string gettxtdescription)
        {
            try
            {

                if (getIDGhlameh == 0)
                {
                    return Json(new { message = "noletterselected" });

                }

                // The client posts the chosen nodes as a JSON array of TreeViewModel; only each
                // node's id is read.
                var selectedUserToSent = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);

                if (selectedUserToSent.Count == 0)
                {
                    return Json(new { message = "nouserselected" });


                }

                for (int i = 0; i < selectedUserToSent.Count; i++)
                {
                    var ghalamehSend = new TahieeGhalamehSend()
                    {
                        GalamehID = getIDGhlameh,
                        ReadType = false,
                        Description = gettxtdescription,
                        SentGalamehDate = DateTime.Now,
                        userId_sender  = _usermanager.GetUserId(HttpContext.User),
                        userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), selectedUserToSent[i].id),

                    };
                    _context.TahieeGhalamehSendUW.Create(ghalamehSend);

                }

                // SingleOrDefault throws if more than one row has this GalamehID; Count() runs the
                // query again to decide whether a row was found.
                var sentGhalamehRows = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == getIDGhlameh);
                var sentGhalameh = sentGhalamehRows.SingleOrDefault();
                if (sentGhalamehRows.Count() > 0)
                {
                    sentGhalameh.DraftType = 2;
                    _db.Tbl_TahieeGhalameh.Attach(sentGhalameh);
                    // The record is marked Modified, so SaveChanges writes all of its columns, not
                    // just DraftType.
                    _db.Entry(sentGhalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    _db.SaveChanges();

                }

                // Same single-active-job rule: zero or several active jobs throw and end in the
                // "error" response.
                var userJobId = _context.userjobUW.Get(s => s.UserID == _usermanager.GetUserId(HttpContext.User) && s.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                // The three blocks for jobs 8, 10 and 11 do the same thing: they set SendModiriyat
                // to 1 on the same record and save again.
                if (userJobId == 8)
                {
                    var modiriatGhalamehRows = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == getIDGhlameh);
                    var modiriatGhalameh = modiriatGhalamehRows.FirstOrDefault();
                    if (modiriatGhalamehRows.Count() > 0)
                    {
                        modiriatGhalameh.SendModiriyat = 1;
                        _db.Tbl_TahieeGhalameh.Attach(modiriatGhalameh);
                        _db.Entry(modiriatGhalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();

                    }
                }

                if (userJobId == 10)
                {
                    var modiriatGhalamehRows = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == getIDGhlameh);
                    var modiriatGhalameh = modiriatGhalamehRows.FirstOrDefault();
                    if (modiriatGhalamehRows.Count() > 0)
                    {
                        modiriatGhalameh.SendModiriyat = 1;
                        _db.Tbl_TahieeGhalameh.Attach(modiriatGhalameh);
                        _db.Entry(modiriatGhalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();

                    }
                }
                if (userJobId == 11)
                {
                    var modiriatGhalamehRows = _db.Tbl_TahieeGhalameh.Where(l => l.GalamehID == getIDGhlameh);
                    var modiriatGhalameh = modiriatGhalamehRows.FirstOrDefault();
                    if (modiriatGhalamehRows.Count() > 0)
                    {
                        modiriatGhalameh.SendModiriyat = 1;
                        _db.Tbl_TahieeGhalameh.Attach(modiriatGhalameh);
                        _db.Entry(modiriatGhalameh).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();

                    }
                }


                // Called last, after the record updates have already been saved.
                _Ileeters.ExitGalamehFromDraft(getIDGhlameh, _usermanager.GetUserId(HttpContext.User));
                return Json(new { message = "ok" });

            }
            catch
            {
                // Each SaveChanges above commits on its own, so the writes finished before the
                // exception stay in the database when "error" is returned.
                return Json(new { message = "error" });
            }
        }

        #endregion
        #endregion
        #endregion

    }
}
