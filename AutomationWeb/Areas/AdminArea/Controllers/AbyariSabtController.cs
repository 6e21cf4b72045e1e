/*
 * Handles the screens and AJAX endpoints for Abyari records. The Index, AddAbyariSabt and Edit
 * actions read and write Tbl_Abyari through the unit of work and the context. getMazaree computes
 * per-hectare running totals for the add form. SendAbyari routes a record to users picked in a
 * job-chart tree that TreeViewCreator builds. ReadAbyariKodDahi renders one record as a Stimulsoft
 * HTML report. Several actions share the year from the memory cache and the current user's single
 * active job row, and the fill and tree helpers must run before a view that reads their ViewBag
 * entries.
 */
#region using;

using AutoMapper;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Caching.Memory;
using Stimulsoft.Base;
using System.Drawing;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System.Data;
#endregion using;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]

    public class AbyariSabtController : Controller
    {
        #region ctor;
        private readonly IMapper _mapper;
        /// <summary>
        /// _context (unit of work) and _db (EF context) both reach Tbl_Abyari; SendAbyari and
        /// getMazaree query _db directly, while create, update and delete go through _context and
        /// its save().
        /// </summary>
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
        private readonly ILogger _log;
        /// <summary>
        /// Year read from the "year" memory-cache entry when the controller is built. An empty
        /// string means no year filter, so Index and FillComboMazraee then show every year.
        /// </summary>
        private string _year;

        /// <summary>
        /// Controllers are created per request, so this runs on every request: it refreshes _year
        /// from the cache and loads the Stimulsoft license if one exists.
        /// </summary>
        public AbyariSabtController(
            ILetterRepository Ileeters,
            UserManager<ApplicationUsers> usermanager,
            IPeymankarRepository IPeymankar,
            IUserJobRepository jobsid,
            IMapper mapper,
            IUnitOfWork context,
            ApplicationDbContex db,
            IMazraeeRepository imazraee,
            IWebHostEnvironment hosting,
            IUserInfoWithJobReposeitory infoUser,
            IConfiguration configuration,
            ILogger<AbyariSabtController> log,
            IMemoryCache mc)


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
            _log = log;

            // A missing cache key leaves the out value null, so it is replaced with "" to keep the
            // later string.IsNullOrEmpty checks and the r.YearZeraee == _year comparisons
            // predictable.
            if (!mc.TryGetValue("year", out _year))
            { _year = ""; }

            // The license file is optional; when it is absent the constructor skips loading it,
            // and reports still render through the same code path.
            string dir = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");

            if (System.IO.File.Exists(dir))
            {
                StiLicense.LoadFromFile(dir);
            }
        }


        #endregion ctor;

        #region index;

        /// <summary>
        /// Lists the current user's Abyari rows, ten per page, newest AbyariID first. msg and
        /// msgError come from redirects by other actions and are only copied to ViewBag when
        /// present.
        /// </summary>
        public IActionResult Index(int page = 1, string msg = null, string msgError = null)
        {
            if (msg != null)
            {
                ViewBag.Message = msg;
            }

            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }

            #region get_Id_User;

            // Vw_AbyariSabtView is keyed by the Identity user id, so each user sees only what that
            // view returns for them; DeleteAbyari reuses the same call as an ownership check.
            var AbyariList = _Ileeters.Vw_AbyariSabtView(_usermanager.GetUserId(HttpContext.User));

            ViewBag.year = _year;

            // Rows whose YearZeraee differs from the cached year are dropped before paging, so the
            // page count reflects only the filtered list.
            if (!string.IsNullOrEmpty(_year))
            {
                AbyariList = AbyariList.Where(r => r.YearZeraee == _year).ToList();

            }

            // All job-chart IDs, serialized to JSON for client-side use alongside the tree that
            // TreeViewCreator puts in ViewBag.
            ViewBag.JobIdList =
                        JsonConvert.SerializeObject(_context.jobsChartUW.Get(null, null, "")
                        .Select(j => j.jobsChartID).ToList());


            #region  TreeViewCreator;
            // Must run before View() because the view reads ViewBag.JobJson and
            // ViewBag.ReservedJobList, which this call sets.
            TreeViewCreator();
            #endregion  TreeViewCreator;


            // Single() throws when the user has no active job row (StstusEntesabJob true) or more
            // than one. Index has no try/catch, so that exception escapes the action.
            ViewBag.userJobId = _context.userjobUW
            .Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                     u.StstusEntesabJob == true
           , null, "")
            .Select(s => s.jobsChartID)
            .Single();


            #region paging;
            List<SelectListItem> paging = new List<SelectListItem>();

            // Page count is the row count divided by ten, rounded up: 23 rows give 2 + 1 = 3
            // pages, 20 rows give 2 + 0 = 2, and 0 rows give no page entries. The entry equal to
            // page is marked selected.
            for (int i = 1; i <= (AbyariList.Count() / 10) + (AbyariList.Count() % 10 == 0 ? 0 : 1) ; i++)
            {
                paging.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }


            // For page 2 this skips 10 and takes 10. A page past the end yields an empty list. A
            // page below 1 gives a negative Skip count, which LINQ treats as skipping nothing.
            AbyariList = AbyariList.OrderByDescending(l => l.AbyariID).Skip((10 * (page - 1))).Take(10).ToList();

            ViewBag.Pages = paging;
            // Number shown beside the first row of the page: page 3 starts at 21.
            ViewBag.StartIndex = (10 * (page - 1)) + 1;
            #endregion paging;

            #endregion get_Id_User;

            // The slice is already in descending order; ordering again does not change what is
            // shown.
            return View(AbyariList.OrderByDescending(l => l.AbyariID));


        }

        #endregion index;

        #region AddAbyariSabt;
        /// <summary>
        /// Only fills the form's ViewBag: the unit and farm combos, the cached year, the messages
        /// and the IDs and names passed in the query string. The float parameters are not read
        /// here.
        /// </summary>
        [HttpGet]
        public IActionResult AddAbyariSabt(
            int IDPeymankar,
            int IDMazraee,
            int IDOpration,
            string FamilyPeymankar,
            string NamePeymankar,
            string NumberGharadad,
            string FatherName,
            int id,
            float getopidTaEmroz,
            float getRandAbyari,
            float getRandTakmilyAbyari,
            float getsumKodTaEmroz,
            float getRandkodDahi,
            string msg=null, string msgError = null)
        {


            FillComboVahed();
            FillComboMazraee();
            ViewBag.year = _year;
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            // Name and family are joined with one space; when both are missing the view gets a
            // single space.
            ViewBag.FullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.IDMazraee = IDMazraee;
            ViewBag.IDOpration = IDOpration;
            ViewBag.FatherName = FatherName;
            ViewBag.NumberGharadad = NumberGharadad;

            return View();
        }


        /// <summary>
        /// Saves a new Abyari record after three checks. Every exit, success or failure, redirects
        /// to the GET form with only msg or msgError, so the other query values the GET action
        /// takes come back as defaults.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult AddAbyariSabt(
            Abyari model,
            string StartDateAmaliyat,
            string EndDateAmaliyat,
            string UserID,
            int idmazraee,
            string year,
            string month,
            int GetIDAbyari,
            int IDPeymankar,
            int IDMonyGharadad,
            int OpertionChartID,
            float getopidTaEmroz,
            float getRandAbyari,
            float getRandTakmilyAbyari,
            float getsumKodTaEmroz,
            float getRandkodDahi,
            string opidNameOffice,
            int id,
            int getid,
            float opidTaEmroz,
            float sumopidRandAbyari,
            float opidKodTaEmroz,
            float opidTakmilyAbyari,
            float opidRandkodDahi,
            float opidTakmilyKodDahi,
            float sumopidRandTaEmrozAbyari,
            float opidRandTaEmrozkodDahi,
            string getYearZeraee

            )
        {
            try
            {

                // IDPeymankar 0 is what arrives when no Peymankar was picked, because an int that
                // is not bound defaults to 0.
                if (IDPeymankar == 0)
                {
                    return RedirectToAction("AddAbyariSabt", "AbyariSabt", new { msgError = "ثبت نشد..." + " " + "کاربر گرامی پیمانکار را انتخاب کنید" });
                }
                // -1 is the placeholder IDMazareeKshtShodeh that FillComboMazraee puts first in
                // the farm list.
                if (model.IDMazraee == -1)
                {
                    return RedirectToAction("AddAbyariSabt", "AbyariSabt", new { msgError = "ثبت نشد..." + " " + "مزرعه جهت آبیاری راانتخاب کنید" });
                }
                // Only these twenty OpertionChartID values are accepted here; any other ID falls
                // to the else branch and its error redirect.
                if (OpertionChartID == 12 ||
                    OpertionChartID == 13 ||
                    OpertionChartID == 14 ||
                    OpertionChartID == 39 ||
                    OpertionChartID == 40 ||
                    OpertionChartID == 41 ||
                    OpertionChartID == 43 ||
                    OpertionChartID == 63 ||
                    OpertionChartID == 64 ||
                    OpertionChartID == 84 ||
                   OpertionChartID == 202 ||
                   OpertionChartID == 36 ||
                    OpertionChartID == 42 ||
                    OpertionChartID == 46 ||
                    OpertionChartID == 65 ||
                    OpertionChartID == 73 ||
                    OpertionChartID == 77 ||
                    OpertionChartID == 78 ||
                    OpertionChartID == 79 ||
                    OpertionChartID == 80
                    )
                {
                    // GetuserId maps the Identity user id to the value stored in model.UserID and
                    // shown to the view.
                    var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    ViewBag.getUserID = getUserID;

                    // Same single-active-job lookup as Index; inside this try, a missing or
                    // duplicate active job row is caught and reported as the database error
                    // message.
                    var JobId = _context.userjobUW
                   .Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                   u.StstusEntesabJob == true, null, "")
                   .Select(s => s.jobsChartID)
                   .Single();

                    var abyari = _db.Tbl_Abyari
                   .Where(n => n.IDPeymankar == IDPeymankar && n.IDOpration == OpertionChartID &&
                    n.IDMazraee == idmazraee && n.Month == month &&
                    n.Year == year).OrderByDescending(n => n.AbyariID).FirstOrDefault();

                    // The next number is derived from the highest existing AbyariID. It is read
                    // here, not assigned by the database, so two saves running at once can read
                    // the same value.
                    var last = _db.Tbl_Abyari.OrderByDescending(n => n.AbyariID).FirstOrDefault();

                    // With the latest row at AbyariID 57 the result is 58, and AbyariNumber
                    // becomes model.Year + "/58". An empty table gives 1.
                    int AbyariID = (last == null ? 0 : last.AbyariID) + 1;
                    var AbyariNumber = model.Year + "/" + Convert.ToString(AbyariID);
                    DateTime CreateDateAmaliyat = DateTime.Now;
                    var Abyari = _mapper.Map<Abyari>(model);


                    _context.AbyariSabtUW.Create(Abyari);

                    model.JobID = JobId;
                    model.IDMonyGharadad = IDMonyGharadad;
                    model.IDOpration = OpertionChartID;
                    model.TaEmrozAbyari = opidTaEmroz;
                    model.RandAbyari = sumopidRandAbyari;
                    model.RandTakmilyAbyari = opidTakmilyAbyari;
                    model.TaEmrozCodDahi = opidKodTaEmroz;
                    model.RandkodDahi = opidRandkodDahi;
                    model.RandTakmilyKodDahi = opidTakmilyKodDahi;
                    model.RandTaEmrozAbyari = sumopidRandTaEmrozAbyari;
                    model.RandTaEmrozkodDahi = opidRandTaEmrozkodDahi;
                    model.AbyariNumber = AbyariNumber;
                    model.UserID = getUserID;
                    // DraftType 1 is the value set on creation; SendAbyari later sets DraftType 2
                    // on the stored row once the record is sent.
                    model.DraftType = 1;
                    model.OfficeName = opidNameOffice;
                    // YearZeraee comes from the cached year rather than the posted getYearZeraee,
                    // so it is "" when no year is cached.
                    model.YearZeraee = _year;

                    // The start date is required in practice: it is passed straight to
                    // ConvertShamsiToMiladi, while an empty end date becomes null.
                    model.StartDateAmaliyat = ConvertDateTime.ConvertShamsiToMiladi(StartDateAmaliyat);
                    model.EndDateAmaliyat = string.IsNullOrEmpty(EndDateAmaliyat) ? (DateTime?)null : ConvertDateTime.ConvertShamsiToMiladi(EndDateAmaliyat);
                    model.CreateDateAmaliyat = CreateDateAmaliyat;
                    // Any exception from the mapping, the date conversion or this save is caught
                    // below, and all of them produce the same database message.
                    _context.save();
                    return RedirectToAction("AddAbyariSabt", "AbyariSabt", new { msg = "سند با موفقیت ثبت گردید !" });
                }
                else
                {
                    return RedirectToAction("AddAbyariSabt", "AbyariSabt", new { msgError = "ثبت نشد.. کاربر گرامی در این فرم فقط میتوانید عملیات های آبیاری کوددهی و زیر مجموعه آنها از قبیل کلیه آبیاری ها و کوددهی ، ترمیم جوی و پشته،آبیاری غیرنیشکری،وجین ده متر اول و آخر فاروها ، آبشویی،ماخار و.. را ثبت کنید" });
                }
            }
            catch (Exception ex)
            {
                return RedirectToAction("AddAbyariSabt", "AbyariSabt", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }
        #endregion AddAbyariSabt;


        #region EtmamAbyariKodDahi;


        /// <summary>
        /// Calls GetRecordWithUpdateEndDateAbyari for the given id and returns to Index. SendAbyari
        /// refuses to send a record while its EndDateAmaliyat is still null.
        /// </summary>
        [HttpGet]
        public IActionResult EtmamAbyariKodDahi(int abyariId)
        {
            try
            {
                // abyariId is passed as-is, including 0; the repository decides what happens for
                // an unknown id, and any exception becomes the database error message.
                _Ileeters.GetRecordWithUpdateEndDateAbyari(abyariId);


                return RedirectToAction("Index", new { msg = "تاریخ و ساعت پایان عملیات با موفقیت ثبت گردید !" });
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }




        #endregion EtmamAbyariKodDahi;



        #region getMazaree;

        /// <summary>
        /// AJAX endpoint for the add form. It returns farm details for id and totals that combine
        /// the values typed now with the sums of already saved Tbl_Abyari rows for the same
        /// operation, farm, month and year.
        /// </summary>
        [HttpPost]
        public JsonResult getMazaree(int id, int idgetidOpration,
            string getMonth, string getYear, float getEmroz, float getHektar,
            float getAbyaritakmily, float getKodTakmili, float getEmrozCod,
            float getRandTaEmrozAbyari, float getRandTaEmrozkodDahi)
        {

            // Every argument, then every raw form field, is logged at Information level before
            // anything else runs.
            _log.LogInformation(String.Format("id=>{0}", id));
            _log.LogInformation(String.Format("idgetidOpration=>{0}", idgetidOpration));
            _log.LogInformation(String.Format("getMonth=>{0}", getMonth));
            _log.LogInformation(String.Format("getYear=>{0}", getYear));
            _log.LogInformation(String.Format("getEmroz=>{0}", getEmroz));
            _log.LogInformation(String.Format("getHektar=>{0}", getHektar));
            _log.LogInformation(String.Format("getAbyaritakmily=>{0}",getAbyaritakmily));
            _log.LogInformation(String.Format("getKodTakmili=>{0}", getKodTakmili));
            _log.LogInformation(String.Format("getRandTaEmrozAbyari=>{0}",getRandTaEmrozAbyari));
            _log.LogInformation(String.Format("getRandTaEmrozkodDahi=>{0}",getRandTaEmrozkodDahi));


            foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> header in HttpContext.Request.Form)
            {
                _log.LogInformation(String.Format("** {0}=>{1}", header.Key, header.Value));
            }

            // The decimal separator is logged because ASP.NET Core binds posted form floats with
            // the current culture, so a separator mismatch changes the bound float values.
            var cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            _log.LogInformation("CultureIfno "
                    + cultureInfo.DisplayName +
                    " => " + cultureInfo.EnglishName +
                     " => " + cultureInfo.NumberFormat.NumberDecimalSeparator);

            // ViewBag is set but the action returns JSON, so no view reads it here.
            ViewBag.OpertionChartID = idgetidOpration;
            // Projects the farm row into an anonymous object. The navigation properties
            // (Variteh_FK, Sen_FK, MazraeeAsli_FK.Office_FK) are resolved inside the query
            // projection.
            var mazraeeInfo = _db.Tbl_MazareeBankDashtAndAyesh
                .Where(c => c.IDMazareeKshtShodeh == id)
               .Select(c => new
               {
                   id = c.IDMazareeKshtShodeh,
                   cname = c.HektarKeshtShodeh,
                   cname1 = c.Variteh_FK.NoeeVarite,
                   cname2 = c.Sen_FK.NameSen,
                   cname3 = c.NameBloke,
                   cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                   cname5 = c.SystemKesht

               })
               .ToList();


            float sumgetEmroz = 0;
            float sumEmrozCod = 0;
            float sumgetAbyaritakmily = 0;
            float sumgetKodTakmili = 0;
            float sumRandAbyari = 0;
            float sumRandkodDahi = 0;
            // SingleOrDefault throws if two rows share this id. When a row exists its
            // HektarKeshtShodeh replaces the posted getHektar; otherwise the client's value is
            // kept.
            var mazareeBankDasht = _db.Tbl_MazareeBankDashtAndAyesh
                .SingleOrDefault(c => c.IDMazareeKshtShodeh == id);
            if (mazareeBankDasht != null)
            {
                getHektar = mazareeBankDasht.HektarKeshtShodeh;
            }


            // Rows saved earlier for the same operation, farm, month and year. Month and Year are
            // compared as exact strings, so a different format such as "7" versus "07" does not
            // match.
            var AbyariSabtcollection = _db.Tbl_Abyari
                .Where(p => p.IDOpration == idgetidOpration
                && p.IDMazraee == id
                && p.Month == getMonth
                && p.Year == getYear
                && p.IDOpration == idgetidOpration).ToList();

            foreach (var item in AbyariSabtcollection)
            {

                sumgetEmroz = sumgetEmroz + item.EmrozAbyari;
                sumgetAbyaritakmily = sumgetAbyaritakmily + item.Abyaritakmily;
                sumEmrozCod = sumEmrozCod + item.EmrozCod;
                sumgetKodTakmili = sumgetKodTakmili + item.KodTakmili;
                sumRandAbyari = sumRandAbyari + item.RandAbyari;
                sumRandkodDahi = sumRandkodDahi + item.RandkodDahi;


            }

            // EmrozTotal and EmrozCodTotal are plain sums, not per hectare: 20 now plus 30 saved
            // gives 50.
            float EmrozTotal = getEmroz + sumgetEmroz;
            float EmrozCodTotal = getEmrozCod + sumEmrozCod;
            // All per-hectare values divide by getHektar. Float division by zero does not throw;
            // it yields infinity or NaN, which then passes into the JSON. With getEmroz 20,
            // getHektar 10 and 30 saved, emrozPerHektar is 2 and taEmrozPerHektar is 3 + 2 = 5.
            float emrozPerHektar = getEmroz / getHektar;
            float taEmrozPerHektar = ((sumgetEmroz / getHektar) + emrozPerHektar);
            float emrozCodPerHektar = (getEmrozCod / getHektar);
            float taEmrozCodPerHektar = (sumEmrozCod / getHektar) + emrozCodPerHektar;
            float abyariTakmilyPerHektar = (getAbyaritakmily / getHektar);
            float taEmrozAbyariTakmilyPerHektar = (sumgetAbyaritakmily / getHektar) + abyariTakmilyPerHektar;
            float kodTakmiliPerHektar = (getKodTakmili / getHektar);
            float ghabliKodTakmiliPerHektar = (sumgetKodTakmili / getHektar);
            float taEmrozKodTakmiliPerHektar = (kodTakmiliPerHektar + ghabliKodTakmiliPerHektar);
            // Math.Round widens the float to double and rounds to three decimals, with ties to
            // even by default: 2.0005 becomes 2.0 rather than 2.001.
            double emrozPerHektarRounded = Math.Round((emrozPerHektar), 3);
            double taEmrozAbyariTakmilyPerHektarRounded = Math.Round((taEmrozAbyariTakmilyPerHektar), 3);
            double emrozCodPerHektarRounded = Math.Round((emrozCodPerHektar), 3);
            double taEmrozKodTakmiliPerHektarRounded = Math.Round((taEmrozKodTakmiliPerHektar), 3);
            double emrozCodTotalRounded = Math.Round((EmrozCodTotal), 3);
            // The posted value is added per hectare, but the saved RandAbyari sum is added as
            // stored: with emrozPerHektar 2 and saved RandAbyari rows summing to 3 the result is
            // 5.
            double randAbyariTaEmrozRounded = Math.Round((emrozPerHektar + sumRandAbyari), 3);
            double randKodDahiTaEmrozRounded = Math.Round((emrozCodPerHektar + sumRandkodDahi), 3);

            // The short keys (va, vi, vd, vk, v6, v7, vi2) are the names the client script reads.
            // vi2 carries the unrounded EmrozCodTotal.
            return Json(new
            {
                state = "success",
                ataemroz_abyari = mazraeeInfo,
                maxhectartotal = EmrozTotal,
                va = emrozPerHektarRounded,
                vi = taEmrozAbyariTakmilyPerHektarRounded,
                vi2 = EmrozCodTotal,
                vd = emrozCodPerHektarRounded,
                vk = taEmrozKodTakmiliPerHektarRounded,
                v6 = randAbyariTaEmrozRounded,
                v7 = randKodDahiTaEmrozRounded,


            });
        }
        #endregion getMazaree;


        #region FillComboVahed;
        /// <summary>
        /// Loads every Vahed row and puts a placeholder with IDVahed -1 at index 0, so the
        /// drop-down opens on a prompt instead of a real unit.
        /// </summary>
        public void FillComboVahed()
        {
            var patternlistVahed = _context.VahedUW.Get(null, null, "").ToList();
            var model = new Vahed
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"
            };

            // Inserting at 0 keeps the placeholder first whatever order Get returns.
            patternlistVahed.Insert(0, model);
            ViewBag.patternlistVahed = patternlistVahed;
        }
        #endregion FillComboVahed;


        #region FillComboMazraee;
        /// <summary>
        /// Builds the farm drop-down from the farms assigned to the current user, filtered by the
        /// cached year when one is set. The -1 placeholder it prepends is the value AddAbyariSabt
        /// POST rejects.
        /// </summary>
        public void FillComboMazraee()
        {
            var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;

            var patternlistMazraee = _imazraee.EntesabMazareeBankDashtAndAyeshInfo(getUserID).ToList();

            // The year filter runs before the placeholder is added; the placeholder has no
            // YearZeraee and would not survive the filter.
            if (!string.IsNullOrEmpty(_year))
            {
                patternlistMazraee = patternlistMazraee.Where(r => r.YearZeraee == _year).ToList();

            }
            var model = new Vm_TblMazareeBankDashtAndAyeshViewModel
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"
            };
            patternlistMazraee.Insert(0, model);
            ViewBag.patternlistMazraee = patternlistMazraee;
        }

        #endregion FillComboMazraee;


        #region AddPeymankar;
        /// <summary>
        /// Passes every peymankaruserGheymat row to the view, with no filter by user or year.
        /// </summary>
        [HttpGet]
        public IActionResult AddPeymankar()
        {
            var peymankaruser = _context.peymankaruserGheymatUW.Get(null, null, "");

            return View(peymankaruser);
        }

        #endregion AddPeymankar;


        #region Edit;

        /// <summary>
        /// Shows one record for editing. Only abyariId is read; the other query values are accepted
        /// but not used.
        /// </summary>
        [HttpGet]
        public IActionResult Edit(int abyariId,string IDMazraee, string IDOpration, string IDPeymankar)
        {
            FillComboMazraee();

            // 0 is the default when abyariId is missing from the query, so it is treated as no
            // record requested.
            if (abyariId == 0)
            { return RedirectToAction("ErrorView", "Home"); }
            var abyari = _context.AbyariSabtUW.GetById(abyariId);

            // When GetById finds nothing the mapped result is expected to be null, and the view is
            // then rendered with no model.
            var AbyariSabt = _mapper.Map<AbyariSabtViewModel>(abyari);
            if (AbyariSabt != null)
            {
                return View(AbyariSabt);
            }

            return View();
        }


        /// <summary>
        /// Saves only when model validation passes; the form is re-rendered with the posted values
        /// whether or not the update ran.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult Edit(Abyari model)
        {
            // On invalid input nothing is written and the same view shows the validation errors.
            if (ModelState.IsValid)
            {
                var Abyari = _mapper.Map<Abyari>(model);
                _context.AbyariSabtUW.Update(Abyari);
                _context.save();

            }
            return View(_mapper.Map<AbyariSabtViewModel>(model));
        }

        #endregion Edit;


        #region ReadAbyariKodDahi;

        /// <summary>
        /// Renders one record as an HTML report. The template's own SQL source supplies the rows,
        /// and this action passes it text variables, a signature image, fonts and the connection
        /// string.
        /// </summary>
        public IActionResult ReadAbyariKodDahi(int abyariId,string FullNamePeymankar="", string monthReport = "", string yearReport = "")
        {
            if (abyariId == 0)
            { return RedirectToAction("ErrorView", "Home"); }

            StiReport report = new StiReport();
            var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var abyariReport = _Ileeters.ReadAbyariReport(abyariId);
            // The year, month and name are shown as passed in; they default to "" and are not
            // checked against the record.
            report["year"] = yearReport;
            report["month"] = monthReport;
            report["FullNamePeymankar"] = FullNamePeymankar;
            // Today's date, formatted yyyy/MM/dd by ConvertMiladiToShamsi.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);
            StiImage imageUserSignature = new StiImage();

            // The file name comes from the record's SignatureCreator. Image.FromFile throws when
            // the file is missing, and this action has no try/catch, so the request then fails.
            imageUserSignature.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + abyariReport.SignatureCreator);
            report["signatureCreator"] = imageUserSignature.Image;

            // Fonts are registered before the template loads and renders. The same IRANSansWeb
            // file is added twice.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // The connection string has to be set after Load, because the Databases entry being
            // changed comes from the loaded template. The cast requires the template to define
            // "ConAbyariAllReport" as an SQL database.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariRozanehAllViewRozaneh.mrt"));
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
             ((StiSqlDatabase)report.Dictionary.Databases["ConAbyariAllReport"]).ConnectionString = connectionString;

            // Returns the rendered report as an HTML response, not a Razor view.
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion ReadAbyariKodDahi;


        #region AbyariSend;
        /// <summary>
        /// Returns the _ReferAbyariSabt partial with the user tree and the IDs that SendAbyari
        /// needs. This 0 check redirects to Home/Error, while the other actions use Home/ErrorView.
        /// </summary>
        [HttpGet]
        public IActionResult AbyariSend(int AbyariID,
              string mainUserId
            )
        {
            if (AbyariID == 0)
            { return RedirectToAction("Error", "Home"); }


            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW
                  .Get(null, null, "")
                .Select(j => j.jobsChartID).ToList());


            #region  TreeViewCreator;
            TreeViewCreator();
            #endregion  TreeViewCreator;

            ViewBag.userJobId = _context.userjobUW
                .Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                         u.StstusEntesabJob == true
               , null, "")
                .Select(s => s.jobsChartID)
                .Single();

            ViewBag.AbyariID = AbyariID;
            ViewBag.mainUserId = mainUserId;

            // TreeViewCreator above must already have filled ViewBag.JobJson and
            // ViewBag.ReservedJobList for this partial.
            return PartialView("_ReferAbyariSabt");


        }



        /// <summary>
        /// Sends a record to the users picked in the tree. The result is a JSON state:
        /// noletterselected, nouserselected, NoTime, repeat, ok, or error for any exception.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendAbyari(
           int getIDAbyaei,
           string getSelectedUserToSent,
           byte AbyariType,
           int mainUserId,
           string gettxtdescription
           )
        {
            try
            {
                if (getIDAbyaei == 0)
                {
                    return Json(new { state = "noletterselected" });
                }

                // getSelectedUserToSent is a JSON array of tree nodes. A null or malformed string
                // throws and is reported as "error".
                var selectedUserToSendList = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);
                if (selectedUserToSendList.Count == 0)
                {
                    return Json(new { state = "nouserselected" });
                }
                var getabyari = _db.Tbl_Abyari
                    .Where(l => l.AbyariID == getIDAbyaei);

                var abyariRecord = _db.Tbl_Abyari
                    .Where(l => l.AbyariID == getIDAbyaei)
                    .SingleOrDefault();

                // When no row has this id, the whole send and draft block is skipped, yet
                // ExitAbyarFromDraft still runs and "ok" is returned.
                if (getabyari.Count() > 0)
                {
                    var EndDateAmaliyat = abyariRecord.EndDateAmaliyat;

                    // A record can only be sent after its end date is set, which
                    // EtmamAbyariKodDahi records.
                    if (EndDateAmaliyat == null)
                    {
                        return Json(new { state = "NoTime" });
                    }
                    else
                    {


                        // Each selected node is resolved to a user id and checked for an earlier
                        // send from the same sender to the same receiver for this record.
                        for (int i = 0; i < selectedUserToSendList.Count(); i++)
                        {
                            // The node id passed here is the tree id, which TreeViewCreator may
                            // have raised by multiples of 200 to keep ids unique.
                            var recivedUserID = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), selectedUserToSendList[i].id);
                            var existingSends = _context.AbyariSendUW
                            .Get(Rl => Rl.AbyariID == getIDAbyaei &&
                           Rl.userId_reciver == recivedUserID &&
                           Rl.userId_sender == _usermanager.GetUserId(HttpContext.User), null, "");
                            var senderJobId = _context.userjobUW
                            .Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                            u.StstusEntesabJob == true, null, "")
                            .Select(s => s.jobsChartID)
                            .Single();
                            // A new AbyariSend row starts unread (ReadType false) and is stamped
                            // with the server's local time.
                            if (existingSends.Count() == 0)
                            {
                                AbyariSend data = new AbyariSend()
                                {
                                    AbyariID = getIDAbyaei,
                                    ReadType = false,
                                    SentAbyariDate = DateTime.Now,
                                    Description = gettxtdescription,
                                    userId_sender = _usermanager.GetUserId(HttpContext.User),
                                    userId_reciver = recivedUserID
                                };
                                _context.AbyariSendUW.Create(data);
                            }
                            else
                            {
                                // The first receiver who already has this record from this sender
                                // stops the loop. The draft update and ExitAbyarFromDraft below
                                // are then skipped, and receivers later in the list are not
                                // processed.
                                return Json(new { state = "repeat" });
                            }
                        }

                        #region draftAbyari;

                        // After all receivers pass, the stored row moves to DraftType 2 and is
                        // saved at once.
                        var abyari = _db.Tbl_Abyari
                         .Where(l => l.AbyariID == getIDAbyaei);
                        var existAbyari = _db.Tbl_Abyari
                           .Where(l => l.AbyariID == getIDAbyaei)
                           .SingleOrDefault();

                        if (abyari.Count() > 0)
                        {
                            existAbyari.DraftType = 2;
                            _db.Tbl_Abyari.Attach(existAbyari);
                            _db.Entry(existAbyari).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }


                        // Single() again needs exactly one active job for the sender. Job IDs 8,
                        // 10 and 11 each also set SendModiriyat to 1 on the row, each with its own
                        // save.
                        var userJobId = _context.userjobUW
                         .Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                         u.StstusEntesabJob == true, null, "")
                         .Select(s => s.jobsChartID)
                         .Single();
                        if (userJobId == 8)
                        {
                            var abyari8 = _db.Tbl_Abyari
                              .Where(l => l.AbyariID == getIDAbyaei);
                            var existAbyari8 = _db.Tbl_Abyari
                                .Where(l => l.AbyariID == getIDAbyaei)
                                .FirstOrDefault();

                            if (abyari8.Count() > 0)
                            {
                                existAbyari8.SendModiriyat = 1;
                                _db.Tbl_Abyari.Attach(existAbyari8);
                                _db.Entry(existAbyari8).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        if (userJobId == 10)
                        {
                            var abyari10 = _db.Tbl_Abyari
                               .Where(l => l.AbyariID == getIDAbyaei);
                            var existAbyari10 = _db.Tbl_Abyari
                                .Where(l => l.AbyariID == getIDAbyaei)
                                .FirstOrDefault();

                            if (abyari10.Count() > 0)
                            {
                                existAbyari10.SendModiriyat = 1;
                                _db.Tbl_Abyari.Attach(existAbyari10);
                                _db.Entry(existAbyari10).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }

                        if (userJobId == 11)
                        {
                            var abyari11 = _db.Tbl_Abyari
                              .Where(l => l.AbyariID == getIDAbyaei);
                            var existAbyari11 = _db.Tbl_Abyari
                                .Where(l => l.AbyariID == getIDAbyaei)
                                .FirstOrDefault();

                            if (abyari11.Count() > 0)
                            {
                                existAbyari11.SendModiriyat = 1;
                                _db.Tbl_Abyari.Attach(existAbyari11);
                                _db.Entry(existAbyari11).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                                _db.SaveChanges();
                            }
                        }


                        #endregion draftKodDahi;
                    }

                }

                // Runs on every path that reaches here, including when the record id was not
                // found.
                _Ileeters.ExitAbyarFromDraft(
                   getIDAbyaei,
                   _usermanager.GetUserId(HttpContext.User)

                   );

                return Json(new { state = "ok" }); ;


            }
            catch (Exception ex)
            {
                return Json(new { state = "error" }); ;
            }
        }



        #endregion AbyariSend;


        #region TreeViewCreator;
        /// <summary>
        /// Builds the job-chart tree as JSON: a fixed root node with id "1", then one node per
        /// job-chart entry labelled with the job name and the holder's first name and family. It
        /// also lists the job IDs that have an active holder.
        /// </summary>
        public void TreeViewCreator()
        {

            var treeViewModels = new List<TreeViewModel>();

            // parent "#" makes this the top-level node; every other node names its parent by
            // JobsChartLevel.
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });


            var getJobsInfo = _Ileeters.JobsChartWithUserInfo();
            foreach (var item in getJobsInfo)
            {

                // Node ids must be unique, so a taken id is raised by 200 until it is free: a
                // second entry for job 5 becomes 205, a third 405. A job with id 1 collides with
                // the root and becomes 201.
                int id = item.JobsChartID;
                do
                {
                    id = id + (treeViewModels.Where(r => r.id == id.ToString()).Count() > 0 ? 200 : 0);

                } while (treeViewModels.Where(r => r.id == id.ToString()).Count() > 0);

                // A job held by several users produces several nodes, one per user, which is why
                // the id shifting above is needed.
                treeViewModels.Add(new TreeViewModel
                {
                    id = id.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }

            // IDs of jobs with an active holder (StstusEntesabJob true), serialized separately
            // from the tree.
            ViewBag.ReservedJobList =
                        JsonConvert.SerializeObject(_context.userjobUW
                        .Get(uj => uj.StstusEntesabJob == true, null, "")
                        .Select(uj => uj.jobsChartID).ToList());

            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }


        #endregion TreeViewCreator;


        #region Delete;

        /// <summary>
        /// Shows the _deleteAbyari confirmation partial. A 0 id or an unknown record redirects to
        /// Home/ErrorView.
        /// </summary>
        [HttpGet]
        public IActionResult Delete(int AbyariID)
        {
            if (AbyariID == 0)
            { return RedirectToAction("ErrorView", "Home"); }

            var AbyariSabt = _context.AbyariSabtUW.GetById(AbyariID);
            if (AbyariSabt == null)
            { return RedirectToAction("ErrorView", "Home"); }
            ViewBag.AbyariID = AbyariID;
            return PartialView("_deleteAbyari", AbyariSabt);
        }

        /// <summary>
        /// Deletes only a record that appears in the current user's Vw_AbyariSabtView; any other
        /// id, or any exception, redirects to Home/ErrorView.
        /// </summary>
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult DeleteAbyari(int AbyariID)
        {
            try
            {
                if (AbyariID == 0)
                { return RedirectToAction("ErrorView", "Home"); }
                // The same per-user view used by Index, so a user can delete only rows they could
                // list there.
                if (!_Ileeters.Vw_AbyariSabtView(_usermanager.GetUserId(HttpContext.User)).Any(r => r.AbyariID == AbyariID))
                { return RedirectToAction("ErrorView", "Home"); }

                _context.AbyariSabtUW.DeleteById(AbyariID);
                _context.save();
                return RedirectToAction("Index");
            }
            catch (Exception)
            {

                return RedirectToAction("ErrorView", "Home");
            }
        }

        #endregion Delete;


        #region SearchInPeymankar;

        /// <summary>
        /// Autocomplete lookup: finds Peymankar entries matching term for the current user and
        /// returns four fields each as JSON with status 200.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankar(string term, int idoperation)
        {
            try
            {
                var getUserid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserid;
                // GetForSerchInAutoCompeletPeymankar receives the value from GetuserId, not the
                // raw Identity id. Only name, ID, IDMonyGharadad and OpertionChartID are sent to
                // the client.
                var peymankaruser = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserid)

                  .Select(p => new { p.FullNamePeymankar, p.IDPeymankar, p.IDMonyGharadad, p.OpertionChartID });
                ViewBag.idoperation = idoperation;
                return Ok(peymankaruser);

            }
            catch
            {
                // Any exception in the lookup is returned as a bare 400 with no body.
                return BadRequest();
            }
        }

        #endregion SearchInPeymankar;

    }
}
