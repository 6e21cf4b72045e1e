/*
 * Shows and edits the hierarchy of offices as a tree. Index loads every office whose
 * OfficeChartLevel is not zero, links each one to the node whose id equals that level, and
 * serializes the nodes under a fixed root for the view. The GET add and edit actions prepare their
 * forms, and the POST actions map the validated form model to an Office, write it through the unit
 * of work and return to the tree.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using System.Web;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using System.Collections.Generic;
using AutoMapper;
using Newtonsoft.Json;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// در این قسمت مربوط به ادارات
    /// </summary>
    [Area("AdminArea")]
    public class OfficeChartController : Controller
    {
        private readonly IUnitOfWork _context;
        private readonly IMapper _mapper;
        public OfficeChartController(IUnitOfWork context, IMapper mapper)
        {
            this._context = context;
            this._mapper = mapper;
        }
        public IActionResult Index()
        {
            // The fixed root has id "1" and parent "#", the marker a top node carries, so offices
            // whose level is 1 hang directly from it.
            List<TreeOfficeViewModel> TreeView = new List<TreeOfficeViewModel>();
            TreeView.Add(new TreeOfficeViewModel()
            {
                id = "1",
                text = "مدیریت ادارات شرکت نمونه",
                parent = "#"
            });
            // OfficeChartLevel serves as the parent id: an office with ID 7 and level 3 becomes
            // node "7" under node "3", while rows with level 0 are left out.
            foreach (var item in _context.officeUW.Get(j => j.OfficeChartLevel != 0))
            {
                TreeView.Add(new TreeOfficeViewModel()
                {
                    id = item.OfficeChartID.ToString(),
                    parent = item.OfficeChartLevel.ToString(),
                    text = item.OfficeChartName
                });
            }
            ViewBag.OfficeJson = JsonConvert.SerializeObject(TreeView);  // ذخیره سلسله مراتب ادارت در قالب جیسون در ویو بگ
            return View();
        }
        [HttpGet]
        public IActionResult AddOfficeChart(int id, string parentname)
        {
            // The clicked node's id and name are only handed to the form, and nothing is read from
            // storage here.
            ViewBag.parentname =  parentname;
            ViewBag.id = id;
            return View();
        }
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult AddOfficeChart(OfficeChartViewModel model)
        {

            if (ModelState.IsValid)
            {
                Office office = _mapper.Map<Office>(model);
                _context.officeUW.Create(office);
                // Save follows Create so the new row is stored before the redirect reloads the
                // tree.
                _context.save();
                return RedirectToAction("Index");
            }
            return View(model);
        }
        [HttpGet]
        public IActionResult EditOfficeChart(int id, string parentname)
        {
            if (id == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var office = _context.officeUW.GetById(id);
            var model = _mapper.Map<OfficeChartViewModel>(office);
            // If the mapping gives null, the form is shown without a model.
            if (model != null)
            {
                return View(model);
            }
            return View();
        }
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult EditOfficeChart(OfficeChartViewModel model)
        {

            if (ModelState.IsValid)
            {
                Office office = _mapper.Map<Office>(model);
                _context.officeUW.Update(office);
                _context.save();
                return RedirectToAction("Index");
            }
            return View(model);
        }
    }
}
