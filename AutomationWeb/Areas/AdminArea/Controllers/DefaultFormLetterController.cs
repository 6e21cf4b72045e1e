/*
 * Lets the signed-in user list, add and delete their own form letters, limited to records whose
 * AdminStrativeFormTypeLetter flag is false. Each action gets the current user's id from
 * UserManager and uses it to filter or stamp records. Writes go through the unit of work and are
 * persisted by save. Deleting takes two requests: a GET returns a confirmation partial, then an
 * anti-forgery-checked POST removes the record.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class DefaultFormLetterController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;

        public DefaultFormLetterController(IMapper mapper, IUnitOfWork context, UserManager<ApplicationUsers> usermanager)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
        }
        public IActionResult Index()
        {
            // Shows only the current user's records whose flag is false, which are the ones this
            // controller creates.
            return View(_context.AdminStrativeFormLetterUW.Get(ad=>ad.UserID==_usermanager.GetUserId(this.HttpContext.User) && ad.AdminStrativeFormTypeLetter==false));
        }
        [HttpGet]
        public IActionResult AddNewDefaultFormLetter()
        {
            return View();
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddNewDefaultFormLetter(AdminStrativeFormLetterViewModel model)
        {
            if (ModelState.IsValid)
            {
                // The owner id and the flag are set on the server, overwriting any posted values,
                // so the new record always appears in this user's Index.
                model.UserID = _usermanager.GetUserId(this.HttpContext.User);
                model.AdminStrativeFormTypeLetter = false;
                _context.AdminStrativeFormLetterUW.Create(_mapper.Map<AdminStrativeFormLetter>(model));
                _context.save();
                return RedirectToAction(nameof(Index));
            }
            return View(model);
        }
        [HttpGet]
        public IActionResult Delete(int AdminStrativeFormLetterID)
        {
            // An absent or unbindable id binds to 0, so 0 is treated as no record.
            if (AdminStrativeFormLetterID == 0)
            {
                return RedirectToAction(nameof(HomeController.ErrorView), "Home");
            }
            var DefaultFormLetter = _context.AdminStrativeFormLetterUW.GetById(AdminStrativeFormLetterID);
            // A record owned by another user gets the same error redirect as a missing one.
            if (DefaultFormLetter == null || DefaultFormLetter.UserID != _usermanager.GetUserId(this.HttpContext.User))
            {
                return RedirectToAction(nameof(HomeController.ErrorView), "Home");
            }

            return PartialView("_DeleteDefaultFormLetter", DefaultFormLetter);
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteForm(int AdminStrativeFormLetterID)
        {
            if (AdminStrativeFormLetterID == 0)
            {
                return RedirectToAction(nameof(HomeController.ErrorView), "Home");
            }
            try
            {
                var DefaultFormLetter = _context.AdminStrativeFormLetterUW.GetById(AdminStrativeFormLetterID);
                // The ownership check is repeated here because this POST can be sent without first
                // calling the GET Delete.
                if (DefaultFormLetter == null || DefaultFormLetter.UserID != _usermanager.GetUserId(this.HttpContext.User))
                {
                    return RedirectToAction(nameof(HomeController.ErrorView), "Home");
                }
                _context.AdminStrativeFormLetterUW.DeleteById(AdminStrativeFormLetterID);
                _context.save();
                return RedirectToAction(nameof(Index));
            }
            catch
            {
                // Any exception from the lookup, delete or save also leads to the error view.
                return RedirectToAction(nameof(HomeController.ErrorView), "Home");
            }
        }
    }
}
