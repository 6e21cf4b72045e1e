/*
 * Serves an admin-area page that lists user log entries, filtered by a search string and split
 * into pages of 10,000 rows. The constructor stores the injected services, reads a cached "year"
 * value, and loads a Stimulsoft license file when one exists under the content root. Index gets
 * the filtered list from the log repository, builds the page selector, and passes the requested
 * slice to the view, newest UserLogID first.
 */
using System.Collections.Generic;
using System.Linq;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using AutomationWeb.Areas.AdminArea.Controllers.Component;
using Microsoft.Extensions.Caching.Memory;
using Stimulsoft.Base;
using Stimulsoft.Report;
using System;
using System.IO;
using Stimulsoft.Report.Mvc;
using AutomationWeb.DataModelLayer.Repository;
using Microsoft.AspNetCore.Authorization;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area(nameof(AdminArea))]
    public class LogUserShowController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context;
        private readonly ApplicationDbContex _db;
        private readonly IMazraeeRepository _imazraee;
        private readonly IUserJobRepository _jobsid;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly ILetterRepository _Ileeters;
        private readonly IPeymankarRepository _IPeymankar;
        private readonly IWebHostEnvironment _hosting;
        private readonly IUserInfoWithJobReposeitory _infoUser;
        private readonly IConfiguration _configuration;
        private readonly ILogRepository _Ilog;
        private string _year;
        public LogUserShowController(ILogRepository Ilog, ILetterRepository Ileeters, UserManager<ApplicationUsers> usermanager,
            IPeymankarRepository IPeymankar, IUserJobRepository jobsid, IMapper mapper, IUnitOfWork context, ApplicationDbContex db,
            IMazraeeRepository imazraee, IWebHostEnvironment hosting, IUserInfoWithJobReposeitory infoUser, IMemoryCache mc,
            IConfiguration configuration)
        {
            _context = context;
            _Ilog = Ilog;
            _db = db;
            _mapper = mapper;
            _imazraee = imazraee;
            _usermanager = usermanager;
            _jobsid = jobsid;
            _Ileeters = Ileeters;
            _IPeymankar = IPeymankar;
            _hosting = hosting;
            _infoUser = infoUser;
            _configuration = configuration;
            // When the cache has no "year" entry, _year falls back to an empty string instead of
            // staying null.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = "";
            }
            var _address = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
            // If the license file is missing, the constructor simply goes on without loading a
            // license.
            if (System.IO.File.Exists(_address))
            {
                Stimulsoft.Base.StiLicense.LoadFromFile(_address);
            }
        }

        public IActionResult Index(string inputsearch = "", int page = 1)
        {
            try
            {
                var list = _Ilog.LogUserView(inputsearch);

                var pages = new List<SelectListItem>();
                // The page count is rounded up: 25,000 rows give 2 + 1 = 3 pages, 20,000 give
                // exactly 2, and 0 rows give an empty range with no options.
                var numbers = Enumerable.Range(1, list.Count() / 10000 + (list.Count() % 10000 != 0 ? 1 : 0));

                foreach (var number in numbers)
                    pages.Add(new SelectListItem($"صفحه {number}", number.ToString(), number == page));

                // Page 3 skips 20,000 rows and takes the remaining 5,000; a page past the last one
                // gives an empty list.
                list = list.OrderByDescending(l => l.UserLogID).Skip(10000 * (page - 1)).Take(10000).ToList();
                ViewBag.Pages = pages;
                // This is the 1-based row number of the first row shown; for page 3 it is 20,001.
                ViewBag.StartIndex = ((page - 1) * 10000) + 1;

                return View(list.OrderByDescending(l => l.UserLogID));
            }
            catch (Exception)
            {
                // Rethrowing keeps the original stack trace, so the exception reaches the
                // framework unchanged.
                throw;
            }
        }
    }
}
