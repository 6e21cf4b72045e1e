/*
 * Manages a tree of report entries. Index turns the stored reports into nodes with id, parent and
 * text, serialized to JSON for the view under a fixed root whose parent is "#". The Add and Edit
 * action pairs map between ReportViewModel and the Report entity with AutoMapper, and save through
 * the unit of work before redirecting to Index.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ReportController : Controller
    {

        private readonly IUnitOfWork _context;
        private readonly IMapper _mapper;

        public ReportController(IUnitOfWork contex, IMapper mapper)
        {
            _context = contex;
            _mapper = mapper;
        }

        public IActionResult Index()
        {
            // A fixed root node with id "1" is added first. Rows with ReportLevel 0 are skipped,
            // and every other row uses its ReportLevel as its parent id. For example, ReportID 5
            // with ReportLevel 1 becomes the node {id "5", parent "1"} under the root.
            var list = new List<TreeReportViewModel>();
            list.Add(new TreeReportViewModel { id = "1", text = "گزارشات نرم افزار", parent = "#" });
            foreach (var a in _context.reportUW.Get(p => p.ReportLevel != 0))
            {
                list.Add(new TreeReportViewModel { id = a.ReportID.ToString(), parent = a.ReportLevel.ToString(), text = a.ReportName.ToString() });
            }
            ViewBag.ReportJson = JsonConvert.SerializeObject(list);
            return View();
        }

        [HttpGet]
        public IActionResult AddReport(int id, string parentname)
        {
            // id and parentname are only handed to the form through ViewBag.
            ViewBag.parentname = parentname;
            ViewBag.id = id;
            return View();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult AddReport(ReportViewModel model)
        {
            if (ModelState.IsValid)
            {
                // Nothing is written unless ModelState is valid; Create is followed by save so the
                // new row exists before the redirect.
                var report = _mapper.Map<DataModelLayer.Entities.Report>(model);
                _context.reportUW.Create(report);
                _context.save();
                return RedirectToAction("Index");
            }
            else
                return View();
        }

        [HttpGet]
        public IActionResult EditReport(int id, string parentname)
        {
            // An id of 0 sends the user to Home's ErrorView. Any other id whose entity maps to
            // null falls through to View() with no model.
            if (id == 0)
                return RedirectToAction("ErrorView", "Home");
            var model = _context.reportUW.GetById(id);
            var result = _mapper.Map<ReportViewModel>(model);
            if (result != null)
                return View(result);
            else
                return View();
        }

        [HttpPost, ValidateAntiForgeryToken]
        public IActionResult EditReport(ReportViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The mapped entity is passed straight to Update without being loaded first, so
                // the posted model must carry the existing key for the right row to change.
                var report = _mapper.Map<DataModelLayer.Entities.Report>(model);
                _context.reportUW.Update(report);
                _context.save();
                return RedirectToAction("Index");
            }
            else
                return View(model);
        }
    }
}
