/*
 * Serves the admin-area pages for daily Menhol records: a paged list of the current user's
 * records, entry of a new record, deletion, forwarding to chosen users and printing as a
 * Stimulsoft report. The year kept in the memory cache is read once per controller instance; it
 * filters the list and is stamped on every new record. Entry works in three steps: FillComboMenhol
 * fills the dropdown with a -1 prompt, the getMenhol Ajax call derives values from
 * Tbl_MenholManage, and the POST MenholSabt stores them with DraftType 1. Sending also has two
 * steps: MenholSend shows a job tree built by TreeViewCreator, and SendMenhol writes one send row
 * per chosen node and moves the record to DraftType 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Web;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.DataModelLayer.Repository;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;


namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class MenholDayViewController : Controller
    {
        #region ctor
        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work used for most repository reads and writes, while _db is the EF context used
        /// for direct Tbl_ queries and in-place updates.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly ApplicationDbContex _db;
        private readonly IMazraeeRepository _imazraee;
        private readonly IUserJobRepository _jobsid;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _Ileeters;
        private readonly IPeymankarRepository _IPeymankar;
        private readonly Microsoft.AspNetCore.Hosting.IWebHostEnvironment _hosting;
        private readonly IUserInfoWithJobReposeitory _infoUser;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Working year read from the cache entry "year" in the constructor; an empty string means
        /// no year is selected.
        /// </summary>
        string _year;
        public MenholDayViewController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar,
            IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee,
             Microsoft.AspNetCore.Hosting.IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser, IMemoryCache mc,
                         IConfiguration configuration)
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
            //اگر سال انتخاب شده در کش وجود داشت سال انتخاب شده را نمایش 
            //در غیر این صورت نشان می دهد
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }

            //api license Stimulsoft
            var pathLic = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");
            // The license file is optional; when it is absent, the report still loads and only the
            // license step is skipped.
            if (System.IO.File.Exists(pathLic))
            {
                Stimulsoft.Base.StiLicense.LoadFromFile(pathLic);
            }
        }
        #endregion

        public IActionResult Index(int page = 1)
        {
            // Starts from every record visible to the current user, then narrows it by year, sorts
            // and cuts out one page of 10.
            var menholList = _Ileeters.Vw_MenholViewModel(_usermanager.GetUserId(HttpContext.User));
            //اگر سال ارسال شده وجود ندشت , تمام سال ها نمایش داده می شود
            ViewBag.year = _year;
            if (!String.IsNullOrEmpty(_year))
            {
                menholList = menholList.Where(r => r.YearZeraee == _year).ToList();
            }
            //لیست جاب ها مدیر عامل به مرادیف شماره چارت
            //نوشته می شود
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            //جاب کاربر ارسال کننده
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(
                s => s.jobsChartID).Single();
            // Page count is the ceiling of count/10. With 23 records, 23/10 is 2 and the remainder
            // 3 adds one page, giving 3 pages; with 20 records, it stays at 2.
            var pageCountAll = menholList.Count() / 10;
            if (menholList.Count() % 10 == 0)
                pageCountAll = pageCountAll + 0;
            else
                pageCountAll = pageCountAll + 1;

            // With no records, pageCountAll is 0 and Range yields nothing, so the page dropdown is
            // empty.
            var pageCount = Enumerable.Range(1, pageCountAll);
            var pagelist = new List<SelectListItem>();
            foreach (int p in pageCount)
            {
                pagelist.Add(new SelectListItem() { Text = string.Format("صفحه {0}", p), Value = p.ToString(), Selected = (p == page) });
            }

            // The newest records come first (highest IDMenholDayView). For page 2 this skips 10
            // and takes the next 10, and StartIndex becomes 11 so row numbers continue across
            // pages.
            menholList = menholList.OrderByDescending(l => l.IDMenholDayView).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pagelist;
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            // Fills the Menhol dropdown used by the list view, the same helper MenholSabt uses.
            FillComboMenhol();
            return View(menholList.OrderByDescending(l=>l.IDMenholDayView));
        }

        #region Action مشاهده ثبت فرم منهول روزانه
        [HttpGet]
        public IActionResult MenholSabt(int UserID, int IDMenholManage, string Family, string Name, string msg = null, string msgError = null)
        {
            FillComboMenhol();
            //لیست سال ها
            ViewBag.year = _year;

            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            ViewBag.FullName = Name + " " + Family;
            ViewBag.UserID = UserID;
            ViewBag.IDMenholManage = IDMenholManage;
            return View();
        }
        #endregion

        #region Action ثبت فرم منهول روزانه
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult MenholSabt(MenholDayView model, string UserID,
            int sumIDMenholManage,
            int getid,
            string Year,
            string Month, string CreateDate,
            int sumAb_Manhol, int sumOmgh_Ab, int sumLatral)
        {
            try
            {
                // -1 is the id of the prompt entry that FillComboMenhol inserts at the top of the
                // dropdown, so it means no Menhol was chosen.
                if (model.IDMenholManage == -1)
                {
                    return RedirectToAction("MenholSabt", "MenholDayView", new { msgError = "ثبت نشد... منهول راانتخاب کنید" });
                }
                //دریافت شماره جاب کاربر ارسال کننده
                var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(
                    s => s.jobsChartID).Single();
                var getUserID = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserID;
                // The stored values come from the server and from the sum* fields returned by
                // getMenhol, not from what the user typed into the model for these properties.
                model.JobID = userJobId;
                model.IDMenholManage = sumIDMenholManage;
                model.Latral = sumLatral;
                model.Ab_Manhol = sumAb_Manhol;
                model.Omgh_Ab = sumOmgh_Ab;
                // The form sends a Shamsi date string, and it is stored as a Gregorian DateTime.
                model.CreateDate = ConvertDateTime.ConvertShamsiToMiladi(CreateDate);
                model.UserID = getUserID;
                // DraftType 1 marks a record that is saved but not yet sent; SendMenhol later
                // changes it to 2.
                model.DraftType = 1;
                // The record takes the cached working year, so it only appears in Index while that
                // same year is selected or when no year is selected.
                model.YearZeraee = _year;
                var insertModel = _mapper.Map<MenholDayView>(model);
                _context.MenholDayViewUW.Create(insertModel);

                _context.save();
                return RedirectToAction("MenholSabt", "MenholDayView", new { msg = "سند با موفقیت ثبت گردید !" });
            }
            catch (Exception)
            {
                // Any failure, including the Single lookup for the user's job, ends here with a
                // generic database message on the entry form.
                return RedirectToAction("MenholSabt", "MenholDayView", new { msgError = "عدم ارتباط با دیتابیس !" });

            }
        }
        #endregion

        #region Ajax :getMenhol

        [HttpPost]
        public JsonResult getMenhol(int getIDMenholManage, int id, string getYear, string getManth,
            DateTime getCreateDate, int getGheraatManholDay, int GetdbManhol, int getOmgh_Ab, int getLatral)
        {
            var query = _db.Tbl_MenholManage.Where(c => c.IDMenholManage == id)
                .Select(c => new
                {
                    id = c.IDMenholManage,
                    cname = c.Manhol,
                    cname1 = c.BM_Latral,
                    cname2 = c.Zamin,
                    cname3 = c.Manhol_Bala,
                    cname4 = c.Office
                }).ToList();

            int BM_Latral = 0;
            int Zamin = 0;
            int Manhol_Bala = 0;
            // حالتی که منهول بروز آوری شده باشد
            var ManholSelected = _db.Tbl_MenholManage.Where(n => n.IDMenholManage == id).SingleOrDefault();
            if (ManholSelected != null)
            {
                GetdbManhol = ManholSelected.Manhol;
                BM_Latral = ManholSelected.BM_Latral;
                Zamin = ManholSelected.Zamin;
                Manhol_Bala = ManholSelected.Manhol_Bala;
                getIDMenholManage = ManholSelected.IDMenholManage;
            }
            // Worked example: Manhol 100, daily reading 30, Manhol_Bala 20 and BM_Latral 50 give
            // GheraatManhol 70, Ab_manhol -(30-20) = -10 and omgh_Ab 70-50 = 20.
            int GheraatManhol = GetdbManhol - getGheraatManholDay;
            int Ab_manhol = -1 * ((getGheraatManholDay - Manhol_Bala));
            int omgh_Ab = GheraatManhol - BM_Latral;
            var sumManhol = GheraatManhol;
            var sumAb_Manhol = Ab_manhol;
            var sumOmgh_Ab = omgh_Ab;
            var sumIDMenholManage = getIDMenholManage;

            return Json(new { status = "success", query = query, sumIDMenholManage = sumIDMenholManage, sumManhol = sumManhol, sumAb_Manhol = sumAb_Manhol, sumOmgh_Ab = sumOmgh_Ab });
        }

        #endregion

        #region متد پر کردن کامبوهای منهول
        public void FillComboMenhol()
        {
            var getUserId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            ViewBag.getUserID = getUserId;
            //لیست منهول های کاربر

            var patternlistMenhol = _imazraee.MenholManageEntesabInfo(getUserId).ToList();
            // The prompt uses id -1, which is the value the POST MenholSabt rejects as "no Menhol
            // selected".
            var menholPrompt = new MenholManageEntesabViewModel()
            {
                IDMenholManage = -1,
                NameManhol = "کاربر گرامی لطفاً منهول را انتخاب نمایید",
            };
            patternlistMenhol.Insert(0, menholPrompt);
            ViewBag.patternlistMenhol = patternlistMenhol;
        }
        #endregion


        #region Action Delete
        [HttpGet]
        public IActionResult Delete(int IDMenholDayView)
        {
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            var deleteMenhol = _context.MenholDayViewUW.GetById(IDMenholDayView);
            if (deleteMenhol == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.IDMenholDayView = IDMenholDayView;
            return PartialView("_deleteMenhol", deleteMenhol);
        }
        #endregion

        #region حذف منهول از لیست
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteMenhol(int IDMenholDayView)
        {
            try
            {
                if (IDMenholDayView == 0)
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                var deleteMenhol = _context.MenholDayViewUW.GetById(IDMenholDayView);
                // Ownership check: only the user whose id is stored on the record may delete it,
                // and anyone else is sent to the error view.
                if (deleteMenhol == null || deleteMenhol.UserID != _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User)))
                {
                    return RedirectToAction("ErrorView", "Home");
                }
                _context.MenholDayViewUW.DeleteById(IDMenholDayView);
                _context.save();
                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }
        }
        #endregion

        #region ارسال منهول

        [HttpGet]
        public IActionResult MenholSend(int IDMenholDayView, string mainUserId)
        {
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("Error", "Home");
            }

            //لیست جاب ایدی کاربران که جزیی از منهول روزانه هستند
            ViewBag.JobIdList = JsonConvert.SerializeObject
                (_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());

            // Fills ViewBag.JobJson and ViewBag.ReservedJobList for the tree in the _ReferMenhol
            // partial.
            TreeViewCreator();

            //برای اینکه مدیر عامل در بین لیست کاربرانی که نامه برای ارسال پیدا نشود جاب کاربر را در این قسمت ذخیره می کند
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(
                s => s.jobsChartID).Single();
            ViewBag.IDMenholDayView = IDMenholDayView;
            ViewBag.mainUserId = mainUserId;
            return PartialView("_ReferMenhol");
        }
        #endregion

        #region Ajax ارسال منهول
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendMenhol(int getIDMenholDayView, string getSelectedUserToSent, byte KeshtType, int mainUserId, string gettxtdescription)
        {
            try
            {
                //لیست اشخاصی که قرار است نامه به ایشان ارسال گردد
                if (getIDMenholDayView == 0)
                {
                    return Json(new { status = "noletterselected" });
                }

                // getSelectedUserToSent is a JSON array of tree nodes whose id values are the ones
                // produced by TreeViewCreator, including any +200 offsets.
                var SelectedItems = JsonConvert.DeserializeObject<List<TreeViewModel>>(getSelectedUserToSent);

                if (SelectedItems.Count == 0)
                {
                    return Json(new { status = "nouserselected" });
                }

                // One MenholDayViewSend row is created for each selected node, unread, with the
                // same description and sender. Selecting the same user through two nodes produces
                // two rows.
                for (int i = 0; i < SelectedItems.Count; i++)
                {
                    var menhol = new MenholDayViewSend
                    {
                        IDMenholDayView = getIDMenholDayView,
                        ReadType = false,
                        Description = gettxtdescription,
                        SendMenholDayViewDate = DateTime.Now,
                        userId_sender = _usermanager.GetUserId(HttpContext.User),
                        userId_reciver = SendTreeUsers.UserOfNode(_Ileeters.JobsChartWithUserInfo(), SelectedItems[i].id)
                    };
                    _context.MenholDayViewSendUW.Create(menhol);

                }

                //برای نمایش ارسال شده در پنل
                //=============================MenholDayView DraftType=2============================
                var menholdayview = _db.Tbl_MenholDayView.Where(l => l.IDMenholDayView == getIDMenholDayView);
                // SingleOrDefault throws if more than one row matches; a missing row is skipped by
                // the Count check below.
                var getMenholdayView = menholdayview.SingleOrDefault();
                if (menholdayview.Count() > 0)
                {
                    // DraftType 2 is the sent state shown in the panel, and SendSanadDate records
                    // when it was sent.
                    getMenholdayView.DraftType = 2;
                    getMenholdayView.SendSanadDate = DateTime.Now;
                    _db.Tbl_MenholDayView.Attach(getMenholdayView);
                    _db.Entry(getMenholdayView).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                    _db.SaveChanges();
                }
                //گرفتن آیدی جاب منهول نویس
                var userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) && u.StstusEntesabJob == true).Select(
                    s => s.jobsChartID).Single();
                // For senders whose active job is 8, 10 or 11, the record is also flagged
                // SendModiriat = 1. All three branches do the same update, and other job ids leave
                // the flag as it is.
                if (userJobId == 8)
                {
                    var getMenholDayView = _db.Tbl_MenholDayView.Where(l => l.IDMenholDayView == getIDMenholDayView);
                    var getUpdateMenholDayView = getMenholDayView.FirstOrDefault();
                    if (getMenholDayView.Count() > 0)
                    {
                        getUpdateMenholDayView.SendModiriat = 1;
                        _db.Tbl_MenholDayView.Attach(getUpdateMenholDayView);
                        _db.Entry(getUpdateMenholDayView).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                if (userJobId == 10)
                {
                    var getMenholDayView = _db.Tbl_MenholDayView.Where(l => l.IDMenholDayView == getIDMenholDayView);
                    var getUpdateMenholDayView = getMenholDayView.FirstOrDefault();
                    if (getMenholDayView.Count() > 0)
                    {
                        getUpdateMenholDayView.SendModiriat = 1;
                        _db.Tbl_MenholDayView.Attach(getUpdateMenholDayView);
                        _db.Entry(getUpdateMenholDayView).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                if (userJobId == 11)
                {
                    var getMenholDayView = _db.Tbl_MenholDayView.Where(l => l.IDMenholDayView == getIDMenholDayView);
                    var getUpdateMenholDayView = getMenholDayView.FirstOrDefault();
                    if (getMenholDayView.Count() > 0)
                    {
                        getUpdateMenholDayView.SendModiriat = 1;
                        _db.Tbl_MenholDayView.Attach(getUpdateMenholDayView);
                        _db.Entry(getUpdateMenholDayView).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        _db.SaveChanges();
                    }
                }
                //============================End MenholDayView DraftType=====================================
                return Json(new { status = "ok" });
            }
            catch
            {
                return Json(new { status = "error" });
            }

        }
        #endregion
        #region تابع ایجاد ساختار درختی رابطین پشتیبانی و رابطین شهرستان ها
        /// <summary>
        /// Builds the recipient tree as a flat JSON list of nodes linked by parent ids. A fixed
        /// root with id "1" has parent "#", and each person-with-job becomes a node under the id
        /// given by its JobsChartLevel.
        /// </summary>
        public void TreeViewCreator()
        {
            var treeListModel = new List<TreeViewModel>();

            //gm
            treeListModel.Add(new TreeViewModel
            {
                id = "1",
                text = "مدیرعامل",
                parent = "#"
            });

            var userJobLetter = _Ileeters.JobsChartWithUserInfo();//لیست اشخاص با سمت

            for (int i = 0; i < userJobLetter.Count; i++)
            {
                // Node ids must be unique, so a job id that is already used is raised by 200 until
                // it is free. For example, job 1 clashes with the root and becomes 201, or 401 if
                // 201 is also taken.
                int id = userJobLetter[i].JobsChartID;
                do
                {
                    id += treeListModel.Where(r => r.id == id.ToString()).Count() > 0 ? 200 : 0;
                } while (treeListModel.Where(r => r.id == id.ToString()).Count() > 0);
                treeListModel.Add(new TreeViewModel
                {
                    id = id.ToString(),
                    parent = userJobLetter[i].JobsChartLevel.ToString(),
                    text = userJobLetter[i].JobsChartName + '(' + userJobLetter[i].FirstName + " " + userJobLetter[i].Family + ')',
                });
            }
            // ReservedJobList holds the job ids that currently have an active holder; JobJson
            // holds the tree itself.
            ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.Get(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).ToList());
            ViewBag.JobJson = JsonConvert.SerializeObject(treeListModel);
        }
        #endregion

        #region پرینت گزارش منهول روزانه

        /// <summary>
        /// Prints one record as an HTML Stimulsoft report. Year and Month are passed through only
        /// as report variables, and an id of 0 goes to the error view.
        /// </summary>
        public IActionResult ReadMenhol(int IDMenholDayView, string Year = "", string Month = "")
        {
            if (IDMenholDayView == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            StiReport report = new StiReport();
            var userId = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
            var model = _Ileeters.Vw_ReportMenholViewModel(IDMenholDayView);
            report["year"] = Year;
            report["month"] = Month;
            report["DateReport"] =
                ConvertDateTime.ConvertMiladiToShamsi(DateTime.Now, "yyyy/MM/dd");
            report["TaheeReport"] = _Ileeters.GetuserIdInfo(userId);


            var signatureCreatorImg = new Stimulsoft.Report.Components.StiImage();
            // The creator's signature is read from the upload folder using the file name stored on
            // the report model, so the file must exist there or Image.FromFile throws.
            signatureCreatorImg.Image = System.Drawing.Image.FromFile
                ("wwwroot/Upload/SignatureImage/" + model.SignatureCreator);
            report["signatureCreator"] = signatureCreatorImg.Image;

            // The fonts are registered so the report can render its Persian text with these font
            // files.
            StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
            StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");

            // The template's database named ReportMenholDayViewRozaneh gets its connection string
            // from configuration at runtime, not from the value saved in the .mrt file.
            report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportMenholDayViewRozaneh.mrt"));
            var connection = _configuration.GetConnectionString("Automation_EvdenoConnectionString");
            ((Stimulsoft.Report.Dictionary.StiSqlDatabase)report.Dictionary.Databases["ReportMenholDayViewRozaneh"]).ConnectionString = connection;
            return StiNetCoreReportResponse.ResponseAsHtml(report);
        }
        #endregion
    }
}
