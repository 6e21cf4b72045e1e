/*
 * Backs the admin area's leave report page with its view and an autocomplete lookup over Peymankar
 * entries. The constructor stores the injected services and loads the Stimulsoft license file when
 * it exists. SearchInPeymankar maps the signed-in user's id through the letter repository. It then
 * asks the Peymankar repository for entries matching the term and returns them as label and value
 * pairs.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Stimulsoft.Base;
using System;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class LeaveReportController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _iletter;
        private readonly IWebHostEnvironment _hosting;
        private readonly IPeymankarRepository _IPeymankar;

        public LeaveReportController(IPeymankarRepository IPeymankar,
            IUnitOfWork context, ILetterRepository iletter,
            IMapper mapper, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _iletter = iletter;
            _hosting = hosting;
            _IPeymankar = IPeymankar;
            var stiLicenseFileName = Path.Combine(_hosting.ContentRootPath, @"wwwroot\Reports\license", @"license.key");
            if (System.IO.File.Exists(stiLicenseFileName))
            {
                StiLicense.LoadFromFile(stiLicenseFileName);
            }
        }
        public IActionResult Index()
        {
            return View();
        }
        [HttpGet]
        public IActionResult SearchInPeymankar(string term)
        {
            // Any exception, including a failed user lookup, becomes a bare 400 response with no
            // body.
            try
            {
                string getUserID = _iletter.GetuserId(_usermanager.GetUserId(HttpContext.User));
                ViewBag.getUserID = getUserID;

                var searchResult = from i in _IPeymankar.GetForSerchInAutoCompeletPeymankar(term, getUserID)
                                   select new
                                   {
                                       // Distinct on these anonymous objects compares both
                                       // properties, so two rows merge only when both name and id
                                       // match.
                                       label = i.FullNamePeymankar,
                                       value = i.IDPeymankar
                                   };

                // The search gives a row per priced operation; each contractor is offered once.
                return Ok(searchResult.Distinct());
            }
            catch
            {
                return BadRequest();
            }

        }
    }
}
