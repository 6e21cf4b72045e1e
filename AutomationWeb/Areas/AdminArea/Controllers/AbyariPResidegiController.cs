/*
 * Shows the signed-in user's records from the letter repository's Vw_AbyariSabtPResidegiView in
 * the admin area, ten per page. The constructor stores the injected repositories, unit of work,
 * mapper, configuration and logger, and loads a Stimulsoft license file if one exists. Index puts
 * the optional messages, the job-chart ids and the user's active job id into ViewBag. It then
 * builds a page dropdown from the total count and returns the requested page, newest
 * IDPResidegiAbyari first.
 */
#region Using
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Repository;
using AutoMapper;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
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
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Mvc;
using StiNetCoreHelper = Stimulsoft.Report.Mvc.StiNetCoreHelper;
#endregion
namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariPResidegiController : Controller
    {
        #region BindPropertiyControlller
        #region Propertiy
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly ApplicationDbContex _db;
        private readonly IMazraeeRepository _imazraee;
        private readonly IUserJobRepository _jobsid;//متود سمت 
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _Ileeters;
        private readonly IPeymankarRepository _IPeymankar;
        private readonly IWebHostEnvironment _hosting;
        private readonly IUserInfoWithJobReposeitory _infoUser; //Show UserInfo...
        private readonly IConfiguration _configuration;
        private readonly Microsoft.Extensions.Logging.ILogger _log;//برای ثبت خطا 
        #endregion
        #region Ctor
        public AbyariPResidegiController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager,
            IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context
            , ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser,
            IConfiguration configuration, Microsoft.Extensions.Logging.ILogger<AbyariSabtController> log)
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
            // The license is read from wwwroot\Reports\license\license.key under the content root,
            // built with a backslash inside the literal.
            string pathLicnse = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            // When the file is absent, no license is loaded and construction still succeeds.
            if (System.IO.File.Exists(pathLicnse))
            {
                StiLicense.LoadFromFile(pathLicnse);
            }
        }
        #endregion
        #endregion

        #region AdminSide
        #region ACtion Index With Paging
        public IActionResult Index(int page = 1, string msg = null, string msgError = null)
        {
            // Both messages are optional query values; ViewBag gets them only when they are
            // supplied.
            if (msg != null)
            {
                ViewBag.Message = msg;
            }
            if (msgError != null)
            {
                ViewBag.MessageError = msgError;
            }

            // Rows are filtered by the current user's id, so each user sees only the list returned
            // for them.
            var abyariPResidegiList = _Ileeters.Vw_AbyariSabtPResidegiView(_usermanager.GetUserId(this.HttpContext.User));

            // Every job-chart id is sent to the view as a JSON array string, for example [1,2,5].
            ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
            // Single() throws unless exactly one active job assignment (StstusEntesabJob true)
            // exists for the user, so a user with none or several active jobs cannot open this
            // page.
            ViewBag.userJobId = _context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(this.HttpContext.User) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).Single();
            //Create Page For View
            var pageList = new List<SelectListItem>();
            // Page count is count/10 rounded up: 23 rows give 2 + 1 = 3 pages, 20 rows give 2, and
            // 0 rows give no page items.
            for (int i = 1; i <= ((abyariPResidegiList.Count() / 10) + (abyariPResidegiList.Count() % 10 == 0 ? 0 : 1)); i++)
            {
                // The item whose number equals the requested page is marked selected.
                pageList.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            //Create Page For Controller
            abyariPResidegiList = abyariPResidegiList.OrderByDescending(l => l.IDPResidegiAbyari).Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pageList;
            // StartIndex is the row number of the first shown row, so page 3 gives 21.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            // The ten rows are already ordered, and this sort keeps the newest-first order for the
            // view.
            return View(abyariPResidegiList.OrderByDescending(l => l.IDPResidegiAbyari));
        }
        #endregion
        #endregion
    }
}
