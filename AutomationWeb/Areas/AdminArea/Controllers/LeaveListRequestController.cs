/*
 * Returns the admin area's leave list request page as a plain view, with no model and no ViewBag
 * data.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// The Area attribute places the controller's routes under AdminArea.
    /// </summary>
    [Area("AdminArea")]
    public class LeaveListRequestController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;

        public IActionResult Index()
        {
            return View();
        }
    }
}
