/*
 * Admin-area MVC controller that builds AbyariStatus records from Tbl_Abyari rows, forwards them
 * to other users and renders a report. The cached year and the report license are set up in the
 * constructor for each request. Index lists the statuses the current user may see. The GET
 * AddAbyariSabtStatus, Mohasebeh and MohasbehStatusAbyari actions total a peymankar's Tbl_Abyari
 * rows per operation for a month and year, the last one also within a Shamsi date range.
 * SaveMohasebat turns a posted JSON matrix into one AbyariStatus per row. The two AbyariStatusSend
 * actions show a job tree and create send records for the chosen nodes, and
 * Delete/DeleteAbyariStatus confirm and remove a status.
 */
using AutoMapper;
using AutomationWeb.CommenLayer.PublicClass;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariStatusController : Controller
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
        private readonly Controllers.Component.IUserInfoWithJobReposeitory _infoUser;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Read once per controller instance from the memory cache key "year"; it stays "" when the
        /// key is absent, which turns off the year filter in Index and stores an empty YearZeraee
        /// in SaveMohasebat.
        /// </summary>
        private string _year;
        public AbyariStatusController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IConfiguration configuration, Controllers.Component.IUserInfoWithJobReposeitory infoUser, IMemoryCache mc)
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
            // On a cache miss TryGetValue leaves _year null, so it is reset to "" to keep string
            // comparisons and assignments well defined.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            // The license file is loaded only when it exists under wwwroot\Reports\license; this
            // runs on every construction, so on every request handled here.
            var path = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            if (System.IO.File.Exists(path))
                StiLicense.LoadFromFile(path);
        }
        public IActionResult Index(ApplicationUsers modelUserID, string msg = null, string msgError = null)
        {
            if (msg != null)
                ViewBag.Message = msg;
            if (msgError != null)
                ViewBag.MessageError = msgError;
            // Vw_AbyariStatusView takes the Identity user id and returns the statuses that user
            // may see; the year filter is then applied in memory.
            var model = _Ileeters.Vw_AbyariStatusView(_usermanager.GetUserId(HttpContext.User));
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
                model = model.Where(r => r.YearZeraee == _year).ToList();
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single() throws unless the user has exactly one job with StstusEntesabJob true; the
            // same lookup appears in SaveMohasebat, the POST AddAbyariSabtStatus and the GET
            // AbyariStatusSend.
            ViewBag.userJobId =
                _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            // Newest first, ordered by IDStatusAbyari descending.
            return View(model.OrderByDescending(l => l.IDStatusAbyari));
        }

        [HttpGet]
        public IActionResult AddPeymankar()
        {
            var model = _context.peymankaruserGheymatUW.Get();
            return View(model);
        }

        [HttpGet]
        public IActionResult SearchInPeymankar(string term)
        {
            try
            {
                // GetuserId turns the Identity id into the internal user id that the peymankar
                // search is scoped by.
                var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserID;
                // Each match is projected to name, id, IDMonyGharadad and OpertionChartID for the
                // client; any exception in the lookup becomes a 400 response.
                var detailes = _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserID).Select(p => new { name = p.FullNamePeymankar, id = p.IDPeymankar, IDMonyGharadad = p.IDMonyGharadad, OpertionChartID = p.OpertionChartID });
                return Ok(detailes);
            }
            catch
            {
                return BadRequest();
            }
        }

        [HttpGet]
        public IActionResult SearchInMarkazHazineh(string term)
        {
            try
            {
                // Projects cost-centre matches to name, id and office; any exception becomes a
                // 400.
                var detailes = _Ileeters.GetForSerchMarkazHazinehViewModel(term).Select(p => new { name = p.fullobject, id = p.IDCodeHazine, office = p.OfficeName });
                return Ok(detailes);
            }
            catch
            {
                return BadRequest();
            }
        }

        [HttpGet]
        public IActionResult AddMarkazhazineh()
        {
            var model = _context.HazineFarayandUW.Get();
            return View(model);
        }

        [HttpGet]
        public IActionResult AddAbyariSabtStatus(string getYear, string getMonth, int idgetidOpration, int getidPeymankar, double pasAnjamShodehAbKhakPlant, double pasjarimehAbKhakPlant, double pasTaeedShodehAbKhakPlant, double sumTakmili_AnjamShodeKhakPlant, string msg = null, string msgError = null)
        {
            ViewBag.year = _year;
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            // The peymankar's priced operations; only Tbl_Abyari rows whose IDOpration appears in
            // this list are totalled.
            var peymankerOprList = _db.Tbl_GheymatGharadadHajmOperation.Where(r => r.IDPeymankar == getidPeymankar).ToList();
            // ToList() runs the month/peymankar/year query first, so the Any check against
            // peymankerOprList runs in memory, not in SQL.
            var ListModel = _db.Tbl_Abyari.Where(p => p.Month == getMonth && p.IDPeymankar == getidPeymankar && p.Year == getYear).ToList().Where(w => peymankerOprList.Any(q => q.OpertionChartID == w.IDOpration)).ToList();
            // Distinct on anonymous objects compares by value, giving one entry per IDOpration.
            var oprs = ListModel.Select(r => new { Id = r.IDOpration }).Distinct().ToList();
            // Loads every Tbl_Opertion row and keeps those whose OpertionChartID is among the
            // distinct operations.
            var operations = _db.Tbl_Opertion.ToList().Where(r => oprs.Any(q => q.Id == r.OpertionChartID)).ToList();
            List<object> Result = new List<object>();
            foreach (var o in oprs)
            {
                double sum_EmrozAbyari = 0.0;
                double sum_JarimehAbyari = 0.0;
                double sum_Abyaritakmily = 0.0;
                var listabyari = ListModel.Where(r => r.IDOpration == o.Id);
                foreach (var item in listabyari)
                {
                    sum_EmrozAbyari += Convert.ToDouble(item.EmrozAbyari);
                    sum_JarimehAbyari += Convert.ToDouble(item.JarimehAbyari);
                    sum_Abyaritakmily += Convert.ToDouble(item.Abyaritakmily);
                }
                Result.Add(new { OpId = o.Id, OpName = operations.Where(q => q.OpertionChartID == o.Id).FirstOrDefault().OpertionChartName, sum_EmrozAbyari, sum_JarimehAbyari, sum_Abyaritakmily });
                // These ViewBag values are rewritten on every pass, so the view sees the figures
                // from the last operation only; if no rows match, none of them, ViewBag.Result
                // included, is set.
                ViewBag.pasAnjamShodehAbKhakPlant = pasAnjamShodehAbKhakPlant;
                ViewBag.pasjarimehAbKhakPlant = pasjarimehAbKhakPlant;
                // For example, pasAnjamShodehAbKhakPlant 10 and a last-operation sum_Abyaritakmily
                // of 2.5 give 12.5.
                ViewBag.sumTakmili_AnjamShodeKhakPlant = pasAnjamShodehAbKhakPlant + sum_Abyaritakmily;
                // Uses the incoming sumTakmili_AnjamShodeKhakPlant, not the value computed above;
                // for example, 20 - 3 = 17.
                ViewBag.pasTaeedShodehAbKhakPlant = sumTakmili_AnjamShodeKhakPlant - pasjarimehAbKhakPlant;
                ViewBag.Result = Result;
            }
            return View();
        }

        /// <summary>
        /// Runs the same filtering and per-operation totals as the GET AddAbyariSabtStatus, but the
        /// view receives only the four ViewBag figures, again taken from the last operation.
        /// </summary>
        [HttpGet]
        public IActionResult Mohasebeh(string getYear, string getMonth, int idgetidOpration, int getidPeymankar, double pasAnjamShodehAbKhakPlant, double pasjarimehAbKhakPlant, double pasTaeedShodehAbKhakPlant, double sumTakmili_AnjamShodeKhakPlant)
        {
            var peymankerOprList = _db.Tbl_GheymatGharadadHajmOperation.Where(r => r.IDPeymankar == getidPeymankar).ToList();
            var ListModel = _db.Tbl_Abyari.Where(p => p.Month == getMonth && p.IDPeymankar == getidPeymankar && p.Year == getYear).ToList().Where(w => peymankerOprList.Any(q => q.OpertionChartID == w.IDOpration)).ToList();
            var oprs = ListModel.Select(r => new { Id = r.IDOpration }).Distinct().ToList();
            var operations = _db.Tbl_Opertion.ToList().Where(r => oprs.Any(q => q.Id == r.OpertionChartID)).ToList();
            List<object> Result = new List<object>();
            foreach (var o in oprs)
            {
                double sum_EmrozAbyari = 0.0;
                double sum_JarimehAbyari = 0.0;
                double sum_Abyaritakmily = 0.0;
                var listabyari = ListModel.Where(r => r.IDOpration == o.Id);
                foreach (var item in listabyari)
                {
                    sum_EmrozAbyari += Convert.ToDouble(item.EmrozAbyari);
                    sum_JarimehAbyari += Convert.ToDouble(item.JarimehAbyari);
                    sum_Abyaritakmily += Convert.ToDouble(item.Abyaritakmily);
                }

                ViewBag.pasAnjamShodehAbKhakPlant = pasAnjamShodehAbKhakPlant;
                ViewBag.pasjarimehAbKhakPlant = pasjarimehAbKhakPlant;
                ViewBag.sumTakmili_AnjamShodeKhakPlant = (pasAnjamShodehAbKhakPlant + sum_Abyaritakmily);
                ViewBag.pasTaeedShodehAbKhakPlant = sumTakmili_AnjamShodeKhakPlant - pasjarimehAbKhakPlant;
            }
            return View();
        }

        [HttpPost]
        public IActionResult MohasbehStatusAbyari(string getMonth, string getYear, string getDateAz, string getDateTa, int getOpertionChartID, int getIDPeymankar, double pasAnjamShodehAbKhakPlant, double pasjarimehAbKhakPlant, double pasTaeedShodehAbKhakPlant, double sumTakmili_AnjamShodeKhakPlant, string ToHaroof, int IDCodeHazine)
        {
            // Declared outside the loop, so it ends up holding the AbyariID of the very last row
            // processed across all operations, or 0 when nothing matched.
            int idAbyari = 0;
            var peymankerOprList = _db.Tbl_GheymatGharadadHajmOperation.Where(r => r.IDPeymankar == getIDPeymankar).ToList();
            // ConvertShamsiToMiladi turns the Shamsi bounds into DateTime values; the end bound is
            // the next midnight, so a row stamped at 15:30 on the getDateTa day still counts,
            // while anything from the following midnight is excluded.
            var ListModel = _db.Tbl_Abyari.Where(p => p.Month == getMonth && p.CreateDateAmaliyat >= ConvertDateTime.ConvertShamsiToMiladi(getDateAz) && p.CreateDateAmaliyat < ConvertDateTime.ConvertShamsiToMiladi(getDateTa).AddDays(1) && p.IDPeymankar == getIDPeymankar && p.Year == getYear).ToList().Where(w => peymankerOprList.Any(q => q.OpertionChartID == w.IDOpration)).ToList();
            var oprs = ListModel.Select(r => new { Id = r.IDOpration }).Distinct().ToList();
            var operations = _db.Tbl_Opertion.ToList().Where(r => oprs.Any(q => q.Id == r.OpertionChartID)).ToList();
            List<object> Result = new List<object>();
            foreach (var o in oprs)
            {
                double sum_FazayeAmaliyAb = 0.0;
                double sum_JarimehAbyari = 0.0;
                double sum_Abyaritakmily = 0.0;
                string ConvertToHororf = "";
                var listabyari = ListModel.Where(r => r.IDOpration == o.Id).ToList();
                foreach (var item in listabyari)
                {
                    // The performed amount adds four fields per row; for example, 10 + 2 + 1 + 0.5
                    // = 13.5.
                    sum_FazayeAmaliyAb += Convert.ToDouble(item.EmrozAbyari) + Convert.ToDouble(item.EmrozCod) + Convert.ToDouble(item.VajinAlafHarz) + Convert.ToDouble(item.TarmimSarfaroo);
                    // The penalty adds the two penalty fields, for example 1 + 0.25 = 1.25.
                    sum_JarimehAbyari += Convert.ToDouble(item.JarimehAbyari) + Convert.ToDouble(item.JarimehCood);
                    sum_Abyaritakmily += Convert.ToDouble(item.Abyaritakmily) + Convert.ToDouble(item.KodTakmili);
                    idAbyari = item.AbyariID;
                }
                // The value sent as sum_Abyaritakmily is the performed total minus the penalty,
                // rounded to 3 places (13.5 - 1.25 = 12.25 in the example above); the same number,
                // as a string, goes to AddToHarf.GetStr for ConvertToHororf.
                Result.Add(new { OpId = o.Id, OpName = operations.Where(r => r.OpertionChartID == o.Id).FirstOrDefault().OpertionChartName, sum_FazayeAmaliyAb = Math.Round(sum_FazayeAmaliyAb, 3), sum_JarimehAbyari = Math.Round(sum_JarimehAbyari, 3), sum_Abyaritakmily = Math.Round(sum_FazayeAmaliyAb - sum_JarimehAbyari, 3), ConvertToHororf = AddToHarf.GetStr(Math.Round(sum_FazayeAmaliyAb - sum_JarimehAbyari, 3).ToString() ?? "") });
                pasAnjamShodehAbKhakPlant = Math.Round(sum_FazayeAmaliyAb, 3);
                pasjarimehAbKhakPlant = Math.Round(sum_JarimehAbyari, 3);
                sumTakmili_AnjamShodeKhakPlant = Math.Round(sum_JarimehAbyari + sum_Abyaritakmily, 3);
                ViewBag.AbyariId = idAbyari;
                pasTaeedShodehAbKhakPlant = Math.Round(pasAnjamShodehAbKhakPlant - sum_JarimehAbyari, 3);
            }

            ViewBag.Result = Result;
            // The client gets status "success" and Data with one object per operation; the ViewBag
            // values set above are not part of this JSON result.
            return Json(new { status = "success", Data = Result });
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SaveMohasebat(string getMonth, string getYear, string getDateAz, string getDateTa, int getOpertionChartID, int AbyariId, int getIDCodeHazine, int getIDPeymankar, string getDesc, string getNumber, string matrix)
        {
            try
            {
                //****getJobIDCurrent****
                var getJobIDCurrent = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                // matrix must be a JSON array whose elements match Rec's properties; each element
                // yields one stored AbyariStatus.
                var array = JsonConvert.DeserializeObject<Rec[]>(matrix);
                var peymankerOprList = _db.Tbl_GheymatGharadadHajmOperation.Where(r => r.IDPeymankar == getIDPeymankar).ToList();
                // Uses the same month, year, date-range and operation filters as
                // MohasbehStatusAbyari, so the AbyariID looked up below comes from the same rows
                // that were totalled.
                var listAbyari = _db.Tbl_Abyari.Where(p => p.Month == getMonth && p.Year == getYear && p.CreateDateAmaliyat >= ConvertDateTime.ConvertShamsiToMiladi(getDateAz) && p.CreateDateAmaliyat < ConvertDateTime.ConvertShamsiToMiladi(getDateTa).AddDays(1) && p.IDPeymankar == getIDPeymankar && p.Year == getYear).ToList().Where(w => peymankerOprList.Any(q => q.OpertionChartID == w.IDOpration)).ToList();
                var listStatus = _db.Tbl_AbyariStatus.Where(p => p.Month == getMonth && p.Year == getYear && p.DateCreate >= ConvertDateTime.ConvertShamsiToMiladi(getDateAz) && p.DateCreate <= ConvertDateTime.ConvertShamsiToMiladi(getDateTa) && p.NumberDoc == getNumber && p.IDPeymankar == getIDPeymankar).ToList();

                //****Save****
                foreach (var rec in array)
                {
                    // Each record is stored with DraftType 1, the current job and the cached year.
                    // AbyariID is taken from the first matching row for the record's operationId;
                    // if that operation has no row in the range, the lookup throws and the catch
                    // redirects.
                    _context.AbyariStatusUW.Create(new AbyariStatus
                    {
                        AnjamShode = rec.done,
                        DateAz = getDateAz,
                        DateTa = getDateTa,
                        IDPeymankar = getIDPeymankar,
                        Jarimeh = rec.penalty,
                        ConvertToHororf = rec.horof,
                        UserID = userId,
                        Month = getMonth,
                        Year = getYear,
                        TaeedShodeh = rec.complete,
                        DraftType = 1,
                        DateCreate = DateTime.Now,
                        JobID = getJobIDCurrent,
                        Description = getDesc,
                        NumberStatus = getNumber,
                        IDCodeHazine = getIDCodeHazine,
                        YearZeraee = _year,
                        AbyariID = listAbyari.Where(r => r.IDOpration == rec.operationId).FirstOrDefault().AbyariID
                    });
                    // Saving inside the loop stores each record on its own, so records saved
                    // before a failure remain stored.
                    _context.save();
                }
                return Json(new { status = "ok" });
            }
            catch (Exception)
            {
                // On any exception the user is sent to the GET AddAbyariSabtStatus with an error
                // message in msgError.
                return RedirectToAction("AddAbyariSabtStatus", "AbyariStatus", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }

        /// <summary>
        /// Shape of one element of the matrix posted to SaveMohasebat; done, penalty, complete and
        /// horof map to AnjamShode, Jarimeh, TaeedShodeh and ConvertToHororf, while operatioName is
        /// not stored.
        /// </summary>
        [Serializable]
        public class Rec
        {
            public int operationId { get; set; }

            public string operatioName { get; set; }

            public double done { get; set; }

            public double penalty { get; set; }

            public double complete { get; set; }

            public string horof { get; set; }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddAbyariSabtStatus(AbyariStatus model, string UserID, int IDPeymankar, int getIDMonyGharadad, int IDMonyGharadad, int OpertionChartID, int getOpertionChartID, int getIDPeymankar, string SetpasAnjamShodehAbKhakPlant, string SetpasjarimehAbKhakPlant, string SetpasTaeedShodehAbKhakPlant, int AbyariId, string NumberStatus)
        {
            IActionResult result;
            try
            {
                {
                    // The checks run in order: a missing NumberStatus answers with a "nullStatus"
                    // JSON status, then an IDPeymankar of 0 redirects with an error message, and
                    // only then is a record created.
                    if (NumberStatus == null)
                    {
                        result = Json(new { status = "nullStatus" });
                    }
                    else if (IDPeymankar == 0)
                    {
                        result = RedirectToAction("AddAbyariSabtStatus", "AbyariStatus", new { msgError = "ثبت نشد... کاربر گرامی پیمانکار را انتخاب کنید" });
                    }
                    else
                    {
                        var getJobIDCurrent = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
                        var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                        ViewBag.getUserID = userId;
                        // The posted model is mapped to a new AbyariStatus, and the job, AbyariID,
                        // internal user id, DraftType 1 and creation time are assigned after
                        // Create but before save.
                        var itemAbyariStatus = _mapper.Map<AbyariStatus>(model);
                        _context.AbyariStatusUW.Create(itemAbyariStatus);
                        itemAbyariStatus.JobID = getJobIDCurrent;
                        itemAbyariStatus.AbyariID = AbyariId;
                        itemAbyariStatus.UserID = userId;
                        itemAbyariStatus.DraftType = 1;
                        itemAbyariStatus.DateCreate = DateTime.Now;
                        _context.save();
                        result = Redirect("AddAbyariSabtStatus");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        [HttpGet]
        public IActionResult AbyariStatusSend(int idstatusabyari, string mainUserId)
        {
            // An id of 0 means no status was chosen, so the request goes to Home/Error.
            if (idstatusabyari == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // TreeViewCreator fills ViewBag.JobJson and ViewBag.ReservedJobList for the refer
            // partial.
            TreeViewCreator();
            ViewBag.userJobId =
                _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            ViewBag.AbyariStatusID = idstatusabyari;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_AbyariStatusRefer");
        }

        /// <summary>
        /// Builds the job tree shown when sending a status: a fixed root with id "1" and parent
        /// "#", then one node per entry from JobsChartWithUserInfo, labelled with the job name and
        /// the person's name, with JobsChartLevel as its parent id.
        /// </summary>
        public void TreeViewCreator()
        {
            var TreeJobList = new List<TreeViewModel>();
            TreeJobList.Add(new TreeViewModel() { id = "1", text = "مدیرعامل", parent = "#" });
            var list = _Ileeters.JobsChartWithUserInfo();
            foreach (var j in list)
            {
                var jobsChartID = j.JobsChartID;
                // Node ids must be unique, so a taken id is raised by 200 until it is free; for
                // example, a second entry for job 5 becomes 205, and a third becomes 405. Shifted
                // nodes keep their original parent.
                while (TreeJobList.Count(r => r.id == jobsChartID.ToString()) > 0)
                    jobsChartID = jobsChartID + (TreeJobList.Count(r => r.id == jobsChartID.ToString()) > 0 ? 200 : 0);
                TreeJobList.Add(new TreeViewModel()
                {
                    id = jobsChartID.ToString(),
                    parent = j.JobsChartLevel.ToString(),
                    text = j.JobsChartName + "(" + j.FirstName + " " + j.Family + ")",
                });
            }
            // Ids of the jobs that have an active assignment, serialized for the view.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(TreeJobList);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AbyariStatusSend(int getIDStatusAbyaei, string getDesc, string getSelectedUserToSent, byte AbyariType, int mainUserId)
        {
            try
            {
                if (getIDStatusAbyaei == 0)
                {
                    return Json(new { status = "noletterselected" });
                }

                // The posted text is a JSON list of tree nodes; if it is unreadable, the exception
                // is caught and "error" is returned.
                var selectedUsers = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);
                if (selectedUsers.Count == 0)
                {
                    return Json(new { status = "nouserselected" });
                }
                else
                {
                    for (int i = 0; i < selectedUsers.Count; i++)
                    {
                        // One send record per selected node, unread, with the current user as both
                        // sender and UserId.
                        AbyariStatusSend abyariStatusSend = new AbyariStatusSend
                        {
                            AbyariStatusID = getIDStatusAbyaei,
                            ReadType = false,
                            SentAbyariDate = DateTime.Now,
                            userId_sender = _usermanager.GetUserId(HttpContext.User),
                            UserId = _usermanager.GetUserId(HttpContext.User),
                            Description = getDesc,
                            userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), selectedUsers[i].id)
                        };
                        _context.AbyariStatusSendUW.Create(abyariStatusSend);
                    }

                    // Called once, after all send records are created, with the status id and the
                    // sender's Identity id.
                    _Ileeters.ExitAbyariStatusFromDraft(getIDStatusAbyaei, _usermanager.GetUserId(HttpContext.User));
                    return Json(new { status = "ok" });
                }
            }
            catch
            {
                return Json(new { status = "error" });
            }
        }

        [HttpGet]
        public IActionResult Delete(int IDStatusAbyari)
        {
            // Both a zero id and an id that is not found lead to Home/ErrorView; otherwise the
            // confirmation partial gets the record.
            if (IDStatusAbyari == 0)
                return RedirectToAction("ErrorView", "Home");
            var StatusAbyari = _context.AbyariStatusUW.GetById(IDStatusAbyari);
            if (StatusAbyari == null)
                return RedirectToAction("ErrorView", "Home");
            ViewBag.IDStatusAbyari = IDStatusAbyari;
            return PartialView("_deleteAbyariStatus", StatusAbyari);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteAbyariStatus(int IDStatusAbyari)
        {
            try
            {
                if (IDStatusAbyari == 0)
                    return RedirectToAction("ErrorView", "Home");
                // The delete goes ahead only if the id is among the statuses Vw_AbyariStatusView
                // returns for the current user; otherwise, or on any exception, the user goes to
                // Home/ErrorView.
                if (!_Ileeters.Vw_AbyariStatusView(_usermanager.GetUserId(HttpContext.User)).Any(r => r.IDStatusAbyari == IDStatusAbyari))
                    return RedirectToAction("ErrorView", "Home");
                _context.AbyariStatusUW.DeleteById(IDStatusAbyari);
                _context.save();
                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }
        }
        /// <summary>
        /// Renders the report as HTML. The query values become report variables, along with today's
        /// date in Shamsi yyyy/MM/dd form and the current user's info from GetuserIdInfo.
        /// </summary>
        public IActionResult ReadAbyariStatusKodDahi(string fullnamepeymankar="", string NumberStatus = "", string DateAz = "", string DateTa = "", string Month = "", string Year = "")
        {
            StiReport report = new StiReport();
            var getuserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            report["YearReport"] = Year;
            report["MonthReport"] = Month;
            report["NumberStatus"] = NumberStatus;
            report["DateAz"] = DateAz;
            report["DateTa"] = DateTa;
            report["fullnamepeymankar"] = fullnamepeymankar;
            report["DateReport"] = ConvertDateTime.ConvertMiladiToShamsi(System.DateTime.Now, "yyyy/MM/dd");

            report["TaheeReport"] = _Ileeters.GetuserIdInfo(getuserID);
            // Font files are registered before the report template is loaded from wwwroot/Reports.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportAbyariKodDahiStatus.mrt"));
            var connectionString = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            (report.Dictionary.Databases["ReportStatus"] as StiSqlDatabase).ConnectionString = connectionString;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
    }
}
