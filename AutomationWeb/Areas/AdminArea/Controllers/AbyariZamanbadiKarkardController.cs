/*
 * Serves an admin-area entry form for AbyariZamanbandi records and the JSON lookups its dropdowns
 * use. The GET action fills ViewBag lists of Operation and Office rows, each with a prompt entry
 * at the top. Three POST endpoints return rows filtered by a level id, so the page can refill a
 * dependent dropdown after a choice. The form POST maps the posted model, stamps its creation
 * time, saves it through the unit of work and redirects back to the empty form. The constructor
 * loads a Stimulsoft license when one is present.
 */
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Stimulsoft.Report;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Stimulsoft.Base;
using Stimulsoft.Report.Mvc;
using Stimulsoft.Report.Dictionary;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class AbyariZamanbadiKarkardController : Controller
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work used for the dropdown queries and the insert, while the JSON endpoints
        /// query _db directly.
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

        public AbyariZamanbadiKarkardController(ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager, IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db, IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser)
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

            // The license is looked for under the content root and loaded only if the file exists;
            // otherwise the constructor continues without loading one.
            var licenseFile = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", "license.key");

            if (System.IO.File.Exists(licenseFile))
            { Stimulsoft.Base.StiLicense.LoadFromFile(licenseFile); }


        }

        public IActionResult AddAbyariZamanbadiKarkard(ApplicationUsers modelUserID)
        {

            FillComboMazraee();
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            FillComboOfficeDasteh();
            FillComboOfficeZirDasteh();




            return View();
        }

        public void FillComboMazraee()
        {


        }

        [HttpPost]
        public IActionResult getOperation(int id)
        {

            // Keeps rows whose OpertionChartLevel equals the posted id; an id with no match gives
            // an empty data array while state is still "success".
            var operations = _db.Tbl_Opertion.Where(c => c.OpertionChartLevel == id);
            // Projecting before ToList means each JSON row carries only the id and the name.
            var list = operations.Select(c => new { c.OpertionChartID, c.OpertionChartName }).ToList();
            return Json(new { state = "success", data = list });


        }

        [HttpPost]
        public IActionResult getOffice(int idd)
        {

            // Same pattern as getOperation, filtered on OfficeChartLevel and keyed by the
            // parameter named idd, which the posted field must match.
            var offices = _db.Tbl_Office.Where(c => c.OfficeChartLevel == idd);
            var list = offices.Select(c => new { c.OfficeChartID, c.OfficeChartName }).ToList();
            return Json(new { state = "success", data = list });


        }

        public void FillComboOperationDasteh()
        {
            
            // Keeps only the row with OpertionChartID 4, so the list holds at most that row plus
            // the prompt entry.
            List<Operation> patternlist = _context.opertionUW.Get(p => p.OpertionChartID == 4).ToList();
            Operation pattern = new Operation()
            {
                OpertionChartID = -1, 
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید" 
            };
            // The prompt goes in at index 0 so it is listed first, ahead of the real rows.
            patternlist.Insert(0, pattern);
            ViewBag.patternlistOperationDasteh = patternlist;
        }
        public void FillComboOperationZirDasteh()
        {

            // Unfiltered, so every operation row follows the prompt entry.
            List<Operation> patternlist = _context.opertionUW.Get().ToList();
            Operation pattern = new Operation()
            {
                OpertionChartID = -1,
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید"
            };
            patternlist.Insert(0, pattern);
            ViewBag.patternlistOperationZirDasteh = patternlist;
        }





        public void FillComboOfficeDasteh()
        { 

            // Keeps ids 4, 5 and 6, so the list is the prompt entry followed by up to three
            // offices.
            List<Office> patternlist = _context.officeUW.Get(p => p.OfficeChartID == 4 || p.OfficeChartID == 5 || p.OfficeChartID == 6).ToList();
            Office pattern = new Office() { OfficeChartID = -1, OfficeChartName = "کاربر گرامی لطفاً اداره مورد نظر را انتخاب نمایید" };
            patternlist.Insert(0, pattern);
            ViewBag.patternlistOfficeDasteh = patternlist;
        }

        public void FillComboOfficeZirDasteh()
        {

            List<Office> patternlist = _context.officeUW.Get().ToList();
            Office pattern = new Office() { OfficeChartID = -1, OfficeChartName = "کاربر گرامی لطفاً اداره مورد نظر را انتخاب نمایید" };
            patternlist.Insert(0, pattern);
            ViewBag.patternlistOfficeZirDasteh = patternlist;
        }

        [HttpPost]
        public IActionResult getMazaree(int idm)
        {

            // Same level filter for the third dropdown, returning IDMazraeeManage and
            // NumberMazraee for each match.
            var mazarees = _db.Tbl_MazareeManage.Where(c => c.MazareeLevel == idm);
            var list = mazarees.Select(c => new { c.IDMazraeeManage, c.NumberMazraee }).ToList();
            return Json(new { state = "success", data = list });


        }



        /// <summary>
        /// Fills all five ViewBag lists before rendering, because the view reads them by these
        /// names.
        /// </summary>
        [HttpGet]
        public IActionResult AddAbyariZamanbadiKarkard()
        {
            FillComboMazraee();
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            FillComboOfficeDasteh();
            FillComboOfficeZirDasteh();
            return View();
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddAbyariZamanbadiKarkard(AbyariZamanbandi model)
        {
            // On failed validation the ViewBag lists are refilled and the view is shown again with the posted model.
            if (ModelState.IsValid)
            {

                // AutoMapper builds a new AbyariZamanbandi from the posted one, and that new
                // instance is what Create receives.
                var abyariZamanbandi = _mapper.Map<AbyariZamanbandi>(model);
                _context.AbyariZamanbandiUW.Create(abyariZamanbandi);
                // The creation time is set from the server's local clock before save() is called.
                abyariZamanbandi.CreatDate = DateTime.Now;
                _context.save();
                
                // Redirecting to the GET action lets a browser refresh reload the empty form
                // instead of posting the same record again.
                return RedirectToAction("AddAbyariZamanbadiKarkard");
            }
          
            FillComboMazraee();
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            FillComboOfficeDasteh();
            FillComboOfficeZirDasteh();
            return View(model);
        }
    }
}
