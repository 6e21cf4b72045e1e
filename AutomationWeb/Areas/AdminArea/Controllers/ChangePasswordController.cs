/*
 * Shows the change-password form and applies it: Changing validates the model, then asks Identity
 * to change the signed-in user's password, which checks the old one, and reports the outcome as a
 * message.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using System.Threading.Tasks;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// The signed-in user changes his own password.
    /// </summary>
    [Area("AdminArea")]
    public class ChangePasswordController : Controller
    {
        private readonly UserManager<ApplicationUsers> _userManager;

        public ChangePasswordController(UserManager<ApplicationUsers> userManager)
        {
            _userManager = userManager;
        }

        public IActionResult Index()
        {
            return View("ChangePassword");
        }

        [HttpPost, ValidateAntiForgeryToken]
        public async Task<IActionResult> Changing(ChangePasswordViewModel model)
        {
            // An invalid model returns the form with the model, so entries and validation messages
            // redisplay.
            if (!ModelState.IsValid)
            {
                return View("ChangePassword", model);
            }
            var user = await _userManager.GetUserAsync(User);
            var result = await _userManager.ChangePasswordAsync(user, model.OldPassword, model.NewPassword);
            if (result.Succeeded)
            {
                ViewBag.msg = "رمز عبور با موفقیت تغییر کرد";
                ViewBag.alt = "alert-success";
            }
            else
            {
                // Identity's errors, such as a wrong old password or a new one breaking the
                // password rules, are joined into one message.
                ViewBag.msg = string.Join(" ", result.Errors.Select(e => e.Description));
                ViewBag.alt = "alert-danger";
            }
            // Returned without the model, so the fields are empty after each attempt.
            return View("ChangePassword");
        }
    }
}
