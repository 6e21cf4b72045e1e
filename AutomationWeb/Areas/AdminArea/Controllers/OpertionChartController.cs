/*
 * Keeps the tree of farming operations, built the same way as the office tree. Index turns every
 * Operation whose OpertionChartLevel is nonzero into a node whose parent is that level, adds a
 * fixed root, and puts the list as JSON in ViewBag.OpertionJson. Add and edit each pair a GET that
 * prepares the form with a POST that maps the validated view model to an Operation, saves it
 * through the unit of work and redirects to Index.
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
    /// در این قسمت مربوط به عملیات های کشاورزی
    /// </summary>
    [Area("AdminArea")]
    public class OpertionChartController : Controller
    {
        private readonly IUnitOfWork _context;
        private readonly IMapper _mapper;
        public OpertionChartController(IUnitOfWork context, IMapper mapper)
        {
            this._context = context;
            this._mapper = mapper;
        }
        public IActionResult Index()
        {
            List<TreeViewModel> TreeView = new List<TreeViewModel>();
            TreeView.Add(new TreeViewModel()
            {
                id = "1",
                text = "عملیات های کشاورزی",
                parent = "#"
            });
            // The level is the parent node's id, so a level of 1 puts an operation directly under
            // the root, and level 0 rows are skipped.
            foreach (var item in _context.opertionUW.Get(j => j.OpertionChartLevel != 0))
            {
                TreeView.Add(new TreeViewModel()
                {
                    id = item.OpertionChartID.ToString(),
                    parent = item.OpertionChartLevel.ToString(),
                    text = item.OpertionChartName.ToString()
                });
            }
            ViewBag.OpertionJson = JsonConvert.SerializeObject(TreeView);
            return View();
        }
        [HttpGet]
        public IActionResult AddOpertionChart(int id, string parentname)
        {
            ViewBag.parentname = parentname;
            ViewBag.id = id;
            return View();
        }
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult AddOpertionChart(OpertionChartViewModel model)
        {

            // When validation fails, the same view is returned with the posted values so the user
            // can correct them.
            if (ModelState.IsValid)
            {
                Operation operation = _mapper.Map<Operation>(model);
                _context.opertionUW.Create(operation);
                _context.save();
                return RedirectToAction("Index");
            }
            return View(model);
        }
        [HttpGet]
        public IActionResult EditOpertionChart(int id, string parentname)
        {
            if (id == 0)
            {
                // An id of 0 is refused before any lookup and sent to Home's ErrorView.
                return RedirectToAction("ErrorView", "Home");
            }
            var operation = _context.opertionUW.GetById(id);
            var model = _mapper.Map<OpertionChartViewModel>(operation);
            if (model != null)
            {
                return View(model);
            }
            return View();
        }
        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult EditOpertionChart(OpertionChartViewModel model)
        {

            if (ModelState.IsValid)
            {
                Operation operation = _mapper.Map<Operation>(model);
                // Update works from a freshly mapped entity, so the posted model must carry
                // OpertionChartID for the intended row to change.
                _context.opertionUW.Update(operation);
                _context.save();
                return RedirectToAction("Index");
            }
            return View(model);
        }
    }
}
