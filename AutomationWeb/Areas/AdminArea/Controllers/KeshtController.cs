/*
 * Manages planting (Kesht) records in the admin area: it lists the current user's records, serves
 * the create and edit forms, deletes records, prints a record as a Stimulsoft report and sends a
 * record to users picked from a job-chart tree. The agricultural year is read once from the memory
 * cache under the key "year" when the controller is built. That value is used to filter the lists
 * and farm dropdowns and is stamped onto new records; an empty value means no filtering. The Fill
 * helpers load dropdown lists into ViewBag, each led by a placeholder item with ID -1, and the
 * create POST rejects -1 to detect fields left unchosen. Form pages talk to JSON endpoints for
 * contractor autocomplete and for farm details with running totals, and the create POST saves
 * those totals as they were posted. Writes go either through the unit of work (_context then save)
 * or directly through the DbContext (_db then SaveChanges).
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Mvc.Rendering;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using Microsoft.AspNetCore.Hosting;
using AutomationWeb.DataModelLayer;
using AutomationWeb.CommonLayer.PublicClass;
using Newtonsoft.Json;
using Microsoft.Extensions.Caching.Memory;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using Stimulsoft.Base;
using System.Drawing;
using System.Web;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// MVC controller for the AdminArea area, built per request by dependency injection, so the
    /// cached year and the report license are read again on every request.
    /// </summary>
    [Area("AdminArea")]
    public class KeshtController : Controller
    {
        /// <summary>
        /// Direct EF context, used for the farm and Kesht queries in the JSON endpoints and for the
        /// DraftType and SendModiriyat updates in SendKesht, where each change is committed by its
        /// own SaveChanges call.
        /// </summary>
        private readonly AutomationWeb.DataModelLayer.ApplicationDbContex _db;
        /// <summary>
        /// Unit of work that exposes the repositories named ...UW; Create, Update and DeleteById on
        /// them reach the database only after _context.save() is called.
        /// </summary>
        private readonly AutomationWeb.DataModelLayer.Services.IUnitOfWork _context;
        private readonly AutomationWeb.DataModelLayer.Services.IMazraeeRepository _imazraee;
        private readonly AutomationWeb.DataModelLayer.Services.IUserJobRepository _jobsid;
        private readonly AutomationWeb.DataModelLayer.Services.ILetterRepository _Ileeters;
        private readonly AutomationWeb.DataModelLayer.Services.IPeymankarRepository _IPeymankar;
        private readonly IWebHostEnvironment _hosting;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly AutomationWeb.Areas.AdminArea.Controllers.Component.IUserInfoWithJobReposeitory _infoUser;
        private readonly IMapper _mapper;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Agricultural year taken from the memory cache when the controller is constructed; an
        /// empty string means the lists and dropdowns are not filtered by year.
        /// </summary>
        string _year;

        public KeshtController(AutomationWeb.DataModelLayer.Services.ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager,
                                    AutomationWeb.DataModelLayer.Services.IPeymankarRepository IPeymankar, IUserJobRepository jobsid,
                                    IMapper mapper, IUnitOfWork context, ApplicationDbContex db,
                                    IMazraeeRepository imazraee,
                                                    IWebHostEnvironment hosting,
                                                    AutomationWeb.Areas.AdminArea.Controllers.Component.IUserInfoWithJobReposeitory infoUser, IConfiguration configuration, IMemoryCache mc)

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
            // When the key is missing, TryGetValue leaves _year null, so it is reset to an empty
            // string; the IsNullOrEmpty checks and the YearZeraee assignment then see "" rather
            // than null.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The path joins backslash-separated segments under the content root; the license is
            // loaded only when the file exists, on every construction of the controller.
            var licenseFile = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", @"license.key");
            if (System.IO.File.Exists(licenseFile))
            { StiLicense.LoadFromFile(licenseFile); }
        }

        #region[KeshtIndex]
        /// <summary>
        /// Paged list, ten records per page, with page counted from 1. Rows come from the current
        /// user's view, are filtered by _year when one is set, counted to build the page dropdown,
        /// then sorted newest KeshtID first and sliced.
        /// </summary>
        public IActionResult Index(int page = 1)
        {
            var keshtList = _Ileeters.Vw_KeshtViewModel(_usermanager.GetUserId(HttpContext.User));
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                keshtList = keshtList.Where(r => r.YearZeraee == _year).ToList();
            }
            // JSON array of every job-chart ID, for use by the view's script.
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single requires the current user to have exactly one active job assignment
            // (StstusEntesabJob true); with none or with several it throws, and Index has no
            // catch.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // Ceiling division by ten: 23 rows give 23/10 = 2 plus 1 for the remainder, so 3
            // pages; 20 rows give exactly 2; 0 rows give 0 pages and an empty dropdown.
            var pagecount = keshtList.Count() / 10 + ((keshtList.Count() % 10 == 0) ? 0 : 1);


            List<SelectListItem> pages = new List<SelectListItem>();
            // Range(1, pagecount) yields 1 to pagecount, and the entry equal to the requested page
            // is marked selected.
            foreach (var item in Enumerable.Range(1, pagecount + 0))
            {
                pages.Add(
                    new SelectListItem(string.Format("صفحه {0}", item), item.ToString(), item == page)
                    );
            }
            // Page 3 skips 10 * 2 = 20 rows and takes rows 21 to 30 in descending KeshtID order; a
            // page past the end yields an empty list.
            keshtList = keshtList.OrderByDescending(l => l.KeshtID).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            // Row number shown for the first row on the page: page 3 starts at (3 - 1) * 10 + 1 =
            // 21.
            ViewBag.StartIndex = (page - 1) * 10 + 1;
            return View(keshtList.OrderByDescending(l => l.KeshtID));
        }
        #endregion

        /// <summary>
        /// Create form. It is reached directly or through the redirects from the create POST, which
        /// pass msg or msgError; contractor, farm and operation values from the query string are
        /// copied to ViewBag to prefill the form.
        /// </summary>
        [HttpGet]
        public IActionResult KeshtSabt(int PeymankarNameTaheeGhalameh, int PeymankarIDKeshtDasti, int IDMazraee, int OpertionChartID, string FamilyPeymankar, string NamePeymankar
                                     , string NumberGharadad, string FatherName, int id, float getopidTaEmroz, float getRandAbyari, float getRandTakmilyAbyari,
                                       float getsumKodTaEmroz, float getRandkodDahi, string msg = null, string msgError = null)
        {

            // The four unit helpers each build the same Vahed list and assign it to the same
            // ViewBag.patternlistVahed key.
            FillComboVahedHamlTrailiDaronMazraee();
            FillComboVahedPaksaziTraili();
            FillComboVahedHamlTrailiAzMazraeeTaheeGhalameh();
            FillComboVahedHamlEjareeBaha();

            FillComboMazraee();
            FillComboMazraeeTaheeGhalameh();
            FillComboDastgah();
            // Success and error messages arrive as query-string values from the redirects in the
            // create POST.
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            ViewBag.year = _year;
            ViewBag.FullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.PeymankarIDKeshtDasti = PeymankarIDKeshtDasti;
            ViewBag.PeymankarNameTaheeGhalameh = PeymankarNameTaheeGhalameh;
            ViewBag.IDMazraee = IDMazraee;
            ViewBag.OpertionChartID = OpertionChartID;
            ViewBag.FatherName = FatherName;
            ViewBag.NumberGharadad = NumberGharadad;
            return View();
        }

        /// <summary>
        /// Loads every Vahed row and puts a prompt item with IDVahed -1 first; the create POST
        /// treats -1 in a unit field as not chosen.
        /// </summary>
        public void FillComboVahedHamlTrailiDaronMazraee()
        {
            List<AutomationWeb.DataModelLayer.Entities.Vahed> listVahed =
                                    _context.VahedUW.Get().ToList();
            var Vahedpattern = new Vahed
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"

            };
            // Inserting at index 0 keeps the prompt as the first, default entry of the dropdown.
            listVahed.Insert(0, Vahedpattern);
            ViewBag.patternlistVahed = listVahed;
        }

        /// <summary>
        /// Same list and placeholder as FillComboVahedHamlTrailiDaronMazraee, written to the same
        /// ViewBag key.
        /// </summary>
        public void FillComboVahedPaksaziTraili()
        {
            List<AutomationWeb.DataModelLayer.Entities.Vahed> listVahed =
                                    _context.VahedUW.Get().ToList();
            var Vahedpattern = new Vahed
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"

            };
            listVahed.Insert(0, Vahedpattern);
            ViewBag.patternlistVahed = listVahed;
        }

        /// <summary>
        /// Same list and placeholder as the other unit helpers, written to
        /// ViewBag.patternlistVahed.
        /// </summary>
        public void FillComboVahedHamlTrailiAzMazraeeTaheeGhalameh()
        {
            List<AutomationWeb.DataModelLayer.Entities.Vahed> listVahed =
                                    _context.VahedUW.Get().ToList();
            var Vahedpattern = new Vahed
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"

            };
            listVahed.Insert(0, Vahedpattern);
            ViewBag.patternlistVahed = listVahed;
        }

        /// <summary>
        /// Same list and placeholder as the other unit helpers, written to
        /// ViewBag.patternlistVahed.
        /// </summary>
        public void FillComboVahedHamlEjareeBaha()
        {
            List<AutomationWeb.DataModelLayer.Entities.Vahed> listVahed =
                                    _context.VahedUW.Get().ToList();
            var Vahedpattern = new Vahed
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"

            };
            listVahed.Insert(0, Vahedpattern);
            ViewBag.patternlistVahed = listVahed;
        }

        /// <summary>
        /// Loads every Dastgah row behind a placeholder whose IDNameDastgah is -1; the create POST
        /// rejects model.IDCodeDastgah == -1.
        /// </summary>
        public void FillComboDastgah()
        {
            List<AutomationWeb.DataModelLayer.Entities.Dastgah> listDastgah =
                                      _context.DastgahUW.Get().ToList();
            var dastgahpattern = new AutomationWeb.DataModelLayer.Entities.Dastgah
            {
                IDNameDastgah = -1,
                NameDastgah = "کاربر گرامی لطفاً ادوات مورد نظر را وارد نمایید"

            };
            listDastgah.Insert(0, dastgahpattern);
            ViewBag.patternlistDastgah = listDastgah;


        }

        /// <summary>
        /// Translates the Identity user ID through GetuserId into the ID the repositories expect,
        /// then loads the farms assigned to that user, keeps only those of _year when it is set,
        /// and prepends a placeholder whose IDMazareeKshtShodeh is -1, which the create POST
        /// rejects through model.IDMazraee.
        /// </summary>
        public void FillComboMazraee()
        {
            string getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            var list = _imazraee.EntesabMazareeBankDashtAndAyeshOnKeshtInfo(getUserID).ToList();
            if (!string.IsNullOrEmpty(_year))
            {
                list = list.Where(r => r.YearZeraee == _year).ToList();
            }
            var Mazraeepattern = new AutomationWeb.DataModelLayer.ViewModels.Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"

            };
            list.Insert(0, Mazraeepattern);
            ViewBag.patternlistMazraee = list;
        }

        /// <summary>
        /// Same steps as FillComboMazraee, but from EntesabMazareeBankDashtInfo with a different
        /// view-model type, and the result goes to ViewBag.patternlistMazraeeMahalErsal.
        /// </summary>
        public void FillComboMazraeeTaheeGhalameh()
        {
            string getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            var list = _imazraee.EntesabMazareeBankDashtInfo(getUserID).ToList();
            if (!string.IsNullOrEmpty(_year))
            {
                list = list.Where(r => r.YearZeraee == _year).ToList();
            }
            var Mazraeepattern = new AutomationWeb.DataModelLayer.ViewModels.Vm_TblMazareeBankDashtAndAyeshViewModel
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"

            };
            list.Insert(0, Mazraeepattern);
            ViewBag.patternlistMazraeeMahalErsal = list;
        }

        #region [JsonResultProcessFetching]
        /// <summary>
        /// Autocomplete for contractors. It matches term among contractors visible to the current
        /// user and returns name, ID, contract ID and operation ID as JSON; an exception raised
        /// inside the try gives HTTP 400.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankarKeshtGhalameh(string term, int idoperation)
        {
            try
            {
                var getid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getid;
                var query = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getid)
                                .Select(p => new { p.FullNamePeymankar, p.IDPeymankar, p.IDMonyGharadad, p.OpertionChartID });
                ViewBag.idoperation = idoperation;
                return Ok(query);
            }
            catch
            {
                return BadRequest();
            }
        }

        /// <summary>
        /// Same lookup and projection as SearchInPeymankarKeshtGhalameh; only the echoed ViewBag
        /// value differs.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankarTaheehGhalameh(string term, int OpertionChartID)
        {
            try
            {
                var getid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getid;
                var query = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getid)
                                       .Select(p => new { p.FullNamePeymankar, p.IDPeymankar, p.IDMonyGharadad, p.OpertionChartID });
                ViewBag.OpertionChartID = OpertionChartID;
                return Ok(query);
            }
            catch
            {
                return BadRequest();
            }
        }

        #endregion

        #region[ثبت کشت]

        /// <summary>
        /// Create POST. The checks run in order and the first one that fails redirects back to the
        /// GET form with its own msgError, so only one problem is reported at a time. Accepted
        /// input is completed with server-side values and saved; any exception redirects with a
        /// single database-error message.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult KeshtSabt(Kesht model, string UserID, int idmazraee, string year
                                     , string manth, int PeymankarNameTaheeGhalameh, int PeymankarIDKeshtDasti, int IDMonyGharadad, int OpertionChartID
                                     , float sumHektarKeshtShodehTaEmroz, float sumHektarKeshtShodehTaEmrozMashini, float sumSumHektarDastiMashiniEmroz, float sumSumHektarDastiMashiniiTaEmroz
                                     , int sumCountBandelKeshtShodeTaEmroz, int sumCountGhalamehDastiFaroTaEmroz, int sumCountGhalamehMashiniFaroTaEmroz
                                     , int sumCountTreili10TonGhalameDasti_KestShodeTaEmroz, int sumCountTreili5TonGhalameDasti_KestShodeTaEmroz
                                     , int sumCountTreili10TonGhalameMashini_KestShodeTaEmroz, int sumCountTreili5TonGhalameMashini_KestShodeTaEmroz)
        {
            try
            {
                // Integer binding gives 0 when no contractor ID was posted, so 0 means no
                // contractor was picked.
                if (PeymankarIDKeshtDasti == 0)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی پیمانکار کشت را انتخاب کنید" });
                }
                if (PeymankarNameTaheeGhalameh == 0)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی پیمانکار تهیه قلمه را انتخاب کنید" });
                }
                // -1 is the placeholder value inserted by FillComboDastgah and FillComboMazraee.
                if (model.IDCodeDastgah == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد.. کاربر گرامی ادوات مورد نظر یا(فاقد دستگاه) راانتخاب کنید" });
                }
                if (model.IDMazraee == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... مزرعه تهیه جهت کشت راانتخاب کنید" });
                }
                if (model.CreateDate == null)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد.. کاربر گرامی تاریخ ثبت را وارد نکرده اید" });
                }

                // Each unit check applies only to its own operation; for example operation 58 with
                // NameVahedPaksaziTreili still -1 is rejected, while operation 56 has no unit
                // check.
                if (OpertionChartID == 57 && model.NameVahedHamlTreiliDaronMazraeeKeshtBatraktor == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی واحد شمارشی عملیات حمل تریلی در درون مزرعه کشت با تراکتور 399 را انتخاب کنید" });
                }

                if (OpertionChartID == 58 && model.NameVahedPaksaziTreili == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی واحد شمارشی عملیات پاکسازی تریلر را انتخاب کنید" });
                }

                if (OpertionChartID == 59 && model.NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی واحد شمارشی عملیات حمل تریلی از مزرعه تهیه قلمه به مزرعه کشت با تراکتور 399 را انتخاب کنید" });
                }

                if (OpertionChartID == 60 && model.NameVahedEjareeBahaTraktor == -1)
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد... کاربر گرامی واحد شمارشی عملیات اجاره بهاء تراکتور جهت فعالیت کششی را انتخاب کنید" });
                }
                // Only operation chart IDs 56 to 60 are saved from this form; any other value,
                // including 0, is rejected with a message that lists the allowed operations.
                if (OpertionChartID == 56 || OpertionChartID == 57 || OpertionChartID == 58 || OpertionChartID == 59 || OpertionChartID == 60)
                {
                    // Single requires exactly one active job for the current user; otherwise it
                    // throws and the catch reports a database error.
                    var userJobs = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true);
                    var userJobId = userJobs.Select(s => s.jobsChartID).Single();
                    var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    ViewBag.getUserID = getUserID;
                    // These assignments overwrite whatever the form bound for the same fields, so
                    // job, contract, operation, owner, year and draft state are always set on the
                    // server.
                    model.JobID = userJobId;
                    model.IDMonyGharadad = IDMonyGharadad;
                    model.OperitionID = OpertionChartID;
                    // The to-date totals are stored exactly as posted, from the values getMazaree
                    // returned to the page; they are not recomputed here.
                    model.HektarKeshtShodehTaEmroz = sumHektarKeshtShodehTaEmroz;
                    model.HektarKeshtShodehTaEmrozMashini = sumHektarKeshtShodehTaEmrozMashini;
                    model.SumHektarDastiMashiniEmroz = sumSumHektarDastiMashiniEmroz;
                    model.SumHektarDastiMashiniiTaEmroz = sumSumHektarDastiMashiniiTaEmroz;
                    model.CountBandelKeshtShodeTaEmroz = sumCountBandelKeshtShodeTaEmroz;
                    model.CountGhalamehDastiFaroTaEmroz = sumCountGhalamehDastiFaroTaEmroz;
                    model.CountGhalamehMashiniFaroTaEmroz = sumCountGhalamehMashiniFaroTaEmroz;
                    model.CountTreili10TonGhalameDasti_KestShodeTaEmroz = sumCountTreili10TonGhalameDasti_KestShodeTaEmroz;
                    model.CountTreili5TonGhalameDasti_KestShodeTaEmroz = sumCountTreili5TonGhalameDasti_KestShodeTaEmroz;
                    model.CountTreili10TonGhalameMashini_KestShodeTaEmroz = sumCountTreili10TonGhalameMashini_KestShodeTaEmroz;
                    model.CountTreili5TonGhalameMashini_KestShodeTaEmroz = sumCountTreili5TonGhalameMashini_KestShodeTaEmroz;

                    model.UserID = getUserID;
                    model.YearZeraee = _year;
                    // New records start with DraftType 1; SendKesht later sets it to 2.
                    model.DraftType = 1;
                    var kesht = _mapper.Map<Kesht>(model);
                    _context.KeshtUW.Create(kesht);
                    // Commits the new record; a failure here is caught below and shown as the
                    // database-error message.
                    _context.save();
                    return RedirectToAction("KeshtSabt", "Kesht", new { msg = "سند با موفقیت ثبت گردید !" });
                }
                else
                {
                    return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "ثبت نشد.. کاربر گرامی در این فرم فقط میتوانید عملیات های (کشت دستی قلمه)و(حمل تریلی در درون مزرعه کشت با تراکتور 399)و(پاکسازی تریلر)و(حمل تریلی از مزرعه تهیه قلمه به مزرعه کشت با تراکتور 399)و(اجاره بهاء تراکتور جهت فعالیت کششی)را ثبت کنید" });
                }
            }
            catch (Exception)
            {
                return RedirectToAction("KeshtSabt", "Kesht", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }
        #endregion

        #region[JsonResultDataModelWorkSabtKesht]

        /// <summary>
        /// Farm lookup for the create form. It returns the farm's details plus running totals for
        /// one operation, farm, month and year, combining what is already stored with today's
        /// posted values. When nothing is stored yet, the totals are today's values alone.
        /// </summary>
        [HttpPost]
        public JsonResult getMazaree(int getid, int id, int getidOpration, string getYear, int idgetidOpration, string getManth,
                                DateTime getCreateDate, string getNumberMazraeeTaheeGhalameh, string getShift,
                                int getIDCodeDastgah, int getCountGroup, double getHamlTreiliDaronMazraeeKeshtBatraktor, string getNameVahedHamlTreiliDaronMazraeeKeshtBatraktor,
                                double getPaksaziTreili, string getNameVahedPaksaziTreili, double getHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor,
                                string getNameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor, double getEjareeBahaTraktor, string getNameVahedEjareeBahaTraktor,
                                double getHektarKeshtShodehEmroz, double getHektarKeshtShodehEmrozMashini,
                                double getSumHektarDastiMashiniEmroz, double getPadash, double getjarimeh,
                                int getCountBandelKeshtShodeEmroz,
                                int getCountGhalamehDastiFaroEmroz, int getCountGhalamehMashiniFaroEmroz,
                                int getCountTreili10TonGhalameDasti_KestShodeEmroz,
                                int getCountTreili5TonGhalameDasti_KestShodeEmroz
                                , int getCountTreili10TonGhalameMashini_KestShodeEmroz
                                , int getCountTreili5TonGhalameMashini_KestShodeEmroz)
        {
            ViewBag.OpertionChartID = idgetidOpration;
            // When no farm has this ID the list is empty, but status is still "success".
            var mazaree = this._db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == id);
            var patternMazaree = mazaree.Select(c => new
            {
                id = c.IDMazareeKshtShodeh,
                cname = c.HektarKeshtShodeh,
                cname1 = c.Variteh_FK.NoeeVarite,
                cname2 = c.Sen_FK.NameSen,
                cname3 = c.NameBloke,
                cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                cname5 = c.SystemKesht
            }).ToList();

            double sumHektarGhabli = 0;
            double sumTotalKhadamate = 0;
            double calculateHektarKeshtShodehEmrozMashini = 0;
            int calculateCountBandelKeshtShodeEmroz = 0;
            int calculateCountGhalamehDastiFaroEmroz = 0;
            int calculateCountGhalamehMashiniFaroEmroz = 0;
            int calculateCountTreili10TonGhalameDasti_KestShodeEmroz = 0;
            int calculateCountTreili5TonGhalameDasti_KestShodeEmroz = 0;
            int calculateCountTreili10TonGhalameMashini_KestShodeEmroz = 0;
            int calculateCountTreili5TonGhalameMashini_KestShodeEmroz = 0;
            // Earlier records are matched on operation, farm, Manth and Year, the month and year
            // posted with the request, not on _year.
            var retrivetaEmrozGhablee = _db.Tbl_Kesht.Where(n => n.OperitionID == idgetidOpration && n.IDMazraee == id && n.Manth == getManth && n.Year == getYear).ToList();

            if (retrivetaEmrozGhablee.Count != 0)
            {
                //مقدار کشت شده حاصل کردن
                var retriveEmrozeKeshtShodeh = _db.Tbl_Kesht.Where(p => p.OperitionID == idgetidOpration && p.IDMazraee == id && p.Manth == getManth && p.Year == getYear);
                foreach (var item in retriveEmrozeKeshtShodeh)
                {
                    // Each stored record adds its net hectares, HektarKeshtShodehEmroz - jarimeh +
                    // Padash: records (2.0, 0.5, 0.1) and (1.5, 0, 0) give 1.6 + 1.5 = 3.1.
                    sumHektarGhabli += item.HektarKeshtShodehEmroz - item.jarimeh + item.Padash;
                    calculateHektarKeshtShodehEmrozMashini += item.HektarKeshtShodehEmrozMashini;
                    calculateCountBandelKeshtShodeEmroz += item.CountBandelKeshtShodeEmroz;
                    calculateCountGhalamehDastiFaroEmroz += item.CountGhalamehDastiFaroEmroz;
                    calculateCountGhalamehMashiniFaroEmroz += item.CountGhalamehMashiniFaroEmroz;
                    calculateCountTreili10TonGhalameMashini_KestShodeEmroz += item.CountTreili10TonGhalameMashini_KestShodeEmroz;
                    calculateCountTreili5TonGhalameMashini_KestShodeEmroz += item.CountTreili5TonGhalameMashini_KestShodeEmroz;
                    calculateCountTreili10TonGhalameDasti_KestShodeEmroz += item.CountTreili10TonGhalameDasti_KestShodeEmroz;
                    calculateCountTreili5TonGhalameDasti_KestShodeEmroz += item.CountTreili5TonGhalameDasti_KestShodeEmroz;
                }
                var hektarKhalesEmroz = getHektarKeshtShodehEmroz - getjarimeh;
                // Adds today's net area to the stored total: with 3.1 stored, today 1.2, jarimeh
                // 0.2 and padash 0, the result is 3.1 + 0 + 1.0 = 4.1, then rounded to three
                // decimals.
                var sumHektarTaEmroz = sumHektarGhabli+ getPadash + hektarKhalesEmroz;
                sumTotalKhadamate = Math.Round(sumHektarTaEmroz,3);
                // Machine hectares to date: the stored machine sum plus today's machine hectares.
                var sumHektarDastiMashini = Math.Round(calculateHektarKeshtShodehEmrozMashini + getHektarKeshtShodehEmrozMashini , 3);
                // Today's combined area: today's machine hectares plus today's net manual
                // hectares.
                var sumHektarDastiEmroz = Math.Round(getHektarKeshtShodehEmrozMashini + (getHektarKeshtShodehEmroz - getjarimeh + getPadash), 3);
                // Combined to date: the rounded net manual total plus the machine total.
                var CountHektarDastiEmroz = Math.Round(sumTotalKhadamate + sumHektarDastiMashini,3);
                // Each count to date is the stored sum plus today's posted count.
                var countBandelKeshtShodeEmroz = calculateCountBandelKeshtShodeEmroz + getCountBandelKeshtShodeEmroz;
                var countGhalamehDastiFaroEmroz = calculateCountGhalamehDastiFaroEmroz + getCountGhalamehDastiFaroEmroz;
                var countGhalamehMashiniFaroEmroz = calculateCountGhalamehMashiniFaroEmroz + getCountGhalamehMashiniFaroEmroz;
                var countTreili10TonGhalameDasti_KestShodeEmroz = calculateCountTreili10TonGhalameDasti_KestShodeEmroz + getCountTreili10TonGhalameDasti_KestShodeEmroz;
                var countTreili5TonGhalameDasti_KestShodeEmroz = calculateCountTreili5TonGhalameDasti_KestShodeEmroz + getCountTreili5TonGhalameDasti_KestShodeEmroz;
                var countTreili10TonGhalameMashini_KestShodeEmroz = calculateCountTreili10TonGhalameMashini_KestShodeEmroz + getCountTreili10TonGhalameMashini_KestShodeEmroz;
                var countTreili5TonGhalameMashini_KestShodeEmroz = calculateCountTreili5TonGhalameMashini_KestShodeEmroz + getCountTreili5TonGhalameMashini_KestShodeEmroz;

                return Json(new
                {
                    status = "success",
                    list = patternMazaree,
                    sumTotalKhadamate = sumTotalKhadamate,
                    sumHektarDastiMashini = sumHektarDastiMashini,
                    sumHektarDastiEmroz = sumHektarDastiEmroz,
                    countHektarDastiEmroz = CountHektarDastiEmroz,
                    countBandelKeshtShodeEmroz = countBandelKeshtShodeEmroz,
                    countGhalamehDastiFaroEmroz = countGhalamehDastiFaroEmroz,
                    countGhalamehMashiniFaroEmroz = countGhalamehMashiniFaroEmroz,
                    countTreili10TonGhalameDasti_KestShodeEmroz = countTreili10TonGhalameDasti_KestShodeEmroz,
                    countTreili5TonGhalameDasti_KestShodeEmroz = countTreili5TonGhalameDasti_KestShodeEmroz,
                    countTreili10TonGhalameMashini_KestShodeEmroz = countTreili10TonGhalameMashini_KestShodeEmroz,
                    countTreili5TonGhalameMashini_KestShodeEmroz = countTreili5TonGhalameMashini_KestShodeEmroz
                });
            }
            else
            {
                // With no stored records, each total is today's value alone, and these values are
                // returned without the Math.Round calls used in the other branch.
                return Json(new
                {
                    status = "success",
                    list = patternMazaree,
                    sumTotalKhadamate = getHektarKeshtShodehEmroz - getjarimeh + getPadash,
                    sumHektarDastiMashini = getHektarKeshtShodehEmrozMashini,
                    sumHektarDastiEmroz = getHektarKeshtShodehEmrozMashini + (getHektarKeshtShodehEmroz - getjarimeh + getPadash),
                    countHektarDastiEmroz = getHektarKeshtShodehEmrozMashini + (getHektarKeshtShodehEmroz - getjarimeh + getPadash),
                    countBandelKeshtShodeEmroz = getCountBandelKeshtShodeEmroz,
                    countGhalamehDastiFaroEmroz = getCountGhalamehDastiFaroEmroz,
                    countGhalamehMashiniFaroEmroz = getCountGhalamehMashiniFaroEmroz,
                    countTreili10TonGhalameDasti_KestShodeEmroz = getCountTreili10TonGhalameDasti_KestShodeEmroz,
                    countTreili5TonGhalameDasti_KestShodeEmroz = getCountTreili5TonGhalameDasti_KestShodeEmroz,
                    countTreili10TonGhalameMashini_KestShodeEmroz = getCountTreili10TonGhalameMashini_KestShodeEmroz,
                    countTreili5TonGhalameMashini_KestShodeEmroz = getCountTreili5TonGhalameMashini_KestShodeEmroz
                });
            }

        }


        /// <summary>
        /// Returns the same farm projection for the source farm ID, with status "success1".
        /// </summary>
        [HttpPost]
        public JsonResult getMazareeghalameh(int getid, int idGhalameh)
        {
            var mazareeGhalameh = this._db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == idGhalameh);
            var patternMazareeGhalameh = mazareeGhalameh.Select(c => new
            {
                id = c.IDMazareeKshtShodeh,
                cname = c.HektarKeshtShodeh,
                cname1 = c.Variteh_FK.NoeeVarite,
                cname2 = c.Sen_FK.NameSen,
                cname3 = c.NameBloke,
                cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                cname5 = c.SystemKesht
            }).ToList();
            return Json(new { status = "success1", list = patternMazareeGhalameh });
        }

        #endregion


        #region[سیستم کشت اعمال کنندگان ]

        /// <summary>
        /// Form for adding contractor personnel to a planting record; the contractor name and the
        /// IDs are passed through ViewBag.
        /// </summary>
        [HttpGet]
        public IActionResult GetSetKargarPeymankar(int KeshtID, int IDPeymankar, string FullNamePeymankarKeshtDasti,
                                                     string FatherName, string NumberGharadad, int getIDPeymankar, int getKeshtID)
        {
            ViewBag.FullNamePeymankarKeshtDasti = FullNamePeymankarKeshtDasti;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.KeshtID = KeshtID;
            return View();
        }

        /// <summary>
        /// Saves one personnel row. KeshtID is set from its own parameter after Create and before
        /// save, which replaces any value bound into the model. With an invalid model nothing is
        /// saved, and the user is still sent to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult GetSetKargarPeymankar(PersonelPerymankarKesht model, int IDPeymankar, int KeshtID, int getIDPeymankar, int getKeshtID)
        {
            if (ModelState.IsValid)
            {
                var kargarpeymankar = _mapper.Map<PersonelPerymankarKesht>(model);
                _context.PersonelPerymankarKeshtUW.Create(kargarpeymankar);
                kargarpeymankar.KeshtID = KeshtID;
                _context.save();
            }
            return RedirectToAction("Index");
        }
        #endregion


        #region[ویرایش کشت]
        /// <summary>
        /// Edit form. The display values arrive in the query string and go to ViewBag, all
        /// dropdowns are filled, and the stored record is loaded and mapped; KeshtID 0 or a null
        /// mapping result redirects to ErrorView. Contractor names are resolved by ID for the
        /// current user.
        /// </summary>
        [HttpGet]
        public IActionResult Edit(int KeshtID, int IDMazraee, int IDOpration, int IDPeymankarKesht, int IDPeymankarTaheeGhalameh, string NamepeyKeshtDasti, string NamepeyTaheeGhalamehDasti
                                           , string Variteh, float sumHektarKeshtShodehTaEmroz, float hektarmazraee, string NameSen, string NameBloke, string NameOffice, string Status, string NumberMazraeeTaheeGhalameh
                                           , float HektarKeshtShodehTaEmrozMashini, float SumHektarDastiMashiniEmroz, float SumHektarDastiMashiniiTaEmroz, int CountBandelKeshtShodeTaEmroz, int CountGhalamehDastiFaroTaEmroz, int CountGhalamehMashiniFaroTaEmroz
                                           , int CountTreili10TonGhalameDasti_KestShodeTaEmroz, int CountTreili5TonGhalameDasti_KestShodeTaEmroz
                                           , int CountTreili10TonGhalameMashini_KestShodeTaEmroz, int CountTreili5TonGhalameMashini_KestShodeTaEmroz)
        {
            ViewBag.sumHektarKeshtShodehTaEmroz = sumHektarKeshtShodehTaEmroz;
            ViewBag.Variteh = Variteh;
            ViewBag.hektarmazraee = hektarmazraee;
            ViewBag.NameSen = NameSen;
            ViewBag.NameBloke = NameBloke;
            ViewBag.NameOffice = NameOffice;
            ViewBag.Status = Status;
            ViewBag.NumberMazraeeTaheeGhalameh = NumberMazraeeTaheeGhalameh;
            string getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserID;
            FillComboMazraee();
            FillComboMazraeeTaheeGhalameh();
            FillComboDastgah();
            FillComboVahedHamlEjareeBaha();
            FillComboVahedHamlTrailiAzMazraeeTaheeGhalameh();
            FillComboVahedHamlTrailiDaronMazraee();
            FillComboVahedPaksaziTraili();
            if (KeshtID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            Kesht kesht = _context.KeshtUW.GetById(KeshtID);

            KeshtViewModel viewModel = _mapper.Map<KeshtViewModel>(kesht);
            if (viewModel == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            // The to-date totals shown come from the stored record, not from the query-string
            // parameters of the same names.
            ViewBag.HektarKeshtShodehTaEmrozMashini = viewModel.HektarKeshtShodehTaEmrozMashini;
            ViewBag.CountBandelKeshtShodeTaEmroz = viewModel.CountBandelKeshtShodeTaEmroz;
            ViewBag.SumHektarDastiMashiniEmroz = viewModel.SumHektarDastiMashiniEmroz;
            ViewBag.SumHektarDastiMashiniiTaEmroz = viewModel.SumHektarDastiMashiniiTaEmroz;
            ViewBag.CountGhalamehDastiFaroTaEmroz = viewModel.CountGhalamehDastiFaroTaEmroz;
            ViewBag.CountGhalamehMashiniFaroTaEmroz = viewModel.CountGhalamehMashiniFaroTaEmroz;
            ViewBag.CountTreili10TonGhalameDasti_KestShodeTaEmroz = viewModel.CountTreili10TonGhalameDasti_KestShodeTaEmroz;
            ViewBag.CountTreili5TonGhalameDasti_KestShodeTaEmroz = viewModel.CountTreili5TonGhalameDasti_KestShodeTaEmroz;
            ViewBag.CountTreili10TonGhalameMashini_KestShodeTaEmroz = viewModel.CountTreili10TonGhalameMashini_KestShodeTaEmroz;
            ViewBag.CountTreili5TonGhalameMashini_KestShodeTaEmroz = viewModel.CountTreili5TonGhalameMashini_KestShodeTaEmroz;
            string FullNamePeymankarKeshtDasti = _IPeymankar.GetForSerchInAutoCompeletPeymankarEdit(IDPeymankarKesht, getUserID);
            string FullNamePeymankarTaheeGhalamehDasti = _IPeymankar.GetForSerchInAutoCompeletPeymankarEdit(IDPeymankarTaheeGhalameh, getUserID);
            viewModel.FullNamePeymankarKeshtDasti = FullNamePeymankarKeshtDasti;
            viewModel.FullNamePeymankarTaheeGhalamehDasti = FullNamePeymankarTaheeGhalamehDasti;

            if (viewModel != null)
            {
                return View(viewModel);
            }
            return View();
        }

        /// <summary>
        /// Maps the posted entity and passes it to Update; with an invalid model nothing is saved,
        /// and the user is still redirected to Index.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(Kesht model)
        {
            if (ModelState.IsValid)
            {
                var kesht = _mapper.Map<Kesht>(model);
                _context.KeshtUW.Update(kesht);
                _context.save();
            }
            return RedirectToAction("Index");
        }
        #endregion



        #region[حذف کشت]
        /// <summary>
        /// Returns the confirmation partial; KeshtID 0 or an unknown ID redirects to ErrorView.
        /// </summary>
        [HttpGet]
        public IActionResult Delete(int KeshtID)
        {
            if (KeshtID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var kesht = _context.KeshtUW.GetById(KeshtID);
            if (kesht == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.KeshtID = KeshtID;
            return PartialView("_deleteKesht", kesht);
        }

        /// <summary>
        /// Deletes only when the record appears in the current user's Vw_KeshtViewModel list;
        /// otherwise, and on any exception, it redirects to ErrorView.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteKesht(int KeshtID)
        {
            try
            {
                if (KeshtID == 0)
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                if (!_Ileeters.Vw_KeshtViewModel(_usermanager.GetUserId(HttpContext.User)).Any(r => r.KeshtID == KeshtID))
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                _context.KeshtUW.DeleteById(KeshtID);
                _context.save();
                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }

        }
        #endregion

        #region[چاپ فرم کشت]
        /// <summary>
        /// Renders one record as an HTML Stimulsoft report. It sets report variables, loads the
        /// creator's signature image and fonts, loads the ReportKeshtRozanehReport.mrt template and
        /// points its ReportTaheeGhalamehKesht database at the configured connection string.
        /// </summary>
        public IActionResult ReadKesht(int keshtid, string FullNamePeymankarKeshtDasti = "", string Manth = "", string Year = "")
        {
            if (keshtid == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var report = new StiReport();
            var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var keshtReport = _Ileeters.Vw_ReportKeshtViewModel(keshtid);
            report["year"] = Year;
            report["month"] = Manth;
            report["FullNamePeymankarKeshtDasti"] = FullNamePeymankarKeshtDasti;
            // Report date is today's date converted to the Shamsi calendar and formatted
            // yyyy/MM/dd.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);

            var stiSignature = new Stimulsoft.Report.Components.StiImage();
            // The file name comes from SignatureCreator in the report view; Image.FromFile throws
            // when the file does not exist, and the method has no catch.
            stiSignature.Image = Image.FromFile("wwwroot/Upload/SignatureImage/" + keshtReport.SignatureCreator);
            report["signatureCreator"] = stiSignature.Image;
            StiFontCollection.AddFontFile(@"wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile(@"wwwroot/fonts/IRANSansWeb.ttf");

            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportKeshtRozanehReport.mrt"));
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            // The as cast gives null when the template has no SQL database with that name, and the
            // following assignment would then throw.
            var database = (report.Dictionary.Databases["ReportTaheeGhalamehKesht"] as Stimulsoft.Report.Dictionary.StiSqlDatabase);

            database.ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion

        #region[ سابمیت فرم کشت ارسال فرم از مدیریت به واحد های پایین دست برای تایید یا رد فرم کشت]

        /// <summary>
        /// Builds the recipient tree as nodes with id, parent and text, with one root node "1"
        /// whose parent is "#". Each job holder becomes a node under its JobsChartLevel. The node
        /// list, the active job IDs and the tree JSON are placed in ViewBag for the send dialog.
        /// </summary>
        public void TreeViewCreator()
        {
            List<TreeViewModel> treeViewModels = new List<TreeViewModel>();
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });
            #region Users
            var getalljobs = _Ileeters.JobsChartWithUserInfo();
            foreach (JobsChartWithUserInfoViewModel item in getalljobs)
            {
                // A node starts with the job-chart ID as its ID, so several holders of one job
                // would otherwise collide.
                int nodeId = item.JobsChartID;
                do
                {
                    // Adds 200 until the ID is unused: three holders of job 12 get node IDs 12,
                    // 212 and 412.
                    nodeId += treeViewModels.Count(r => r.id == nodeId.ToString()) > 0 ? 200 : 0;
                } while (treeViewModels.Count(r => r.id == nodeId.ToString()) > 0);
                treeViewModels.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }
            #endregion

            #region ReservedJobList
            // Job-chart IDs that have an active assignment, sent as JSON to the view.
            var ReservedJobList = _context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList();
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(ReservedJobList);
            #endregion

            #region JobJson
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);
            #endregion
        }

        /// <summary>
        /// Prepares the send dialog partial: all job IDs, the tree, the user's active job and the
        /// user's node ID; KeshtID 0 redirects to Home's Error action.
        /// </summary>
        [HttpGet]
        public IActionResult KeshtSend( int KeshtID, string mainUserId)
        {
            if (KeshtID == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            var jobIdList = _context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList();
            ViewBag.JobIdList = JsonConvert.SerializeObject(jobIdList);
            TreeViewCreator();
            // Single needs exactly one active job for the current user, as in Index.
            var userjobid = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userJobId = userjobid;
            ViewBag.userNodeId = SendTreeUsers.NodeOfUser(_Ileeters.JobsChartWithUserInfo(), _usermanager.GetUserId(HttpContext.User));
            ViewBag.KeshtID = KeshtID;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReferKeshtSabt");
        }

        /// <summary>
        /// Sends a record to the selected tree nodes. Each node becomes a KeshtSend row whose
        /// receiver is resolved from the node ID. The record's DraftType becomes 2, SendModiriyat
        /// becomes 1 when the sender's job is 8, 10 or 11, and ExitKeshtFromDraft runs. The outcome
        /// is reported as a JSON status string.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendKesht(int getIDKesht, string getSelectedUserToSent,
                                                        byte KeshtType, int mainUserId, string gettxtdescription)
        {
            try
            {
                if (getIDKesht == 0)
                {
                    return Json(new { status = "noletterselected" });
                }
                // A null posted string makes DeserializeObject throw, and JSON null yields a null
                // list whose Count throws; both end in status "error".
                var userToSend = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);

                if (userToSend.Count == 0)
                {
                    return Json(new { status = "nouserselected" });
                }
                else
                {

                    // JobsChartWithUserInfo is fetched again for every selected node.
                    for (int i = 0; i < userToSend.Count; i++)
                    {
                        KeshtSend keshtSend = new KeshtSend
                        {
                            KeshtID = getIDKesht,
                            ReadType = false,
                            Description = gettxtdescription,
                            SentKeshtDate = System.DateTime.Now,
                            userId_sender = _usermanager.GetUserId(HttpContext.User),
                            userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), userToSend[i].id)
                        };

                        _context.KeshtSendUW.Create(keshtSend);
                    }
                    // SingleOrDefault throws if more than one row matches and returns null if none
                    // match; the Count check below then skips the update.
                    var keshts = _db.Tbl_Kesht.Where(l => l.KeshtID == getIDKesht);
                    var kesht = keshts.SingleOrDefault<Kesht>();

                    if (keshts.Count() > 0)
                    {
                        kesht.DraftType = 2;
                        _db.Tbl_Kesht.Attach(kesht);
                        // Marking the entity Modified makes SaveChanges write all of its columns,
                        // not only DraftType.
                        _db.Entry(kesht).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                    var userjobid = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(u => u.jobsChartID).Single();
                    // Job IDs 8, 10 and 11 each run the same update, setting SendModiriyat to 1
                    // for this record.
                    if (userjobid == 8)
                    {
                        var keshtsToModiriyat = _db.Tbl_Kesht.Where(l => l.KeshtID == getIDKesht);
                        var keshtToModiriyat = keshtsToModiriyat.FirstOrDefault<Kesht>();

                        if (keshtsToModiriyat.Count() > 0)
                        {
                            keshtToModiriyat.SendModiriyat = 1;
                            _db.Tbl_Kesht.Attach(keshtToModiriyat);
                            _db.Entry(keshtToModiriyat).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }
                    }

                    if (userjobid == 10)
                    {
                        var keshtsToModiriyat = _db.Tbl_Kesht.Where(l => l.KeshtID == getIDKesht);
                        var keshtToModiriyat = keshtsToModiriyat.FirstOrDefault<Kesht>();

                        if (keshtsToModiriyat.Count() > 0)
                        {
                            keshtToModiriyat.SendModiriyat = 1;
                            _db.Tbl_Kesht.Attach(keshtToModiriyat);
                            _db.Entry(keshtToModiriyat).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }
                    }

                    if (userjobid == 11)
                    {
                        var keshtsToModiriyat = _db.Tbl_Kesht.Where(l => l.KeshtID == getIDKesht);
                        var keshtToModiriyat = keshtsToModiriyat.FirstOrDefault<Kesht>();

                        if (keshtsToModiriyat.Count() > 0)
                        {
                            keshtToModiriyat.SendModiriyat = 1;
                            _db.Tbl_Kesht.Attach(keshtToModiriyat);
                            _db.Entry(keshtToModiriyat).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                            _db.SaveChanges();
                        }
                    }

                    // Called last, after the DraftType and SendModiriyat updates above were
                    // already committed by their own SaveChanges calls.
                    _Ileeters.ExitKeshtFromDraft(getIDKesht, _usermanager.GetUserId(HttpContext.User));
                    return Json(new { status = "ok" });
                }
            }
            catch
            {
                // Any exception returns status "error", but changes already committed by
                // SaveChanges above stay in the database.
                return Json(new { status = "error" });
            }
        }
        #endregion

    }
}
