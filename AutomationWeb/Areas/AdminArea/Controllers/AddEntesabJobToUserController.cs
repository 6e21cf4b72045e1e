/*
 * Admin-area MVC controller that searches users, assigns job-chart positions to a user, and shows
 * or removes those assignments. Index pages the search results ten at a time. The GET assign
 * action sends the view a JSON tree of chart positions. The POST action stores a new active
 * assignment and redirects to the user's history, which is also where deletion returns. Creation
 * goes through the unit of work and its save call, while deletion goes through the user-job
 * repository.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]

    public class AddEntesabJobToUserController : Controller
    {
       
        private readonly IUnitOfWork _contecxt;
        private readonly IUserJobRepository _userjobreposetory;
        private readonly ILetterRepository _Ileeters;

        public AddEntesabJobToUserController(ILetterRepository Ileeters, IUnitOfWork contecxt, IUserJobRepository userjobreposetory)
        {
            _contecxt = contecxt;
            _userjobreposetory = userjobreposetory;
            _Ileeters = Ileeters;
        }
        public IActionResult Index(string inputsearch = "", int page = 1)
        {

            var users = _Ileeters.UserManagerSearchAsli(inputsearch);


            var pages = new List<SelectListItem>();
            // The page count is count/10 rounded up: 23 users gives 2 + 1 = 3 pages, and zero
            // users gives no pages at all.
            for (int i = 1; i <= (users.Count() / 10) + (users.Count() % 10 == 0 ? 0 : 1); i++)
            {
                pages.Add(new SelectListItem(String.Format("صفحه {0}", i), i.ToString(), i == page));
            }

            // For example, page 3 skips the first 20 users and keeps at most 10.
            users = users.Skip(10 * (page - 1)).Take(10).ToList();
            ViewBag.Pages = pages;
            // StartIndex is the row number of the first shown user, so page 2 starts numbering at
            // 11.
            ViewBag.StartIndex = ((page - 1) * 10) + 1;
            return View(users);
        }

        [HttpGet]
        public IActionResult AddJobEntesabToUser(string userid, string UserFirstName, string UserFamily)
        {

            var treeViewModels = new List<TreeViewModel>();
            // The root node uses "#" as its parent to mark the top of the tree. Every other
            // position takes its JobsChartLevel as its parent id, so that level must match the id
            // of an existing node, such as "1" for the root.
            treeViewModels.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });
            foreach (var item in _contecxt.jobsChartUW.Get(j => j.JobsChartLevel != 0))
            {
                treeViewModels.Add(new TreeViewModel { id = item.jobsChartID.ToString(), parent = item.JobsChartLevel.ToString(), text = item.JobsChartName.ToString() });

            }

            ViewBag.fullName = UserFirstName + " " + UserFamily;
            ViewBag.userid = userid;
            ViewBag.JobJson = JsonConvert.SerializeObject(treeViewModels);

            return View();
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddJobEntesabToUser(EntesabJabUser model)
        {
            if (ModelState.IsValid)
            {
                // The assignment always starts active and is stamped with the server's current
                // time. Only the user and the chart position come from the posted model.
                var entity = new EntesabJabUser()
                {
                    StstusEntesabJob = true,
                    StartEntesabJabDate = DateTime.Now,
                    UserID = model.UserID,
                    jobsChartID = model.jobsChartID
                };
                _contecxt.userjobUW.Create(entity);


                _contecxt.save();


                return RedirectToAction("JobHistoriList",new { userId = model.UserID });
            }
            // An invalid model also lands on the history page, so nothing is stored and no
            // validation message is shown.
            return RedirectToAction("JobHistoriList", new { userId = model.UserID });
        }
        [HttpGet]
        public IActionResult JobHistoriList(string userId)
        {
            if (userId == null)
                return RedirectToAction("ErrorView", "Home");
            // The "Jobs" include loads each assignment's related job data for the view.
            var model = _contecxt.userjobUW.Get(uj => uj.UserID == userId, null, "Jobs");
            var activeJobs = model.Where(m => m.StstusEntesabJob).ToList();
            // checkJob is set only when at least one assignment is active; otherwise the view
            // finds it unset.
            if (activeJobs.Count() > 0)
                ViewBag.checkJob = 1;
            ViewBag.userId = userId;
            return View(model);
        }


        [HttpGet]
        public IActionResult DeleteJobEntesabToUser(int UserEntesabJobID, string userId)
        {
            // An id of 0 is also what model binding yields when the value is missing or
            // unparsable, so it is treated as an error.
            if (UserEntesabJobID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.UserEntesabJobID = UserEntesabJobID;
            ViewBag.userId = userId;
            // The partial confirmation view carries the id and user on to the POST delete action.
            return PartialView("_deljobfromuser");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteJobEntesabToUserPost(int UserEntesabJobID, string userId)
        {
            if (UserEntesabJobID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
    
            // This action makes no save call of its own, so the removal relies on
            // DeleteJobFromUser.
            _userjobreposetory.DeleteJobFromUser(UserEntesabJobID);
         
            return RedirectToAction("JobHistoriList", new { userId = userId });

        }
    }
}
