/*
 * Handles the admin-area screens for Afat records: entering one for a contractor and a farm plot,
 * attaching dose rows to it, printing it through Stimulsoft, deleting it and sending it to users
 * chosen in a job tree. A typical entry starts with AfatSabt GET, whose dropdowns are filled with
 * placeholder rows of id -1. The page then calls getOperation, getMazaree and getmohasbeh over
 * AJAX for dependent lists, hectare totals and doses. AfatSabt POST saves the row with DraftType
 * 1, SabtSemom links a dose row to it, and SendAfat raises DraftType to 2. The crop year read from
 * the memory cache in the constructor is shared by all actions: it filters the lists and is
 * stamped on new rows. Both the unit of work and the ApplicationDbContex are used directly,
 * sometimes within one action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// Each action works out the current user from HttpContext.User through UserManager and the
    /// letter repository, rather than from a posted user id.
    /// </summary>
    [Area("AdminArea")]

    public class AfatController : Controller
    {
        #region field

        readonly IMapper _mapper;
        /// <summary>
        /// Unit of work that exposes per-entity repositories such as AfatUW and userjobUW, and a
        /// save() call that commits them.
        /// </summary>
        readonly IUnitOfWork _context;
        /// <summary>
        /// EF context used directly for projections and for the Attach-then-Modified updates on
        /// Tbl_Afat.
        /// </summary>
        readonly ApplicationDbContex _db;
     
        readonly IMazraeeRepository _imazraee;
        readonly IUserJobRepository _jobsid;
        private readonly UserManager<ApplicationUsers> _usermanager;

        readonly ILetterRepository _Ileeters;
        readonly IPeymankarRepository _IPeymankar;
        readonly IWebHostEnvironment _hosting;
        readonly IUserInfoWithJobReposeitory _infoUser;
        readonly IConfiguration _configuration;
        /// <summary>
        /// Crop year taken from the memory cache, or empty when none is cached. Empty means lists
        /// are not filtered by year, and new Afat rows get this value as YearZeraee.
        /// </summary>
        string _year = "";
        #endregion
        #region ctor
        public AfatController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager
            , IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db
            , IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser, IConfiguration configuration
            , IMemoryCache mc
            )
        {
            #region field fill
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
            #endregion field fill
            // A cache miss leaves the out value at its default, so _year is reset to empty here.
            if (!mc.TryGetValue("year", out _year)) _year = "";

            #region Stimulsoft license

            // The license key is looked up under the content root on every construction and loaded
            // only when the file exists. A missing file is skipped without error.
            string path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(path))
            {
                StiLicense.LoadFromFile(path);
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// Lists the current user's Afat rows, ten per page, together with a page selector. page is
        /// 1-based.
        /// </summary>
        public IActionResult Index(int page = 1)
        {


            // The repository scopes the full list to the signed-in user. All later filtering and
            // paging happens in memory.
            var vw_AfatViewModel = _Ileeters.Vw_AfatViewModel(_usermanager.GetUserId(HttpContext.User));

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {

                // Only rows whose YearZeraee equals the cached year are kept. With no cached year,
                // every year is shown.
                vw_AfatViewModel = vw_AfatViewModel.Where(r => r.YearZeraee == _year).ToList();
            }
        
            // Every job chart id is serialized to JSON for the view's script.
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single requires the user to have exactly one active job assignment. With none or
            // with several, it throws and the action fails.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

            var page_list = new List<SelectListItem>();

            var startIndex = 1;
            // Integer division gives the number of full pages, for example 25 rows give 2.
            var total = vw_AfatViewModel.Count() / 10;

            // Adds one page for a partial remainder. For 25 rows, 25 % 10 is 5, so endIndex is 3;
            // for 20 rows it stays 2.
            var endIndex = total + (vw_AfatViewModel.Count() % 10 == 0 ? 0 : 1);


            // Enumerable.Range takes a start and a count, so this yields pages 1 through endIndex.
            // With zero rows the selector is empty.
            var pages = Enumerable.Range(startIndex, endIndex);
            foreach (var i in pages)
            {
                // The item whose value equals the requested page is marked selected.
                page_list.Add(new SelectListItem($"صفحه {i}", i.ToString(), i == page));
            }

            // Sorts newest AfatID first and then cuts the slice for the page. For page 3 this
            // skips 20 rows and takes up to 10.
            vw_AfatViewModel = vw_AfatViewModel
                  .OrderByDescending(l => l.AfatID)
                  .Skip((page - 1) * 10)
                  .Take(10)
                  .ToList();
            ViewBag.Pages = page_list;

            // Row number shown beside the first item on the page, for example 21 on page 3.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;

            return View(vw_AfatViewModel.OrderByDescending(l => l.AfatID));
        }
        #region operation

        /// <summary>
        /// Returns the operations the peymankar repository lists for id as key/value pairs.
        /// </summary>
        [HttpGet]
        public IActionResult GetOperationList(int id)
        {
            // id 0 returns an empty JSON array without touching the repository.
            if (id != 0)
            {
                var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserId;
                IList<KeyValueModel> Persons = _IPeymankar.GetOperationList(id);
                return Json(Persons);
            }
            else
            {
                return Json(new List<KeyValueModel>());
            }
        }

        /// <summary>
        /// Autocomplete source for contractors. The repository receives both the search term and
        /// the current user's id.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankar(string term, int idoperation)
        {
            var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserId;
            try
            {
                // The names Name, subid, id and OpertionChartID are the JSON keys the client
                // reads. subid carries IDPeymankar, and id carries IDMonyGharadad.
                var data = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserId).Select(p => new { Name = p.FullNamePeymankar,  subid = p.IDPeymankar, id = p.IDMonyGharadad, OpertionChartID = p.OpertionChartID });
                ViewBag.idoperation = idoperation;
                return Ok(data);
            }
            catch
            {
                // Any exception raised inside the try block becomes an empty 400 response.
                return BadRequest();
            }
        }
        #endregion operation

        #region afatsabt
        /// <summary>
        /// Renders the entry form. The contractor and plot values arrive in the query string, and
        /// msg or msgError arrive from the redirects of the POST action.
        /// </summary>
        [HttpGet]
        public IActionResult AfatSabt(int IDPeymankar, int IDMazraee, int OpertionChartID, string FamilyPeymankar, string NamePeymankar, string NumberGharadad,string FatherName, int id, string msg = null , string msgError = null)
        {
            #region field fill
            FillComboDastgah();
            FillComboMazraee();
            FillAlaf1();
            ViewBag.year = _year;
            FillRoyesh1();

            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            // The first and last name are joined with a space. A missing part leaves a stray
            // space.
            ViewBag.FullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.IDMazraee = IDMazraee;
            ViewBag.OpertionChartID = OpertionChartID;
            ViewBag.FatherName = FatherName;
            ViewBag.NumberGharadad = NumberGharadad;

            #endregion field fill
            return View();
        }


        /// <summary>
        /// Loads the plots linked to the current user, filters them by the cached year when one is
        /// set, and puts a prompt row first.
        /// </summary>
        public void FillComboMazraee()
        {
            var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserId;

            var result = _imazraee.EntesabMazareeBankDashtAndAyeshInfo(getUserId).ToList();
            if (!string.IsNullOrEmpty(_year))
            {

                result = result.Where(r => r.YearZeraee == _year).ToList();
            }
            Vm_TblMazareeBankDashtAndAyeshViewModel placeholder = new Vm_TblMazareeBankDashtAndAyeshViewModel()
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"
            };
            // The prompt row uses id -1, which AfatSabt POST rejects when it is submitted as
            // IDMazraee.
            result.Insert(0, placeholder);
            ViewBag.patternlistMazraee = result.ToList();
        }


        /// <summary>
        /// Loads every Dastgah row under a prompt row with IDNameDastgah -1. The POST rejects -1 as
        /// IDCodeDastgah.
        /// </summary>
        public void FillComboDastgah()
        {
            List<Dastgah> result = _context.DastgahUW.Get().ToList();
            Dastgah placeholder = new Dastgah()
            {
                IDNameDastgah = -1,
                NameDastgah = "کاربر گرامی لطفاً ادوات مورد نظر را وارد نمایید"
            };
            result.Insert(0, placeholder);
            ViewBag.patternlistDastgah = result;
        }

        /// <summary>
        /// Fills the poison dropdown used by SabtSemom GET, with a prompt row whose SamID is -1.
        /// </summary>
        public void FillComboSam()
        {
            List<Sam> result = _context.SamUW.Get().ToList();
            Sam sam = new Sam()
            {
                SamID = -1,
                SamName = "کاربر گرامی لطفاً سم مورد نظر را انتخاب نمایید"
            };
            result.Insert(0, sam);
            ViewBag.patternlistSam = result;
        }
        /// <summary>
        /// Only AlafHarz rows with AlafLevel 1 are offered here. Lower levels are fetched later
        /// through getAlafHarz1.
        /// </summary>
        public void FillAlaf1()
        {
            List<AlafHarz> result = _context.AlafHarzUW.Get(n => n.AlafLevel == 1).ToList();
            AlafHarz alaf1 = new AlafHarz()
            {
                AlafID = -1,
                AlafName = "کاربر گرامی نوع علف هرز را انتخاب کنید"
            };
            result.Insert(0, alaf1);
            ViewBag.patternlistAlaf1 = result;
        }
        /// <summary>
        /// Unlike FillAlaf1, this takes every AlafHarz row regardless of level, under its own
        /// prompt row.
        /// </summary>
        void FillRoyesh1()
        {
            List<AlafHarz> result = _context.AlafHarzUW.Get().ToList();
            AlafHarz royesh1 = new AlafHarz()
            {
                AlafID = -1,
                AlafName = "کاربر گرامی نوع فرم رویشی را انتخاب کنید"
            };
            result.Insert(0, royesh1);
            ViewBag.patternlistRoyesh1 = result;
        }

        /// <summary>
        /// Returns the operations whose OpertionChartLevel equals id, as id/cname pairs inside a
        /// success envelope.
        /// </summary>
        [HttpPost]
        public IActionResult getOperation(int id)
        {
            var result = _db.Tbl_Opertion.Where(c => c.OpertionChartLevel == id).Select(c => new { id = c.OpertionChartID, cname = c.OpertionChartName }).ToList();
            return Json(new { status = "success", partlist = result });
        }
     


        /// <summary>
        /// Same shape as getOperation, but for AlafHarz rows whose AlafLevel equals id.
        /// </summary>
        [HttpPost]
        public IActionResult getAlafHarz1(int id)
        {
            var result = _db.Tbl_AlafHarz.Where(c => c.AlafLevel == id).Select(c => new { id = c.AlafID, cname = c.AlafName }).ToList();
            return Json(new { status = "success", partlist = result });
        }

        /// <summary>
        /// Returns the chosen plot's details and the net hectares worked so far this month,
        /// counting today's entry. Most parameters are ignored; only id, idgetidOpration, getManth,
        /// getYear, getHektarAnjamEmroz and getjarimeh affect the result.
        /// </summary>
        [HttpPost]
        public JsonResult getMazaree(int getid, int id,int getidOpration, string getYear, int idgetidOpration, string getManth, DateTime getCreateDate,int getIDCodeDastgah, string getNoeeAdavat,int getIDVahed,double getHektarAnjamEmroz,double getKarkardTime , double getjarimeh,double getHektar)
        {
            ViewBag.OpertionChartID = idgetidOpration;
            // Projects one plot through its navigation properties into the cname to cname5 keys
            // the client reads. The list is empty when no plot has this id.
            var result = _db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == id)
                .Select(c => new {
                    id = c.IDMazareeKshtShodeh,
                    cname = c.HektarKeshtShodeh,
                    cname1 = c.Variteh_FK.NoeeVarite,
                    cname2 = c.Sen_FK.NameSen,
                    cname3 = c.NameBloke,
                    cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                    cname5 = c.SystemKesht
                }).ToList();

            var resultMazraee = _db.Tbl_MazareeBankDashtAndAyesh.SingleOrDefault(n => n.IDMazareeKshtShodeh == id);
            if(resultMazraee != null)
            {
                getHektar = Math.Round(resultMazraee.HektarKeshtShodeh, 3);
            }
           
            var resultSum = 0.0;
            // Matches earlier Afat rows on operation, plot, Month and Year, using the posted month
            // and year rather than YearZeraee.
            var afatList = _db.Tbl_Afat.Where(n => n.OperitionID == idgetidOpration && n.IDMazraee == id && n.Month == getManth && n.Year == getYear ).ToList();
            if(afatList.Count != 0)
            {
                // Runs the same filter again and sums HektarAnjamEmroz from the database rows.
                foreach (var r in _db.Tbl_Afat.Where(p => p.OperitionID == idgetidOpration && p.IDMazraee == id && p.Month == getManth && p.Year == getYear))
                {
                    resultSum += r.HektarAnjamEmroz;
                }

                // The net for today is the gross area minus the penalty. For example, with 3.5
                // already recorded, 2.0 today and 0.25 penalty, the result is 3.5 + 1.75 = 5.25.
                var hektarKhalesEmroz = getHektarAnjamEmroz - getjarimeh;

                var hektarTaEmroz = resultSum + hektarKhalesEmroz;
                // The total is rounded to three decimals.
                var hektarTaEmrozRounded = Math.Round(hektarTaEmroz, 3);
                return Json(new { status = "success", partlist = result, getHektar = hektarTaEmrozRounded });
            }
            else
            {
                // With no earlier rows, only today's net is returned, and it is not rounded.
                return Json(new { status = "success", partlist = result, getHektar = getHektarAnjamEmroz - getjarimeh });
            }

        }


        /// <summary>
        /// Checks run in a fixed order and the first failure redirects back to the form with its
        /// message: contractor, then equipment, then plot, then date, then whether the operation is
        /// allowed.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AfatSabt(Afat model, string UserID, int idmazraee, string year, string month,
            int GetIDAbyari, int IDPeymankar, int IDMonyGharadad, int OpertionChartID, string NoeeKontrol, int id, int getid , float sumCountHektarAnjamTaEmroz)
        {

            try
            {
                // IDPeymankar stays 0 when no contractor was picked from the autocomplete.
                if (IDPeymankar == 0)
                {
                    return RedirectToAction("AfatSabt", "Afat", new { msgError = "ثبت نشد... کاربر گرامی پیمانکار را انتخاب کنید" });
                }

                // -1 is the placeholder id added by FillComboDastgah.
                if (model.IDCodeDastgah == -1)
                {
                    return RedirectToAction("AfatSabt", "Afat", new { msgError = "ثبت نشد.. کاربر گرامی ادوات مورد نظر یا(فاقد دستگاه) راانتخاب کنید" });
                }
                if (model.IDMazraee == -1)
                {
                    return RedirectToAction("AfatSabt", "Afat", new { msgError = "ثبت نشد... مزرعه تهیه جهت کشت راانتخاب کنید" });
                }
                if (model.CreateDate == null)
                {
                    return RedirectToAction("AfatSabt", "Afat", new { msgError = "ثبت نشد.. کاربر گرامی تاریخ ثبت را وارد نکرده اید" });
                }

                // Only these ten operation ids are accepted. Any other id falls through to the
                // rejection redirect below.
                if (OpertionChartID == 27 || OpertionChartID == 28 || OpertionChartID == 29 || OpertionChartID == 32 || OpertionChartID == 33 || OpertionChartID == 122 || OpertionChartID == 125 || OpertionChartID == 157 || OpertionChartID == 158 || OpertionChartID == 189)
                {
                    // Single throws unless the user has exactly one active job assignment. The
                    // outer catch turns that into the database error redirect.
                    var getJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                    var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    ViewBag.getUserID = getUserId;

                    // The posted model is mapped to a new entity and passed to Create. The fields
                    // below are set on that same instance before save().
                    var afat = _mapper.Map<Afat>(model);
                    _context.AfatUW.Create(afat);

                    afat.JobID = getJobId;
                    afat.IDMonyGharadad = IDMonyGharadad;
                    afat.OperitionID = OpertionChartID;
                    afat.NoeeKontrol = NoeeKontrol;
                    // The running total posted by the form is stored as it arrives, narrowed from
                    // float to the entity's field type.
                    afat.HektarAnjamTaEmroz = sumCountHektarAnjamTaEmroz;
                    // The cached year is stamped here, not the posted year parameter. An empty
                    // cache stores an empty string.
                    afat.YearZeraee = _year;
                    afat.UserID = getUserId;
                    // DraftType 1 marks a freshly entered row. SendAfat later sets it to 2.
                    afat.DraftType = 1;
                    _context.save();
                    return RedirectToAction("AfatSabt", "Afat", new { msg = "سند با موفقیت ثبت گردید !" });
                }
                return RedirectToAction("AfatSabt", "Afat", new { msgError = "ثبت نشد.. کاربر گرامی در این فرم فقط میتوانید عملیات های دفع آفات و زیر مجموعه آنها از قبیل وجین،سمپاسی دستی و مکانیزه،پیش رویشی و پس رویشی ، طعمه گذاری و.... را ثبت کنید" });
            }
            catch (Exception)
            {
                // Any exception, including a mapping or query failure, ends in the same generic
                // error redirect.
                return RedirectToAction("AfatSabt", "Afat", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }

        /// <summary>
        /// Returns the selected poison's type and calculation kind, together with the dose per unit
        /// area.
        /// </summary>
        public JsonResult getmohasbeh(int getid, int id, string getNoeeMohasbeh, float getMeghdarSam, float getMasahatSampashi, float getsumDozSam)
        {
            var result = _db.Tbl_Sam.Where(c => c.SamID == id).Select(c => new { id = c.SamID, cname = c.NoeeSam, cname1 = c.NoeeMohasbeh, }).ToList();

            double meghdarSam = getMeghdarSam;
            double masahatSampashi = getMasahatSampashi;
            // The dose is quantity divided by area. For example, 5 over 2 gives 2.5. A zero area
            // gives infinity or NaN under double arithmetic.
            var dozSam = meghdarSam / masahatSampashi;
            // The dose is rounded to four decimals.
            var dozSamRounded = Math.Round(dozSam, 4);

            return Json(new { status = "success", partlist = result, val4 = dozSamRounded });
        }

        #endregion

        #region semom
        /// <summary>
        /// Shows the dose form for one Afat row. The row's summary values come from the query
        /// string and are echoed through ViewBag.
        /// </summary>
        [HttpGet]
        public IActionResult SabtSemom(int IDPeymankar, int AfatID, string FullNamePey, string NumberMazraee, float HektarKeshtShodeh, string Variteh, float HektarAnjamEmroz,string msg = null, string msgError = null)
        {
            #region field fill
            FillComboSam();

            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            ViewBag.FullNamePey = FullNamePey;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.AfatID = AfatID;
            ViewBag.HektarAnjamEmroz = HektarAnjamEmroz;
            ViewBag.NumberMazraee = NumberMazraee;
            ViewBag.HektarKeshtShodeh = HektarKeshtShodeh;
            ViewBag.Variteh = Variteh;
            #endregion field fill
            return View();
        }
        /// <summary>
        /// Saves a dose row, then records its id in the Afat column that belongs to poison number
        /// idsam.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SabtSemom(AfatDozSemom model, int AfatID, int idsam, string getNoeeMohasbeh, float MeghdarSam, float sumDozSam)
        {
            try
            {
                // AfatID 0 means no parent row was passed, so nothing is saved.
                if (AfatID == 0)
                {
                    return RedirectToAction("SabtSemom", "Afat", new { msgError = "عدم ثبت اطلاعات " });
                }
                var getJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserId;
                // The mapped row gets MeghdarSam, DozSam, NoeeMohasbeh and DarsadSam, and is
                // committed first. DozSam and DarsadSam both receive sumDozSam.
                var afatDozSemom = _mapper.Map<AfatDozSemom>(model);
                _context.AfatDozSemomUW.Create(afatDozSemom);

                afatDozSemom.MeghdarSam = MeghdarSam;
                afatDozSemom.DozSam = sumDozSam;
                afatDozSemom.NoeeMohasbeh = getNoeeMohasbeh;
                afatDozSemom.DarsadSam = sumDozSam;
                _context.save();

                var afats = _db.Tbl_Afat.Where(l => l.AfatID == AfatID);
                var afat = afats.SingleOrDefault();
                // Takes the dose row with the highest IDDozSemoom among rows whose IDSam equals
                // idsam. First throws if there is none, and by then the dose row is already
                // committed.
                var lastDozSemom = _db.Tbl_AfatDozSemom.Where(n => n.IDSam == idsam).OrderByDescending(n => n.IDDozSemoom).First();
                // When no Afat row has this AfatID, no column is updated, but the method still
                // redirects with the success message.
                if (afats.Count() > 0)
                {
                    // Each idsam from 1 to 23 maps to its own foreign key column on Afat. Any
                    // other value updates no column, yet the row is still saved as modified.
                    if (idsam == 1)
                    {
                        afat.IDSamTofordi = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 2)
                    {
                        afat.IDSamSankor = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 3)
                    {
                        afat.IDSamRandap = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 4)
                    {
                        afat.IDSamAtrazin = lastDozSemom.IDDozSemoom;
                    }

                    if (idsam == 5)
                    {
                        afat.IDSamAradikan = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 6)
                    {
                        afat.IDSamTabosan = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 7)
                    {
                        afat.IDSamGiyahGit = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 8)
                    {
                        afat.IDSamGiyahVit = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 9)
                    {
                        afat.IDSamTerflan = lastDozSemom.IDDozSemoom;
                    }

                    if (idsam == 10)
                    {
                        afat.IDSamNisron = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 11)
                    {
                        afat.IDSamBoroDifakom = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 12)
                    {
                        afat.IDSamDiyazanbon = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 13)
                    {
                        afat.IDSamGalantSuper = lastDozSemom.IDDozSemoom;
                    }

                    if (idsam == 14)
                    {
                        afat.IDSamLontral = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 15)
                    {
                        afat.IDSamTilet = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 16)
                    {
                        afat.IDSamFolikor = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 17)
                    {
                        afat.IDSamDeltaMetrin = lastDozSemom.IDDozSemoom;
                    }

                    if (idsam == 18)
                    {
                        afat.IDSamStokler = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 19)
                    {
                        afat.IDSamParakvit = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 20)
                    {
                        afat.IDSamAmatrin = lastDozSemom.IDDozSemoom;
                    }

                    if (idsam == 21)
                    {
                        afat.IDSamSitovit = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 22)
                    {
                        afat.IDSamFreeGit = lastDozSemom.IDDozSemoom;
                    }
                    if (idsam == 23)
                    {
                        afat.IDSamAbamektin = lastDozSemom.IDDozSemoom;
                    }

                    // The entity is attached and marked Modified, so SaveChanges writes all of its
                    // columns.
                    _db.Tbl_Afat.Attach(afat);
                    _db.Entry(afat).State = EntityState.Modified;
                    _db.SaveChanges();
                }
                return RedirectToAction("Index", "Afat", new { msg = "سند با موفقیت ثبت گردید !" });
            }
            catch (Exception)
            {
                return RedirectToAction("SabtSemom", "Afat", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }
        #endregion semom

        #region read report from stimul

        /// <summary>
        /// Builds the daily Afat report as HTML from a Stimulsoft template. Query values fill the
        /// header variables.
        /// </summary>
        public IActionResult ReadReportAfat(int AfatID, string month = "",string year = "", string FullNamePeymankar = "", string DateEmroz = "")
        {
            // AfatID 0 goes to the error view before any report work starts.
            if (AfatID == 0) return RedirectToAction("ErrorView", "Home");
            var report = new StiReport();
            var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var vw_AfatViewModel = _Ileeters.Vw_AfatReportViewModel(AfatID);
            report["year"] = year;
            report["month"] = month;

            report["FullNamePeymankar"] = FullNamePeymankar;
            report["DateEmroz"] = DateEmroz;

            // The print date is today's date converted to the Shamsi calendar in yyyy/MM/dd form.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");

            // The preparer text is looked up from the current user's id.
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(getUserId);

            StiImage signatureCreator = new StiImage();
            // The signature file name from the report view model is joined to the upload folder.
            // Image.FromFile throws if that file cannot be opened.
            signatureCreator.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + vw_AfatViewModel.SignatureCreator);
            report["signatureCreator"] = signatureCreator.Image;
            // The fonts are registered with Stimulsoft's static font collection before the
            // template renders.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The template's database named ConnectionAfat gets its connection string replaced
            // from configuration, so its queries run against the application's database.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAfatNabatatRozanehAllJadid.mrt"));
            string connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ConnectionAfat"]).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion

        #region Delete

        /// <summary>
        /// Returns the delete confirmation partial for one Afat row. A zero or unknown id goes to
        /// the error view.
        /// </summary>
        [HttpGet]
        public IActionResult Delete(int AfatID)
        {
            if (AfatID == 0) return RedirectToAction("ErrorView", "Home");

            var Afat = _context.AfatUW.GetById(AfatID);
            if (Afat == null) return RedirectToAction("ErrorView", "Home");


            ViewBag.AfatID = AfatID;
            return PartialView("_deleteAfat", Afat);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteAfat(int AfatID)
        {
            try
            {
                if (AfatID == 0) return RedirectToAction("ErrorView", "Home");
                // Deletion is allowed only when the id appears in the current user's own Afat
                // list. Other ids go to the error view.
                if (!_Ileeters.Vw_AfatViewModel(_usermanager.GetUserId(HttpContext.User)).Any(r => r.AfatID == AfatID)) return RedirectToAction("ErrorView", "Home");


                // The row is removed through the unit of work and committed with save().
                _context.AfatUW.DeleteById(AfatID);
                _context.save();

                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }
        }
        #endregion

        #region send afat
        /// <summary>
        /// Builds the tree JSON for the send dialog. A fixed top node with id "1" and parent "#"
        /// sits above one node per job.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });
            var jobsChartWithUserInfo = _Ileeters.JobsChartWithUserInfo();
            foreach (var item in jobsChartWithUserInfo)
            {
                var migrateId = item.JobsChartID;
                // Node ids must be unique, so a job id already in the list is raised by 200 until
                // it is free. For example, if 5 is taken it becomes 205, and if 205 is also taken
                // it becomes 405. A job with id 1 becomes 201 because of the top node.
                do { migrateId += treeViewModels.Count(r => r.id == migrateId.ToString()) > 0 ? 200 : 0; }
                while (treeViewModels.Count(r => r.id == migrateId.ToString()) > 0);

                // The parent is the job's level as it stands, so children still point at the
                // unshifted id.
                treeViewModels.Add(new TreeViewModel { id = migrateId.ToString(), parent = item.JobsChartLevel.ToString(), text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")" });
            }
            // Jobs that currently have an active holder are serialized for the view.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
        }
        /// <summary>
        /// Returns the send dialog partial with the job tree, the full job id list and the sender's
        /// own job id.
        /// </summary>
        [HttpGet]
        public IActionResult AfatSend(int AfatID, string mainUserId)
        {
            if (AfatID == 0) return RedirectToAction("Error", "Home");


            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            TreeViewCreator();

            // Single requires exactly one active assignment for the current user.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.AfatID = AfatID;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReferAfat");
        }
        /// <summary>
        /// Creates one AfatSend row per selected tree node, moves the Afat row out of draft, and
        /// marks it for management when the sender holds job 8, 10 or 11. The result is reported as
        /// a JSON status.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendAfat(int getAfatID, string getSelectedUserToSent, byte KeshtType, int mainUserId, string gettxtdescription)
        {
            try
            {
                #region validation

                // Each early exit returns its own status string, which the client tells apart from
                // ok and error.
                if (getAfatID == 0) return Json(new { status = "noletterselected" });


                // The selection arrives as JSON text. Null or malformed text throws inside the try
                // and yields status error.
                List<TreeViewModel> selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);
                if (selectedUsers.Count == 0) return Json(new { status = "nouserselected" });

                #endregion

                #region read from json to entity and save items 
                // Every receiver is resolved from the node id against a freshly loaded job list.
                // Each row starts unread and is stamped with the current time and the sender's id.
                for (int i = 0; i < selectedUsers.Count; i++)
                {
                    var entity = new AfatSend()
                    {
                        AfatID = getAfatID,
                        ReadType = false,
                        Description = gettxtdescription,
                        SentAfatDate = DateTime.Now,
                        userId_sender = _usermanager.GetUserId(HttpContext.User),
                        userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), selectedUsers[i].id)
                    };
                    _context.AfatSendUW.Create(entity);

                }
                #endregion


                // The row is loaded, its DraftType is set to 2, and it is saved straight through
                // the context.
                var afats = _db.Tbl_Afat.Where(l => l.AfatID == getAfatID);
                var afat = afats.SingleOrDefault();
                if (afats.Count() > 0)
                {
                    afat.DraftType = 2;
                    _db.Tbl_Afat.Attach(afat);
                    _db.Entry(afat).State = EntityState.Modified;
                    _db.SaveChanges();
                }

                //ارسال به مدیریت
                var getToJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();

                // The blocks for jobs 8, 10 and 11 are identical. Each one sets SendModiriyat to 1
                // and saves.
                if (getToJobId == 8)
                {
                    var afatsToModiriyat = _db.Tbl_Afat.Where(l => l.AfatID == getAfatID);
                    var afatToModiriyat = afatsToModiriyat.FirstOrDefault();
                    if (afatsToModiriyat.Count() > 0)
                    {
                        afatToModiriyat.SendModiriyat = 1;
                        _db.Tbl_Afat.Attach(afatToModiriyat);
                        _db.Entry(afatToModiriyat).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                if (getToJobId == 10)
                {
                    var afatsToModiriyat = _db.Tbl_Afat.Where(l => l.AfatID == getAfatID);
                    var afatToModiriyat = afatsToModiriyat.FirstOrDefault();
                    if (afatsToModiriyat.Count() > 0)
                    {
                        afatToModiriyat.SendModiriyat = 1;
                        _db.Tbl_Afat.Attach(afatToModiriyat);
                        _db.Entry(afatToModiriyat).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                }

                if (getToJobId == 11)
                {
                    var afatsToModiriyat = _db.Tbl_Afat.Where(l => l.AfatID == getAfatID);
                    var afatToModiriyat = afatsToModiriyat.FirstOrDefault();
                    if (afatsToModiriyat.Count() > 0)
                    {
                        afatToModiriyat.SendModiriyat = 1;
                        _db.Tbl_Afat.Attach(afatToModiriyat);
                        _db.Entry(afatToModiriyat).State = EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                // Runs after the status updates, with the Afat id and the sender's user id.
                _Ileeters.ExitAfatFromDraft(getAfatID, _usermanager.GetUserId(HttpContext.User));
                return Json(new { status = "ok" });
            }
            catch
            {
                // Any failure in the steps above returns status error. Changes saved before the
                // failure stay committed.
                return Json(new { status = "error" });
            }
        }

        #endregion
    }
}
