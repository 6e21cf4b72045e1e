/*
 * Serves admin pages that assign farm records to users for a crop year: listing users, picking
 * farms, saving assignments and removing them. The crop year is read once from the memory cache in
 * the constructor, and the farm and assignment queries are narrowed to it. The listing actions
 * page their rows 1000 at a time and pass a SelectListItem page list and a first-row number
 * through ViewBag. The POST save action works through every selected farm and user, skips pairs
 * that already have an active assignment for the year, and redirects to the user's history list.
 * The delete action does the same after its repository call.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ManageMazraeeEntesabController : Controller
    {
        /// <summary>
        /// Unit of work exposing the assignment set (MazraeeManageEntesabUW) and save(). Creation,
        /// the duplicate lookup and the history listing all go through it.
        /// </summary>
        private readonly IUnitOfWork _contecxt;
        /// <summary>
        /// Used here only for deleting an assignment by its id.
        /// </summary>
        private readonly IUserJobRepository _userMazraeereposetory;
        private readonly IMazraeeRepository _imazraee;
        private readonly ILetterRepository _Ileeters;
        private readonly IMapper _mapper;
        private readonly UserManager<ApplicationUsers> _usermanager;
        /// <summary>
        /// Crop year shared by all actions of this instance. It is an empty string when the cache
        /// has no "year" entry.
        /// </summary>
        private string _year;
        public ManageMazraeeEntesabController
            (IUnitOfWork contecxt,
            IMapper mapper,
            IMemoryCache mc,
            UserManager<ApplicationUsers> usermanager,
            ILetterRepository Ileeters,
            IMazraeeRepository imazraee,
            IUserJobRepository usermazraeereposetory)
        {
            _contecxt = contecxt;
            _userMazraeereposetory = usermazraeereposetory;
            _imazraee = imazraee;
            _Ileeters = Ileeters;
            _mapper = mapper;
            _usermanager = usermanager;
            // Falls back to "" when the key is absent, so the later IsNullOrEmpty checks see "no
            // year chosen" rather than null.
            if (!(mc.TryGetValue("year", out _year) == true))
            {
                _year = "";
            }

        }
        /// <summary>
        /// Lists users matching inputsearch, 1000 per page. Page 0 appears in the dropdown and,
        /// because of the page &gt;= 1 check below, returns the whole unpaged list.
        /// </summary>
        public IActionResult Index(string inputsearch = "" , int page = 1)
        {
            var Users = _Ileeters.UserManagerSearchAsli(inputsearch);
         

            List<SelectListItem> list = new List<SelectListItem>();

            var numpage = Enumerable.Range(0, Users.Count() / 1000 + ((Users.Count() % 1000) != 1 ? 1 : 1));
            foreach (var item in numpage)
            {

                // Item 0 gets its own label as the entry showing every user; the entry equal to
                // page is marked selected.
                if (item == 0)
                { list.Add(new SelectListItem("همه", item.ToString(), item == page)); }

                else
                { list.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
                }
            }
            if (page >= 1)
            {
                // Page n takes rows 1000*(n-1) up to 1000*n-1, so page 3 skips 2000 rows.
                Users = Users.Skip((1000 * (page - 1))).Take(1000).ToList();
            }
            ViewBag.Pages = list;
            // One-based number of the first row on the page, used by the view for numbering; page
            // 3 gives 2001.
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;
            return View(Users);
        }
        /// <summary>
        /// Assignment history for a user, filtered by the cached crop year rather than the
        /// YearZeraee argument. It is paged like Index, but its pages start at 1.
        /// </summary>
        public IActionResult MazraeeHistoriList(string userId, string YearZeraee, int page = 1)
        {
            // The third argument names the navigation property to include, so the view can show
            // farm details.
            var entesabList =  _contecxt.MazraeeManageEntesabUW.Get(uj => uj.UserID == userId && uj.YearZeraee == _year, null, "MazareeBankDashtAndAyesh_fk");

            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                entesabList = entesabList.Where(r => r.YearZeraee == _year).ToList();
            }
          
            List<SelectListItem> list = new List<SelectListItem>();

            var numpage = Enumerable.Range(1, entesabList.Count() / 1000 + ((entesabList.Count() % 1000) != 1 ? 1 : 1));
            foreach (var item in numpage)
            {
                list.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
            }

            // A page beyond the last yields an empty list, not an error.
            entesabList = entesabList.Skip((1000 * (page - 1))).Take(1000).ToList();

            ViewBag.Pages = list;
            ViewBag.StartIndex = ((page - 1) * 1000) + 1;

            return View(entesabList);
        }
        [HttpGet]
        public IActionResult AddMazraeeEntesabToUser(int page = 1, string inputsearch = "", string IDSelectUser = "")
        {
            try
            {
                List<Vm_TblMazareeBankDashtAndAyeshViewModel> mazareeList =
                _imazraee.MazareeBankDashtAndAyeshInfo(inputsearch).ToList();

                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    mazareeList = mazareeList.ToList().Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> list = new List<SelectListItem>();

                // Rounds up the page count: 2500 farms give 2 + 1 = 3 pages, 2000 give 2 + 0 = 2,
                // and zero farms give an empty page list.
                var numpage = Enumerable.Range(1, mazareeList.Count() / 1000 + ((mazareeList.Count() % 1000) != 0 ? 1 : 0));
                foreach (var item in numpage)
                {
                    list.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
                }

                mazareeList = mazareeList.Skip((1000 * (page - 1))).Take(1000).ToList();

                ViewBag.Pages = list;
                // For page 0 or below the factor is 1, so numbering then starts at 1001.
                ViewBag.StartIndex = ((page >= 1 ? page - 1 : 1) * 1000) + 1;
                ViewBag.inputsearch = inputsearch;
                ViewBag.IDSelectUser = IDSelectUser;
                return View(mazareeList);
            }
            catch (Exception)
            {

                // Rethrows with the original stack trace, so errors reach the framework unchanged.
                throw;
            }
        }
        /// <summary>
        /// Same listing as the GET overload, except its page count is always Count/1000 + 1.
        /// </summary>
        public IActionResult AddMazraeeEntesabToUser(string IDSelectUser = "", int page = 1, string inputsearch = "")
        {
            try
            {
                List<Vm_TblMazareeBankDashtAndAyeshViewModel> mazareeList =
                _imazraee.MazareeBankDashtAndAyeshInfo(inputsearch).ToList();

                ViewBag.year = _year;
                if (!string.IsNullOrEmpty(_year))
                {
                    mazareeList = mazareeList.ToList().Where(r => r.YearZeraee == _year).ToList();
                }

                List<SelectListItem> list = new List<SelectListItem>();

                var numpage = Enumerable.Range(1, mazareeList.Count() / 1000 + ((mazareeList.Count() % 1000) != 1 ? 1 : 1));
                foreach (var item in numpage)
                {
                    list.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
                }

                mazareeList = mazareeList.Skip((1000 * (page - 1))).Take(1000).ToList();


                ViewBag.Pages = list;
                ViewBag.StartIndex = ((page >= 1 ? page - 1 : 1) * 1000) + 1;
                ViewBag.inputsearch = inputsearch;
                ViewBag.IDSelectUser = IDSelectUser;
                return View(mazareeList);
            }
            catch (Exception)
            {

                throw;
            }
        }
      
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddMazraeeEntesabToUsersabt(MazraeeManageEntesab model, string[] IDMazareeKshtShodehSelect,
            string IDSelectUser, string userId)
        {
            try
            {

                if (ModelState.IsValid)
                {


                    for (int i = 0; i < IDMazareeKshtShodehSelect.Length; i++)
                    {
                      // StringSplitOptions.None keeps empty segments, so "a,,b" yields three ids,
                      // one of them empty.
                      var  userIds = IDSelectUser.Split(',', StringSplitOptions.None);
                        for (int j = 0; j < userIds.Length; j++)
                        {
                            string iduser = userIds[j];

                            // A freshly mapped copy of the posted model is made for each pair, so
                            // each Create receives its own entity.
                            var mazraeeEntesab = _mapper.Map<MazraeeManageEntesab>(model);
                            // Convert.ToInt32 throws FormatException on a non-numeric id. The
                            // catch below rethrows it, which ends the loops after earlier pairs
                            // have already been saved.
                            var idMazraee = Convert.ToInt32(IDMazareeKshtShodehSelect[i]);

                            // This is the duplicate check: an active assignment of the same farm to
                            // the same user in the same crop year.
                            var existingEntesab = _contecxt.MazraeeManageEntesabUW.Get(r => r.IDMazareeKshtShodeh == idMazraee && r.UserID == iduser && r.YearZeraee == _year && r.StstusEntesabMazareeManage, null, "");
                            // A new record is created only when no active one exists; otherwise
                            // the pair is skipped without notice.
                            if (existingEntesab == null || existingEntesab.Count() <= 0)
                            {
                                _contecxt.MazraeeManageEntesabUW.Create(mazraeeEntesab);
                                // These fields are set on the instance passed to Create, before
                                // save() runs. Setting UserEntesabMazraeeID to 0 discards any id
                                // carried over from the posted model.
                                mazraeeEntesab.StstusEntesabMazareeManage = true;
                                mazraeeEntesab.UserEntesabMazraeeID = 0;
                                mazraeeEntesab.StartEntesabMazareeManageDate = DateTime.Now;
                                mazraeeEntesab.UserID = iduser;
                                mazraeeEntesab.YearZeraee = _year;
                                mazraeeEntesab.IDMazareeKshtShodeh = idMazraee;

                                // Saving after every pair means a later failure does not undo
                                // earlier inserts.
                                _contecxt.save();
                            }

                        }

                    }
                    // Both branches redirect to the history of model.UserID, so an invalid model
                    // returns without saving anything.
                    return RedirectToAction("MazraeeHistoriList", new { userId = model.UserID });

                }
                return RedirectToAction("MazraeeHistoriList", new { userId = model.UserID });

            }
            catch (Exception)
            {

                throw;

            }
        }
        [HttpGet]
        public IActionResult MazraeeHistoriList(string userId, string YearZeraee)
        {
            if (userId == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var result = _contecxt.MazraeeManageEntesabUW.Get(uj => uj.UserID == userId && uj.YearZeraee == _year ,null, "MazareeBankDashtAndAyesh_fk");
     
            ViewBag.year = _year;
            if (!string.IsNullOrEmpty(_year))
            {
                result = result.Where(r => r.YearZeraee == _year).ToList();
            }
            ViewBag.userId = userId;
            return View(result);
        }
        [HttpGet]
        public IActionResult DeleteMazraeeEntesabToUser(int UserEntesabMazraeeID, string userId)
        {

            // 0 is what model binding yields when the parameter is missing or not an integer, so
            // it is treated as no record chosen.
            if (UserEntesabMazraeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.UserEntesabMazraeeID = UserEntesabMazraeeID;
            ViewBag.userId = userId;

            // Returns only the confirmation partial; the delete itself happens in the POST action,
            // which requires the anti-forgery token.
            return PartialView("_delMazraeefromuser");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteMazraeeEntesabToUserPost(int UserEntesabMazraeeID, string userId)
        {

            if (UserEntesabMazraeeID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            // Deletion is handed to the user-job repository by assignment id, and the redirect
            // then shows the remaining history for userId.
            _userMazraeereposetory.DeleteMazraeeFromUser(UserEntesabMazraeeID);
            return RedirectToAction("MazraeeHistoriList", new { userId = userId });


        }
    }
}
