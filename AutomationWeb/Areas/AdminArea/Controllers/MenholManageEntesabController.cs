/*
 * Lets an admin assign "menhol" records to users and see or remove those assignments. Index pages
 * through users found by a search, and AddMenholEntesabToUser shows a searchable, paged menhol
 * list. That list keeps the chosen users, year and names in ViewBag so the form can post them back
 * to AddMenholEntesabToUserSabt. That action stores one active assignment for each menhol and user
 * pair, then redirects to MenholHistoriList. Deleting takes two steps: a GET that renders a
 * confirmation partial, then an anti-forgery-protected POST that removes the row and goes back to
 * the user's history.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Web;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class MenholManageEntesabController : Controller
    {
        /// <summary>
        /// Unit of work that exposes the MenholManageEntesabUW repository and the save call that
        /// commits new assignments.
        /// </summary>
        private readonly IUnitOfWork _contecxt;
        /// <summary>
        /// In this controller it is used only to delete an assignment by its id.
        /// </summary>
        private readonly IUserJobRepository _userMazraeereposetory;

        private readonly IMazraeeRepository _imazraee;
        private readonly ILetterRepository _Ileeters;
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly IMapper _mapper;
        public MenholManageEntesabController(IUnitOfWork contecxt, IMapper mapper, UserManager<ApplicationUsers> usermanager, ILetterRepository Ileeters, IMazraeeRepository imazraee, IUserJobRepository usermazraeereposetory)
        {
            _contecxt = contecxt;
            _userMazraeereposetory = usermazraeereposetory;
            _imazraee = imazraee;
            _Ileeters = Ileeters;
            _usermanager = usermanager;
            _mapper = mapper;
        }
        /// <summary>
        /// Lists users that match inputsearch, 1000 per page, with one page button per started
        /// block of 1000.
        /// </summary>
        public IActionResult Index(string inputsearch = "", int page = 1)
        {
            //*************************** پیدا کردن کاربران با شرط جستجو *********************
            var users = _Ileeters.UserManagerSearchAsli(inputsearch);
            // Worked example: 2500 users gives 2500/1000 = 2 plus 1 for the remainder, so 3
            // buttons; no users gives Enumerable.Range(1, 0), so no buttons at all.
            List<SelectListItem> pages = new List<SelectListItem>();

            // ایجاد تعداد دکمه های صفحه بندی به اندازه کاربران
            foreach (int p in Enumerable.Range(1, users.Count() / 1000 + ((users.Count() % 1000 != 0) ? 1 : 0)))
            {
                pages.Add(new SelectListItem(string.Format("صفحه {0}", p), p.ToString(), p == page));
            }

            // Page 3 skips 2000 and takes the remaining 500; a page past the end yields an empty
            // list, and page 0 gives a negative Skip, which LINQ treats as zero.
            users = users.Skip(1000 * (page - 1)).Take(1000).ToList();

            ViewBag.Pages = pages;
            // The first row number shown on the page, e.g. 2001 on page 3.
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;

            return View(users);
        }
        public IActionResult MenholHistoriList(int page = 1)
        {
            // No filter or include is passed, so every assignment record is listed.
            var entesabList = _contecxt.MenholManageEntesabUW.Get(null, null, "");

            List<SelectListItem> pages = new List<SelectListItem>();

            // ایجاد تعداد دکمه های صفحه بندی به اندازه رکوردها
            foreach (int p in Enumerable.Range(1, (entesabList.Count() / 1000) + ((entesabList.Count() % 1000 == 1) ? 0 : 1)))
            {
                pages.Add(new SelectListItem(string.Format("صفحه {0}", p), p.ToString(), p == page));
            }

            entesabList = entesabList.Skip(1000 * (page - 1)).Take(1000);

            ViewBag.Pages = pages;
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;

            return View(entesabList);
        }

        /// <summary>
        /// Builds the menhol picker for the users already chosen; the full search result is loaded
        /// into memory before paging.
        /// </summary>
        [HttpGet]
        public IActionResult AddMenholEntesabToUser(string YearZeraee, string userId, string UserFirstName, string UserFamily, string inputsearch = "", int page = 1, string IDSelectUser = "")
        {
            //*************************** فراخوانی لیست منهول ها *********************

            var menholList = _imazraee.MenholManageEntesabInfoSearch(inputsearch).ToList();

            List<SelectListItem> pages = new List<SelectListItem>();

            // ایجاد تعداد دکمه های صفحه بندی
            foreach (int p in Enumerable.Range(1, (menholList.Count() / 1000) + ((menholList.Count() % 1000 != 0) ? 1 : 0)))
            {
                pages.Add(new SelectListItem(string.Format("صفحه {0}", p), p.ToString(), p == page));
            }

            menholList = menholList.Skip(1000 * (page - 1)).Take(1000).ToList();

            ViewBag.Pages = pages;
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;

            ViewBag.userId = userId;

            // Turns HTML entities in the passed names back into characters before the view shows
            // them.
            ViewBag.UserFirstName = HttpUtility.HtmlDecode(UserFirstName);
            ViewBag.UserFamily = HttpUtility.HtmlDecode(UserFamily);
            ViewBag.YearZeraee = YearZeraee;
            // برای سرج در ویو
            ViewBag.inputsearch = inputsearch;
            // Carries the comma-separated list of chosen user ids, so the form can post it to
            // AddMenholEntesabToUserSabt.
            ViewBag.IDSelectUser = IDSelectUser;
            return View(menholList);
        }

        /// <summary>
        /// Takes the same query values as the GET version and fills the same ViewBag keys, so the
        /// same view renders either result.
        /// </summary>
        public IActionResult AddMenholEntesabToUser(string IDSelectUser, string YearZeraee, string userId, string UserFirstName, string UserFamily, string inputsearch = "", int page = 1)
        {
            var menholList = _imazraee.MenholManageEntesabInfoSearch(inputsearch).ToList();

            List<SelectListItem> pages = new List<SelectListItem>();

            // ایجاد تعداد دکمه های صفحه بندی
            int pageCount = (menholList.Count() / 1000) + 1;
            foreach (int p in Enumerable.Range(1, pageCount))
            {
                pages.Add(new SelectListItem(string.Format("صفحه {0}", p), p.ToString(), p == page));
            }

            menholList = menholList.Skip(1000 * (page - 1)).Take(1000).ToList();

            ViewBag.Pages = pages;
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;
            ViewBag.userId = userId;
            ViewBag.UserFirstName = HttpUtility.HtmlDecode(UserFirstName);
            ViewBag.UserFamily = HttpUtility.HtmlDecode(UserFamily);
            ViewBag.YearZeraee = YearZeraee;
            ViewBag.inputsearch = inputsearch;
            ViewBag.IDSelectUser = IDSelectUser;
            return View(menholList);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddMenholEntesabToUserSabt(MenholManageEntesab model, string getYearZeraee,
       string[] IDMenholSelect, string IDSelectUser, string userId, string YearZeraee)
        {
            // An invalid model skips all writes, but the user is still redirected to the history
            // page.
            if (ModelState.IsValid)
            {
                if (IDMenholSelect.Length > 0)
                {
                    for (int i = 0; i < IDMenholSelect.Length; i++)
                    {
                        // Null IDSelectUser becomes an empty array, so no rows are written; with 2
                        // menhols and "a,b", the loops check 4 pairs.
                        var userIds = IDSelectUser?.Split(',') ?? Array.Empty<string>();
                        for (int j = 0; j < userIds.Length; j++)
                        {
                            var iduser = userIds[j];
                            var menholEntesab = _mapper.Map<MenholManageEntesab>(model);
                            // Convert.ToInt32 throws FormatException on a non-numeric id, which
                            // ends the loop; pairs already saved stay saved.
                            int idMenhol = Convert.ToInt32(IDMenholSelect[i]);
                            // Only an active assignment (status true) for the same menhol and user
                            // counts as a duplicate, so an earlier inactive one does not block a
                            // new row.
                            var existingEntesab = _contecxt.MenholManageEntesabUW.Get(x => x.IDMenholManage == idMenhol 
                            && x.UserID == iduser && x.StstusEntesabMenholManage, null, "");

                            if (existingEntesab == null || existingEntesab.Count() <= 0)
                            {
                                // Each new row is marked active, dated now and tied to this user
                                // and menhol, then saved on its own, one save per pair.
                                _contecxt.MenholManageEntesabUW.Create(menholEntesab);
                                menholEntesab.StstusEntesabMenholManage = true;
                                menholEntesab.UserEntesabMenholID = 0;
                                menholEntesab.StartEntesabMenholManageDate = DateTime.Now;
                                menholEntesab.UserID = iduser;
                                menholEntesab.IDMenholManage =idMenhol;
                                _contecxt.save();
                            }
                        }
                    }
                    return RedirectToAction("MenholHistoriList", new { userId = model.UserID });
                }
                else
                {
                    return RedirectToAction("MenholHistoriList", new { userId = model.UserID });
                }
            }
            return RedirectToAction("MenholHistoriList", new { userId = model.UserID });
        }

        /// <summary>
        /// Shows one user's assignments, including the MenholManage_FK navigation so the view can
        /// show menhol details; a missing userId goes to the error view.
        /// </summary>
        [HttpGet]
        public IActionResult MenholHistoriList(string userId)
        {
            if (userId == null)
                return RedirectToAction("ErrorView", "Home");

            //*************************** لیست منهول های انتخابی کاربر*********************            
            var entesabList = _contecxt.MenholManageEntesabUW.Get(uj => uj.UserID  == userId, null, "MenholManage_FK");
            ViewBag.userId = userId;
            return View(entesabList);
        }

        /// <summary>
        /// Only renders a confirmation partial; nothing is deleted until the POST below is sent
        /// with the same id and userId.
        /// </summary>
        [HttpGet]
        public IActionResult DeleteMenholEntesabToUser(int UserEntesabMenholID, string userId)
        {
            if (UserEntesabMenholID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.userId=userId;
            ViewBag.UserEntesabMenholID = UserEntesabMenholID;

            return PartialView("_delMenholfromuser");
        }

        /// <summary>
        /// A zero id is rejected before the repository is called; after deleting, the user's
        /// history list is shown again.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteMenholEntesabToUserPost(int UserEntesabMenholID, string userId)
        {
            if (UserEntesabMenholID == 0)
                return RedirectToAction("ErrorView", "Home");
            _userMazraeereposetory.DeleteMenholFromUser(UserEntesabMenholID);
            return RedirectToAction("MenholHistoriList", new { userId = userId });
        }
    }


}
