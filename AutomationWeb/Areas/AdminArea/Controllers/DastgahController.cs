/*
 * Lists, creates and edits Dastgah records through the unit of work. Posted view models are mapped
 * to Dastgah entities with AutoMapper and handed to the repository. The changes are committed with
 * save before the user is redirected to Index. An invalid post re-renders the form with the
 * submitted model, so the user keeps what was entered.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class DastgahController : Controller
    {
        #region ctor
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        public DastgahController(IMapper mapper, IUnitOfWork context)
        {
            _context = context;
            _mapper = mapper;

        }
        #endregion

        public IActionResult Index()
        {
            var dastgah = _context.DastgahUW.Get();

            return View(dastgah);
        }

        #region Create
        [HttpGet]
        public IActionResult AddDastgah()
        {
            return View();
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public IActionResult AddDastgah(DastgahViewModel model)
        {
            if (ModelState.IsValid)
            {
                _context.DastgahUW.Create(_mapper.Map<Dastgah>(model));
                _context.save();
                return RedirectToAction("Index");
            }
            return View(model);
        }
        #endregion

        #region Edit
        [HttpGet]
        public IActionResult EditDastgah(int idnamedastgah)
        {
            DastgahViewModel model;
            // Model binding yields 0 when no id arrives, so such requests are sent to Home's
            // ErrorView instead of being looked up.
            if (idnamedastgah == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            model = _mapper.Map<DastgahViewModel>(_context.DastgahUW.GetById(idnamedastgah));

            return View(model);
        }
        [ValidateAntiForgeryToken]
        [HttpPost]
        public IActionResult EditDastgah(DastgahViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The mapped entity goes to Update, and nothing is committed until save runs on
                // the unit of work.
                _context.DastgahUW.Update(_mapper.Map<Dastgah>(model));
                _context.save();

                return RedirectToAction("Index");
            }
            return View(model);
        }
        #endregion
    }
}
