/*
 * Runs the admin pages for ControlProjeh records: a paged list filtered by the cached year, and an
 * add form. The year is read once per request in the constructor and used both to filter the list
 * and to stamp new records. The GET form fills four ViewBag lists through the Fill helpers.
 * getOperation and getOffice return JSON lists to the page, and the POST action saves the mapped
 * record and redirects back to the empty form.
 */
using AutomationWeb.CommenLayer.GeneralProjectClasses;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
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
    public class ManageControlProjehController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly ApplicationDbContex _db;
        private string _year;
        private readonly ILetterRepository _Ileeters;
        private readonly Microsoft.AspNetCore.Identity.UserManager<ApplicationUsers> _usermanager;
        public ManageControlProjehController(Microsoft.AspNetCore.Identity.UserManager<ApplicationUsers> usermanager, IMemoryCache mc,ILetterRepository Ileeters,IUnitOfWork context, IMapper mapper,ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _db = db;
            _Ileeters = Ileeters;
            _usermanager = usermanager;
            // When no "year" entry is cached, _year becomes an empty string, which turns off the
            // year filter in index and stores an empty YearZeraee on new records.
            if (!mc.TryGetValue("year", out _year)) { _year = ""; }
        }
        
        public IActionResult index(int page = 1)
        {
            var control = _context.ControlProjehUW.Get();
            ViewBag.year = _year;
            if (!String.IsNullOrEmpty(_year))
            {
                control = control.Where(r => r.YearZeraee == _year).ToList();
            }
            List<SelectListItem> items = new List<SelectListItem>();
            int startRange = 1;
            // Page count is the ceiling of count / 10; for example, 23 records give 2 + 1 = 3
            // pages. With no records it is 0, so the page list comes out empty.
            int endRange = (control.Count() / 10)+((control.Count()%10==0)?0:1);
            var range = Enumerable.Range(startRange, endRange);
            foreach (int i in range)
            {
                // Each item shows a page label and carries the page number as its value. The item
                // equal to the requested page is marked selected.
                items.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), i == page));
            }
            // Keeps only the requested page's ten rows; page 2 skips 10 and takes rows 11 to 20.
            // This runs after the page count, so the count covers the whole filtered set.
            control = control.Skip(10 * (page - 1)).Take(10).ToList();


            ViewBag.Pages = items;
            // First row number for the view's numbering, so page 2 starts at 11.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;

            return View(control);
        }
        [HttpGet]
        public IActionResult AddManageControlProjeh()
        {
            ViewBag.year = _year;
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            FillComboOfficeDasteh();
            FillComboOfficeZirDasteh();
            return View();
        }
        [HttpPost]
        public IActionResult getOperation(int id)
        {
           var operations= _db.Tbl_Opertion.Where(c => c.OpertionChartLevel == id);
            // Projects each operation at the requested level into an id/name pair. A level with no
            // matches still returns "success" with an empty list.
            List<x<int, string>> operationItems = operations.Select(c => new x<int, string> { id = c.OpertionChartID, cname = c.OpertionChartName }).ToList();
            return Json(new y<string, List<x<int, string>>>("success", operationItems));
        }
        [HttpPost]
        public IActionResult getOffice(int idd)
        {
            var offices = _db.Tbl_Office.Where(c => c.OfficeChartLevel == idd);
            // Same shape as getOperation, but it matches offices on OfficeChartLevel and fills the
            // idd field instead of id.
            List<z<int,string>> officeItems = offices.Select(c => new z<int,string>{idd=c.OfficeChartID,cname=c.OfficeChartName}).ToList();
            return Json(new aa<string,List<z<int,string>>>("success", officeItems));
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddManageControlProjeh(ControlProjeh model)
        {   
            if (ModelState.IsValid)
            {
                int ChartID = _context.userjobUW.Get(u => (u.UserID == _usermanager.GetUserId(HttpContext.User)) && u.StstusEntesabJob == true).Select(s => s.jobsChartID).FirstOrDefault();
                string userid = _Ileeters.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = userid;
                ControlProjeh controlProjeh = _mapper.Map<ControlProjeh>(model);
                // UserID and YearZeraee are set from the signed-in user and the cached year, not
                // from the posted form, and both are assigned before save() runs.
                _context.ControlProjehUW.Create(controlProjeh);
                controlProjeh.UserID = userid;
                controlProjeh.YearZeraee = _year;
                _context.save();
                // Redirecting after a successful save sends the browser to a fresh GET, so a
                // reload does not post the form again.
                return RedirectToAction("AddManageControlProjeh");
            }
            // When validation fails, the form is shown again with its lists and year.
            return AddManageControlProjeh();
        }
        
        public void FillComboOperationDasteh()
        {
            // Only the operations with chart IDs 2, 3 and 4 are offered in this list, while the
            // sub-list below offers all of them.
            var operationlist = _context.opertionUW.Get(p => p.OpertionChartID == 4 || p.OpertionChartID == 3 || p.OpertionChartID == 2).ToList();
            Operation op = new Operation()
            {
                OpertionChartID = -1,
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید",
            };
            // The prompt entry goes in at index 0 with ID -1, so it shows first. An ID of -1 marks
            // that nothing has been chosen. The other three Fill methods add the same prompt.
            operationlist.Insert(0, op);
            ViewBag.patternlistOperationDasteh = operationlist;
        }
        public void FillComboOperationZirDasteh()
        {
            var operationlist = _context.opertionUW.Get().ToList();
            Operation op = new Operation()
            {
                OpertionChartID = -1,
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید",
            };
            operationlist.Insert(0, op);
            ViewBag.patternlistOperationZirDasteh = operationlist;
        }
        public void FillComboOfficeDasteh()
        {
            // This office list is limited to chart IDs 4 and 5. FillComboOfficeZirDasteh instead
            // limits to 12 and 19, and each result goes under its own ViewBag key.
            var officelist = _context.officeUW.Get(p => p.OfficeChartID == 4 || p.OfficeChartID == 5).ToList();
            Office officePrompt = new Office()
            {
                OfficeChartID = -1,
                OfficeChartName = "کاربر گرامی لطفاً اداره مورد نظر را انتخاب نمایید",
            };
            officelist.Insert(0, officePrompt);
            ViewBag.patternlistOfficeDasteh = officelist;
        }
        public void FillComboOfficeZirDasteh()
        {
            var officelist = _context.officeUW.Get(p =>p.OfficeChartID==12||p.OfficeChartID==19).ToList();
            Office officePrompt = new Office()
            {
                OfficeChartID = -1,
                OfficeChartName = "کاربر گرامی لطفاً اداره مورد نظر را انتخاب نمایید",
            };
            officelist.Insert(0, officePrompt);
            ViewBag.patternlistOfficeZirDasteh = officelist;
        }
    }
}
