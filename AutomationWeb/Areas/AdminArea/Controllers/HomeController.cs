/*
 * Area landing and error pages: Index forwards to the Dashbord controller, and both error views
 * allow anonymous access, so redirects from failed actions render without sign-in.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return RedirectToAction("Index", "Dashbord");
        }

        [AllowAnonymous]
        public IActionResult Error()
        {
            return View();
        }

        [AllowAnonymous]
        public IActionResult ErrorView()
        {
            return View();
        }
    }
}
