/*
 * Handles the admin area's land-preparation work records (TBazooee). Index lists them page by
 * page, and the TBazoeeSabt pair shows and posts the entry form. getMazaree computes the hectares
 * done and left for a farm, operation and month while the user types. ReadTBazoee renders a record
 * as a Stimulsoft HTML report, and Delete with DeleteTzamin removes one. TBazoeeSend with
 * SendTBazoee refers a record to users picked in a job-chart tree and takes it out of draft. Most
 * actions look up the caller's one active job assignment, and job 51 has wider rights over every
 * record.
 */
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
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
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// MVC controller in the AdminArea area. Its actions share the working year read from the
    /// memory cache when the controller is built.
    /// </summary>
    [Area("AdminArea")]
    public class TBazoeeController : Controller
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work whose repositories (userjobUW, TBazooeeUW, VahedUW and so on) do most reads
        /// and inserts, committed through save().
        /// </summary>
        private readonly IUnitOfWork _context;
        /// <summary>
        /// EF context used directly for the hectare sums in getMazaree and for the DraftType and
        /// SendModiriat updates in SendTBazoee.
        /// </summary>
        private readonly ApplicationDbContex _db;
        private readonly IMazraeeRepository _imazraee;
        private readonly IUserJobRepository _jobsid;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _Ileeters;
        private readonly IPeymankarRepository _IPeymankar;
        private readonly IWebHostEnvironment _hosting;
        private readonly IUserInfoWithJobReposeitory _infoUser;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Working year taken from the "year" cache entry, or "" when it is absent. A non-empty
        /// value filters lists and is stamped on new records.
        /// </summary>
        private string _year;
        /// <summary>
        /// Built once per request by dependency injection. IMemoryCache is used only here to read
        /// the year and is not kept.
        /// </summary>
        public TBazoeeController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context
            , ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser, IConfiguration configuration, IMemoryCache mc)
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
            // When there is no cached year, _year becomes empty rather than null, so
            // String.IsNullOrEmpty checks later in the class mean "do not filter by year".
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            // Loads the Stimulsoft license from wwwroot/Reports/license when the file is present;
            // without it the load is skipped and report rendering still goes ahead.
            string _path = System.IO.Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(_path))
            {
                Stimulsoft.Base.StiLicense.LoadFromFile(_path);
            }
        }
        /// <summary>
        /// Lists records for the caller. Job 51 sees every record at 1000 per page; everyone else
        /// sees only their own at 10 per page. Both lists are newest first by TBazoeeID and
        /// filtered by the working year when one is set.
        /// </summary>
        public IActionResult Index(int page = 1)
        {
            // Every job-chart id is sent to the view as JSON in the form {"JobIdList":[...]}.
            ViewBag.JobIdList = JsonConvert
                    .SerializeObject(new
                    {
                        JobIdList = _context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()
                    });
            // Single() needs exactly one active job assignment for the signed-in user; zero or
            // several assignments throw, and this action has no catch.
            var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userJobId = userJobId;
            var getJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.getjonID = getJobId;
            // Job 51 is the only job that gets the unrestricted list. DeleteTzamin uses the same
            // id to allow deleting any record.
            if (getJobId == 51)
            {
                var model = _Ileeters.Vw_TBazooeeViewModelAll();
                ViewBag.year = _year;
                // The year filter runs in memory on the list the view model method returns, before
                // paging, so page counts reflect only that year.
                if (!String.IsNullOrEmpty(_year))
                {
                    model = model.Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> pageSelectListItems = new List<SelectListItem>();
                // Page count rounds up: 2345 rows give 2345/1000 = 2 plus 1 for the remainder, so
                // 3 pages. With zero rows it is 0, Enumerable.Range(1, 0) is empty and the page
                // dropdown has no items.
                var pageCount = model.Count() / 1000;
                if (model.Count() % 1000 != 0)
                    pageCount += 1;
                else
                    pageCount += 0;
                var pageCounter = Enumerable.Range(1, pageCount);
                foreach (var pageNo in pageCounter)
                {
                    pageSelectListItems.Add(new SelectListItem(string.Format("صفحه {0}", pageNo), pageNo.ToString(), pageNo == page));
                }
                // Orders before skipping so pages are stable. For page 3 this skips 2000 rows and
                // takes up to 1000.
                model = model.OrderByDescending(l => l.TBazoeeID).Skip(1000 * (page - 1)).Take(1000).ToList();
                ViewBag.Pages = pageSelectListItems;
                // First row number shown on the page, e.g. page 2 starts at 1001, so the view can
                // number rows across pages.
                ViewBag.StartIndex = (page - 1) * 1000 + 1;
                return View(model.OrderByDescending(l => l.TBazoeeID));
            }
            else
            {
                // Non-51 users get the list the repository builds for their user id.
                var model = _Ileeters.Vw_TBazooeeViewModel(_usermanager.GetUserId(HttpContext.User));
                ViewBag.year = _year;
                if (!String.IsNullOrEmpty(_year))
                {
                    model = model.Where(r => r.YearZeraee == _year).ToList();
                }
                List<SelectListItem> pageSelectListItems = new List<SelectListItem>();
                // Same rounding up as above at 10 per page: 23 rows give 2 + 1 = 3 pages, and page
                // 3 skips 20 rows, takes 3 and starts numbering at 21.
                int pageCount = model.Count() / 10;
                if (model.Count() % 10 == 0)
                    pageCount += 0;
                else
                    pageCount += 1;
                var pageCounter = Enumerable.Range(1, pageCount);
                foreach (var pageNo in pageCounter)
                {
                    pageSelectListItems.Add(new SelectListItem(string.Format("صفحه {0}", pageNo), pageNo.ToString(), pageNo == page));
                }
                model = model.OrderByDescending(l => l.TBazoeeID).Skip(10 * (page - 1)).Take(10).ToList();
                ViewBag.Pages = pageSelectListItems;
                ViewBag.StartIndex = (page - 1) * 10 + 1;
                return View(model.OrderByDescending(l => l.TBazoeeID));
            }
        }
        /// <summary>
        /// Shows the entry form for one contractor. The posted action redirects back here with msg
        /// or msgError, so the result banner is shown through this action. Contractor name,
        /// contract number and chart ids from the query are passed on in ViewBag; the float
        /// parameters are taken but not used here.
        /// </summary>
        [HttpGet]
        public IActionResult TBazoeeSabt(int IDPeymankar, int IDMazraee, int OpertionChartID, string FamilyPeymankar, string NamePeymankar, string NumberGharadad,
            string FatherName, int id, float getopidTaEmroz, float getRandAbyari, float getRandTakmilyAbyari, float getsumKodTaEmroz, float getRandkodDahi, string msg = null, string msgError = null)
        {
            // Fills the unit, farm and device dropdowns. Each puts an id -1 placeholder first, and
            // the POST action rejects -1 for device and farm.
            FillComboVahed();
            FillComboMazraee();
            FillComboDastgah();
            ViewBag.year = _year;
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            ViewBag.FullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.IDMazraee = IDMazraee;
            ViewBag.OpertionChartID = OpertionChartID;
            ViewBag.FatherName = FatherName;
            ViewBag.NumberGharadad = NumberGharadad;
            return View();
        }
        /// <summary>
        /// Autocomplete source for contractors. Matches on term for the caller's user id and
        /// returns label plus contractor, contract and operation-chart ids as JSON with 200. Any
        /// exception gives a bare 400.
        /// </summary>
        [HttpGet]
        public IActionResult SearchInPeymankarTaheehGhalameh(string term, int OpertionChartID)
        {
            try
            {
                var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserID;
                var model = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserID).Select(p => new
                {
                    value = p.FullNamePeymankar,
                    IDPeymankar = p.IDPeymankar,
                    IDGharadad = p.IDMonyGharadad,
                    OpertionChartID = p.OpertionChartID,
                });
                ViewBag.OpertionChartID = OpertionChartID;
                return Ok(model);
            }
            catch
            {
                return BadRequest();
            }
        }
        /// <summary>
        /// Sets ViewBag.patternlistVahed to every unit, with a prompt entry of IDVahed -1 first.
        /// </summary>
        public void FillComboVahed()
        {
            var VahedList = _context.VahedUW.Get().ToList();
            Vahed Default = new Vahed { IDVahed = -1, NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید" };
            VahedList.Insert(0, Default);
            ViewBag.patternlistVahed = VahedList;
        }

        /// <summary>
        /// Sets ViewBag.patternlistDastgah to every device, with a prompt entry of IDNameDastgah -1
        /// first. The POST action refuses a record whose IDCodeDastgah is still -1.
        /// </summary>
        public void FillComboDastgah()
        {
            var DastgahList = _context.DastgahUW.Get().ToList();
            Dastgah Default = new Dastgah { IDNameDastgah = -1, NameDastgah = "کاربر گرامی لطفاً ادوات مورد نظر را وارد نمایید" };
            DastgahList.Insert(0, Default);
            ViewBag.patternlistDastgah = DastgahList;
        }
        /// <summary>
        /// Sets ViewBag.patternlistMazraee to the farms assigned to the caller, limited to the
        /// working year when one is set. A prompt entry of IDMazareeKshtShodeh -1 is placed first,
        /// and the POST action refuses IDMazraee -1.
        /// </summary>
        public void FillComboMazraee()
        {
            var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserId;
            var MazraeeInfo = _imazraee.EntesabMazareeBankDashtAndAyeshInfo(getUserId).ToList();
            if (!String.IsNullOrEmpty(_year))
            {
                MazraeeInfo = MazraeeInfo.Where(r => r.YearZeraee == _year).ToList();
            }
            // This placeholder goes in after the year filter so it is not filtered out even though
            // its YearZeraee is unset.
            Vm_TblMazareeBankDashtAndAyeshViewModel Default = new Vm_TblMazareeBankDashtAndAyeshViewModel
            {
                IDMazareeKshtShodeh = -1,
                NumberMazraee = "کاربر گرامی لطفاً مزرعه را انتخاب نمایید"
            };
            MazraeeInfo.Insert(0, Default);
            ViewBag.patternlistMazraee = MazraeeInfo;
        }
        /// <summary>
        /// Saves a new record after checks in a fixed order: contractor chosen, device not -1, farm
        /// not -1, date given, then an operation id from the allowed list. The first failing check
        /// redirects to the GET form with its own error. Any exception redirects with the
        /// database-connection message instead.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult TBazoeeSabt(TBazooee model, string UserID, int idmazraee, string YearBazoee, string MonthBazoee, string DateCreate, string NoeeAdavat,
            int IDPeymankar, int IDMonyGharadad, int OpertionChartID, float sumbaghemandehhektar, float sumCountKarkardTaEmrooz)
        {
            try
            {
                // IDPeymankar of 0 is the default int binding when the form's contractor field is
                // empty or missing.
                if (IDPeymankar == 0)
                {
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msgError = "ثبت نشد... کاربر گرامی پیمانکار را انتخاب کنید"
                    });
                }
                else
                if (model.IDCodeDastgah == -1)
                {
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msgError = "ثبت نشد.. کاربر گرامی ادوات مورد نظر یا(فاقد دستگاه) راانتخاب کنید"
                    });
                }
                else
                if (model.IDMazraee == -1)
                {
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msgError = "ثبت نشد... مزرعه راانتخاب کنید"
                    });
                }
                else
                if (model.DateCreate == null)
                {
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msgError = "ثبت نشد.. کاربر گرامی تاریخ ثبت را وارد نکرده اید"
                    });
                }
                else
                if (OpertionChartID == 5 || OpertionChartID == 6 || OpertionChartID == 7 || OpertionChartID == 8 || OpertionChartID == 9 || OpertionChartID == 10 || OpertionChartID == 11 || OpertionChartID == 15 ||
                    OpertionChartID == 16 || OpertionChartID == 17 || OpertionChartID == 18 || OpertionChartID == 19 || OpertionChartID == 20 ||
                    OpertionChartID == 21 || OpertionChartID == 22 || OpertionChartID == 23 || OpertionChartID == 24 || OpertionChartID == 25 || OpertionChartID == 44 || OpertionChartID == 45 || OpertionChartID == 47
                     || OpertionChartID == 61 || OpertionChartID == 62 || OpertionChartID == 66 || OpertionChartID == 81 || OpertionChartID == 82 || OpertionChartID == 83 || OpertionChartID == 85 || OpertionChartID == 86
                      || OpertionChartID == 87 || OpertionChartID == 88 || OpertionChartID == 89 || OpertionChartID == 132 || OpertionChartID == 133 || OpertionChartID == 134 || OpertionChartID == 135 || OpertionChartID == 187 || 
                      OpertionChartID == 188 || OpertionChartID == 192 || OpertionChartID == 193 || OpertionChartID == 194 || OpertionChartID == 195 || OpertionChartID == 196 || OpertionChartID == 197 || OpertionChartID == 198
                       || OpertionChartID == 203 || OpertionChartID == 204 || OpertionChartID == 205 || OpertionChartID == 206 || OpertionChartID == 207 || OpertionChartID == 208 || OpertionChartID == 209 || OpertionChartID == 210 || OpertionChartID == 211
                       || OpertionChartID == 212 || OpertionChartID == 213 || OpertionChartID == 214 || OpertionChartID == 215
                     )
                {
                    // Reached only for operation ids in the fixed list above; any other id falls
                    // to the last else with the "only land-preparation operations" error. The
                    // caller's single active job id is read here, and it throws inside the try if
                    // the assignment is missing or duplicated.
                    var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                    var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                    ViewBag.getUserID = getUserID;
                    // The entity registered with the repository is the one AutoMapper returns from
                    // the bound model.
                    var usermodel = _mapper.Map<TBazooee>(model);
                    _context.TBazooeeUW.Create(usermodel);
                    // These assignments are made on the bound model after the Create call above.
                    // They take the job, contractor, contract, operation, running totals, working
                    // year and user id from the request and the session, and set DraftType to 1,
                    // the draft state that SendTBazoee later changes to 2.
                    model.JobID = userJobId;
                    model.IDPeymankar = IDPeymankar;
                    model.IDMonyGharadad = IDMonyGharadad;
                    model.OperitionID = OpertionChartID;
                    model.KarkardTaEmrooz = sumCountKarkardTaEmrooz;
                    model.Baghemandeh = sumbaghemandehhektar;
                    model.YearZeraee = _year;
                    model.UserID = getUserID;
                    model.DraftType = 1;
                    // Commits the unit of work. A database failure here is caught below and
                    // reported as the connection error.
                    _context.save();
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msg = "سند با موفقیت ثبت گردید !"
                    });
                }
                else
                    return RedirectToAction("TBazoeeSabt", "TBazoee", new
                    {
                        msgError = "ثبت نشد.. کاربر گرامی در این فرم فقط میتوانید عملیات های تهیه زمین بازویی و تهیه زمین جهت کشت را ثبت کنید"
                    });

            }
            catch (Exception)
            {
                // Each failure, validation or exception, redirects with only msg or msgError. The
                // contractor and chart ids are not carried back, so the form comes back without
                // them.
                return RedirectToAction("TBazoeeSabt", "TBazoee", new
                {
                    msgError = "عدم ارتباط با دیتابیس !"
                });
            }
        }
        /// <summary>
        /// AJAX helper for the entry form. Returns the chosen farm's details and, for the same
        /// operation, farm, month and year, the hectares completed including the current entry and
        /// the hectares left. Most parameters are ignored; only id, idgetidOpration, getYear,
        /// getManth, getKarkardEmroz and getjarimeh feed the result, and getHektar is overwritten
        /// when the farm exists.
        /// </summary>
        [HttpPost]
        public JsonResult getMazaree(int getid, int id, int getidOpration, string getYear, int idgetidOpration, string getManth, DateTime getCreateDate, int getIDCodeDastgah,
            string getNoeeAdavat, int getIDVahed, double getKarkardEmroz, double getKarkardTime, double getjarimeh, double getHektar)
        {
            ViewBag.OpertionChartID = idgetidOpration;
            // Projects the farm row by id into short fields (hectares, variety, age, block, office
            // name, planting system), returned as recieverMazaree. The list is empty when the id
            // matches nothing.
            var detail = _db.Tbl_MazareeBankDashtAndAyesh.Where(c => c.IDMazareeKshtShodeh == id).Select(c => new
            {
                id = c.IDMazareeKshtShodeh,
                cname = c.HektarKeshtShodeh,
                cname1 = c.Variteh_FK.NoeeVarite,
                cname2 = c.Sen_FK.NameSen,
                cname3 = c.NameBloke,
                cname4 = c.MazraeeAsli_FK.Office_FK.OfficeChartName,
                cname5 = c.SystemKesht,
            }).ToList();
            // SingleOrDefault returns null when no farm matches, and then the posted getHektar
            // stays the base for the remainder.
            var mazraee = _db.Tbl_MazareeBankDashtAndAyesh.Where(n => n.IDMazareeKshtShodeh == id).SingleOrDefault();
            if (mazraee != null)
            {
                // The farm's planted area is rounded to 3 decimals and replaces the client value
                // as the total to work against.
                getHektar = Math.Round(mazraee.HektarKeshtShodeh, 3);

            }
            double sumHektar = 0;
            double remainingHektar = 0;
            // Earlier records for the same operation, farm, month and year. Their KarkardEmroz
            // values add up to the work already done.
            var tbazooee = _db.Tbl_TBazooee.Where(n => n.OperitionID == idgetidOpration && n.IDMazraee == id && n.MonthBazoee == getManth && n.YearBazoee == getYear).ToList();
            if (tbazooee.Count != 0)
            {
                var tbazooeeHistory = _db.Tbl_TBazooee.Where(n => n.OperitionID == idgetidOpration && n.IDMazraee == id && n.MonthBazoee == getManth && n.YearBazoee == getYear);
                foreach (var item in tbazooeeHistory)
                {
                    sumHektar += item.KarkardEmroz;
                }
                // The current entry counts as today's work minus the penalty, e.g. 2 − 0.5 = 1.5
                // hectares.
                double currentKarkard = getKarkardEmroz - getjarimeh;

                var sumKarkardHektarMojod = sumHektar + currentKarkard;
                // Example: farm 10.5 ha, history 4 ha, current 1.5 ha gives completed 5.5 and
                // remaining 10.5 − 5.5 = 5. Remaining goes negative when the total done passes the
                // farm area.
                remainingHektar = getHektar - sumKarkardHektarMojod;
                var hektarbaghimandegan = Math.Round(remainingHektar, 3);
                var hektarcomplet = Math.Round(sumKarkardHektarMojod, 3);
                return Json(new
                {
                    status = "success",
                    recieverMazaree = detail,
                    hektarcomplete = hektarcomplet,
                    hektarbaghimandegan = Math.Round(remainingHektar, 3),


                });

            }
            else
            {
                // No history, so sumHektar is still 0. Example: 10.5 − (2 − 0.5) = 9 remaining.
                // Here hektarcomplete is returned unrounded.
                var hektarbaqimandeh = (getHektar - (getKarkardEmroz - getjarimeh + sumHektar));
                return Json(new
                {
                    status = "success",
                    recieverMazaree = detail,
                    hektarcomplete = getKarkardEmroz - getjarimeh,
                    hektarbaghimandegan = Math.Round(hektarbaqimandeh, 3),

                });

            }
        }
        /// <summary>
        /// Renders one record as an HTML report from the ReportTaheeZaminRozaneh.mrt template.
        /// Year, month and contractor name from the query become report variables, along with
        /// today's Shamsi date, the caller's info and the creator's signature image.
        /// </summary>
        public IActionResult ReadTBazoee(int TBazoeeID, string FullNamePey = "", string MonthBazoee = "", string YearBazoee = "")
        {
            // An id of 0, the default when the query has no TBazoeeID, goes to the error view.
            if (TBazoeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var report = new StiReport();
            var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var tbazooeeReport = _Ileeters.Vw_ReportTBazooeeViewModel(TBazoeeID);

            // Report variables are set by name; the template is expected to read year, month,
            // FullNamePeymankar, DateReport, TaheeReport and signatureCreator.
            report["year"] = YearBazoee;
            report["month"] = MonthBazoee;
            report["FullNamePeymankar"] = FullNamePey;

            // Today's date is converted to the Shamsi calendar in yyyy/MM/dd form for the report
            // header.
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");

            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);


            Stimulsoft.Report.Components.StiImage image = new Stimulsoft.Report.Components.StiImage();
            // The signature is read from wwwroot/Upload/SignatureImage using the file name stored
            // on the record. Image.FromFile throws if the file is missing, and nothing in this
            // action catches it.
            image.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + tbazooeeReport.SignatureCreator);
            report["signatureCreator"] = image.Image;


            // Registers the Persian fonts with Stimulsoft's font collection so the rendered report
            // can use them.
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            Stimulsoft.Base.StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            // The template path is resolved against the app through StiNetCoreHelper.MapPath.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportTaheeZaminRozaneh.mrt"));
            // The connection string of the template's "ReportTaheeZaminKesht" database is replaced
            // with the one from configuration, so the report queries the same database as the app.
            // The cast throws if that entry is missing or is not an SQL database.
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ReportTaheeZaminKesht"]).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);

        }
        /// <summary>
        /// Returns the _deleteTzamin confirmation partial for an existing record. An id of 0 or an
        /// unknown id goes to the error view.
        /// </summary>
        [HttpGet]
        public IActionResult Delete(int TBazoeeID)
        {
            if (TBazoeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var tbazoeeModel = _context.TBazooeeUW.GetById(TBazoeeID);
            if (tbazoeeModel == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.TBazoeeID = TBazoeeID;
            return PartialView("_deleteTzamin", tbazoeeModel);
        }
        /// <summary>
        /// Deletes a record after the confirmation. Any exception, including a missing or duplicate
        /// active job assignment, goes to the error view.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteTzamin(int TBazoeeID)
        {
            try
            {
                if (TBazoeeID == 0)
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                // Job 51 may delete any record. Others may delete only a record that appears in
                // their own list from Vw_TBazooeeViewModel, the same list Index shows them.
                if (userJobId != 51 && !_Ileeters.Vw_TBazooeeViewModel(_usermanager.GetUserId(HttpContext.User)).Any(r => r.TBazoeeID == TBazoeeID))
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                // Deletes through the repository and commits, then returns to Index.
                _context.TBazooeeUW.DeleteById(TBazoeeID);
                _context.save();
                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }
        }
        /// <summary>
        /// Builds the job-chart tree for the referral dialog. It holds a fixed root node with id
        /// "1" and parent "#", then one node per job and user from JobsChartWithUserInfo, parented
        /// by JobsChartLevel. The node list goes into ViewBag.JobJson and the ids of jobs with an
        /// active assignment into ViewBag.ReservedJobList.
        /// </summary>
        public void TreeViewCreator()
        {
            var treeview = new List<TreeViewModel>();
            treeview.Add(new TreeViewModel
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#",
            });
            var jobsChartWithUserInfo = _Ileeters.JobsChartWithUserInfo();
            foreach (var item in jobsChartWithUserInfo)
            {
                var nodeId = item.JobsChartID;
                // Node ids must be unique, so a job id already in the tree is bumped by 200 until
                // it is free. For example, job 12 held by three users becomes 12, 212 and 412.
                while (treeview.Count(r => r.id == nodeId.ToString()) > 0)
                    nodeId = nodeId + (treeview.Count(r => r.id == nodeId.ToString()) > 0 ? 200 : 0);
                treeview.Add(new TreeViewModel()
                {
                    id = nodeId.ToString(),
                    parent = item.JobsChartLevel.ToString(),
                    text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")"
                });
            }
            // Only active assignments are included, and a job id appears once for each active
            // assignment.
            ViewBag.ReservedJobList = JsonConvert
                .SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert
                .SerializeObject(treeview);
        }

        /// <summary>
        /// Opens the _ReferTBazoee partial for one record, with the job tree, all job ids and the
        /// caller's job id in ViewBag. An id of 0 redirects to Home's Error action.
        /// </summary>
        [HttpGet]
        public IActionResult TBazoeeSend(int TBazoeeID, string mainUserId)
        {
            if (TBazoeeID == 0)
            {
                return RedirectToAction("Error", "Home");
            }
            ViewBag.JobIdList = JsonConvert
                    .SerializeObject(new
                    {
                        JobIdList = _context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList()
                    });
            // Must run before the view renders, because the partial reads ViewBag.JobJson and
            // ReservedJobList that it sets.
            TreeViewCreator();
            var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.userJobId = userJobId;
            ViewBag.TBazoeeID = TBazoeeID;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReferTBazoee");
        }

        /// <summary>
        /// Refers a record to the users chosen in the tree. It adds one send entry per selected
        /// node, moves the record from draft (DraftType 1) to sent (DraftType 2), and for callers
        /// in jobs 8, 10 or 11 also sets SendModiriat to 1. Replies with JSON status
        /// noletterselected, nouserselected, ok or error; KeshtType and mainUserId are accepted but
        /// not used.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendTBazoee(int getTBazoeeID, string getSelectedUserToSent, byte KeshtType, int mainUserId, string gettxtdescription)
        {
            try
            {
                if (getTBazoeeID == 0)
                    return Json(new
                    {
                        status = "noletterselected"
                    });

                // getSelectedUserToSent is the JSON array of tree nodes; each node's id is one of
                // the ids TreeViewCreator made, including any +200 bumped id.
                var selectedUserToSent =
                    JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);
                // If the payload is the literal null, deserializing yields null and Count throws,
                // so the client gets status error rather than nouserselected.
                if (selectedUserToSent.Count == 0)
                    return Json(new
                    {
                        status = "nouserselected"
                    });
                // Each send entry is unread, stamped with the current time and sender, and its
                // receiver is found by resolving the node id against the job chart with
                // SendTreeUsers.UserOfNode.
                for (int i = 0; i < selectedUserToSent.Count; i++)
                {
                    var tbazooeeSend = new TBazooeeSend()
                    {
                        TBazoeeID = getTBazoeeID,
                        ReadType = false,
                        Description = gettxtdescription,
                        SentTBazoeeDate = DateTime.Now,
                        userId_sender = _usermanager.GetUserId(HttpContext.User),
                        userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), selectedUserToSent[i].id)

                    };
                    _context.TBazooeeSendUW.Create(tbazooeeSend);
                }

                // SingleOrDefault throws if more than one row has this id, and then the whole
                // action reports error.
                var sentTBazooees = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == getTBazoeeID);
                var sentTBazooee = sentTBazooees.SingleOrDefault();
                if (sentTBazooees.Count() > 0)
                {
                    // DraftType 2 marks the record as sent. The entity is attached, marked
                    // Modified and saved through _db at once.
                    sentTBazooee.DraftType = 2;
                    _db.Tbl_TBazooee.Attach(sentTBazooee);
                    _db.Entry(sentTBazooee).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    _db.SaveChanges();
                }
                var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) &&
                                u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                // Callers in jobs 8, 10 and 11 take the same step, setting SendModiriat to 1, each
                // with its own query and SaveChanges.
                if (userJobId == 8)
                {
                    var modiriatTBazooees = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == getTBazoeeID);
                    var modiriatTBazooee = modiriatTBazooees.FirstOrDefault();
                    if (modiriatTBazooees.Count() > 0)
                    {
                        modiriatTBazooee.SendModiriat = 1;
                        _db.Tbl_TBazooee.Attach(modiriatTBazooee);
                        _db.Entry(modiriatTBazooee).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                if (userJobId == 10)
                {
                    var modiriatTBazooees = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == getTBazoeeID);
                    var modiriatTBazooee = modiriatTBazooees.FirstOrDefault();
                    if (modiriatTBazooees.Count() > 0)
                    {
                        modiriatTBazooee.SendModiriat = 1;
                        _db.Tbl_TBazooee.Attach(modiriatTBazooee);
                        _db.Entry(modiriatTBazooee).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                if (userJobId == 11)
                {
                    var modiriatTBazooees = _db.Tbl_TBazooee.Where(l => l.TBazoeeID == getTBazoeeID);
                    var modiriatTBazooee = modiriatTBazooees.FirstOrDefault();
                    if (modiriatTBazooees.Count() > 0)
                    {
                        modiriatTBazooee.SendModiriat = 1;
                        _db.Tbl_TBazooee.Attach(modiriatTBazooee);
                        _db.Entry(modiriatTBazooee).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }

                // Runs last, after the status updates, with the record id and the caller's user
                // id.
                _Ileeters.ExitTBazoeeFromDraft(getTBazoeeID, _usermanager.GetUserId(HttpContext.User));
                return Json(new
                {
                    status = "ok"
                });
            }
            catch (Exception)
            {
                // Any exception in the steps above gives status error. Changes already saved
                // before the failure are not rolled back here.
                return Json(new
                {
                    status = "error"
                });
            }
        }
    }
}
