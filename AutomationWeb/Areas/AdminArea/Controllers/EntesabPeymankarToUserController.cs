/*
 * An admin-area MVC controller that lists users, lets an admin pick Peymankar records for one or
 * more selected users, and stores each new user–Peymankar Entesab row. It also shows a user's
 * Entesab history and deletes entries from it. Index and both AddEntesabToUser actions load the
 * whole search result, cut one page out of it in memory, and put the page list and first row
 * number into ViewBag. AddEntesabToUserSabt writes rows and then redirects to EntesabHistoriList.
 * Deletion is a GET that renders a confirmation partial, then a POST that calls the user-job
 * repository.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class EntesabPeymankarToUserController : Controller
    {
        #region ctore
        private readonly IUnitOfWork _contecxt;
        private readonly IUserJobRepository _userjobreposetory;
        private readonly ILetterRepository _Ileeters;
        private readonly IMapper _mapper;
        public EntesabPeymankarToUserController(ILetterRepository Ileeters, IMapper mapper, IUnitOfWork contecxt, IUserJobRepository userjobreposetory)
        {

            _contecxt = contecxt;
            _userjobreposetory = userjobreposetory;
            _Ileeters = Ileeters;
            _mapper = mapper;
        } 
        #endregion
        public IActionResult Index(string inputsearch = "", int page = 1)
        {
            List<UserViewModel> UserList = _Ileeters.UserManagerSearchAsli(inputsearch);
            List<SelectListItem> pages = new List<SelectListItem>();
            // The page count is the ceiling of Count/1000. For example, 2,500 users give 2 + 1 = 3
            // pages, and an empty list gives Range(1, 0), so the list has no pages. The entry
            // equal to page is marked selected.
            foreach (int x in Enumerable.Range(1, UserList.Count() / 1000 + (UserList.Count() % 1000 == 0 ? 0 : 1)))
            {
                pages.Add(new SelectListItem($"صفحه {x}", x.ToString(), x == page));

            }
            // For page 2 this skips 1,000 rows and takes the next 1,000. StartIndex then becomes
            // 1001, so the view's row numbers continue across pages.
            UserList = UserList.Skip(1000 * (page - 1)).Take(1000).ToList();
            ViewBag.Pages= pages;
            ViewBag.StartIndex = (page - 1) * 1000 + 1;
            return View(UserList);
        }
        [HttpGet]
        public IActionResult AddEntesabToUser(string UserFirstName, string UserFamily, string userId,string inputsearch = "", int page = 1 ,string IDSelectUser="")
        {
       

            #region pagination
            List<PeymankarUserViewModel> PeymankarList = _Ileeters.UserPeymankarSearchAsli(inputsearch);
            List<SelectListItem> pages = new List<SelectListItem>();
            // Same ceiling as Index but with pages of 10,000, so 25,000 Peymankar rows give 3
            // pages.
            foreach (int x in Enumerable.Range(1, PeymankarList.Count() / 10000 + (PeymankarList.Count() % 10000 == 0 ? 0 : 1)))
            {
                pages.Add(new SelectListItem($"صفحه {x}", x.ToString(), x == page));

            }
            PeymankarList = PeymankarList.Skip(10000 * (page - 1)).Take(10000).ToList();
            ViewBag.Pages = pages;
            ViewBag.StartIndex = (page - 1) * 10000 + 1;


            #endregion pagination
         
            ViewBag.userId = userId;
            // The names arrive as query values and are HTML-decoded before the view shows them.
            ViewBag.UserFirstName = HttpUtility.HtmlDecode(UserFirstName);
            ViewBag.UserFamily = HttpUtility.HtmlDecode(UserFamily);
       
            ViewBag.IDSelectUser = IDSelectUser;
            return View(PeymankarList);
        }

        public IActionResult AddEntesabToUser(string IDSelectUser, string UserFirstName, string UserFamily, string userId, string inputsearch = "", int page = 1)
        {


            #region pagination
            List<PeymankarUserViewModel> PeymankarList = _Ileeters.UserPeymankarSearchAsli(inputsearch);
            List<SelectListItem> pages = new List<SelectListItem>();
            int fromItemIdPageListe = 1;
            // The whole-page count and the remainder flag below add up to the ceiling of
            // Count/10000. For example, 20,000 rows give 2 + 0 = 2 pages and 20,001 rows give 2 +
            // 1 = 3.
            int numberOfPageListe = PeymankarList.Count() / 10000;
            int numberOfPageOperatorList;
            if ((PeymankarList.Count() % 10000) == 0)
            {
                numberOfPageOperatorList = 0;
            }
            else
            {
                numberOfPageOperatorList = 1;
            }

            IEnumerable<int> resultNumberOfPage = Enumerable.Range(fromItemIdPageListe, numberOfPageListe + numberOfPageOperatorList);
            foreach (int x in resultNumberOfPage)
            {
                pages.Add(new SelectListItem($"صفحه {x}", x.ToString(), x == page));

            }
            PeymankarList = PeymankarList.Skip(10000 * (page - 1)).Take(10000).ToList();

            ViewBag.Pages = pages;
            ViewBag.StartIndex = (page - 1) * 10000 + 1;
            #endregion pagination
            ViewBag.userId = userId;
            ViewBag.UserFirstName = HttpUtility.HtmlDecode(UserFirstName);
            ViewBag.UserFamily = HttpUtility.HtmlDecode(UserFamily);
            ViewBag.IDSelectUser = IDSelectUser;
            return View(PeymankarList);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddEntesabToUserSabt(EntesabPeymankarToUser model, int[] IDPeymankarSelect, string IDSelectUser, string userId)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    for (int i = 0; i < IDPeymankarSelect.Length; i++)
                    {
                        // IDSelectUser is a comma-separated list, and every piece, including an
                        // empty one, is used as a user id. Each selected Peymankar id is paired
                        // with each user id.
                        string[] userIds = IDSelectUser.Split(',');
                        for (int j = 0; j < userIds.Length; j++)
                        {
                            string iduser = userIds[j];
                            // A fresh entity is mapped for every pair, so each Create gets its own
                            // instance.
                            var entesabPeymankarToUser = _mapper.Map<EntesabPeymankarToUser>(model);
                            int idPeymankar = IDPeymankarSelect[i];
                            // Looks for an active row (StstusEntesab true) for the same Peymankar
                            // and user. If one exists the pair is skipped, so repeated submissions
                            // add nothing. An inactive earlier row does not block a new one.
                            var PeymankarCheckExistOrNotPeymankarUser = _contecxt.EntesabPeymankarToUserUW.Get(r => r.IDPeymankar == idPeymankar && r.UserID == iduser && r.StstusEntesab, null, "");
                            if (PeymankarCheckExistOrNotPeymankarUser == null || PeymankarCheckExistOrNotPeymankarUser.Count() <= 0)
                            {
                                _contecxt.EntesabPeymankarToUserUW.Create(entesabPeymankarToUser);
                                // These fields are set after Create but before save. The row is
                                // marked active, stamped with the current local time, and given
                                // the pair's ids.
                                entesabPeymankarToUser.StstusEntesab = true;
                                entesabPeymankarToUser.UserEntesabUserToPeymankarID = 0;
                                entesabPeymankarToUser.StartEntesabDate = DateTime.Now;
                                entesabPeymankarToUser.UserID = iduser;
                                entesabPeymankarToUser.IDPeymankar = idPeymankar;
                                // save runs once for each row created, not once per request.
                                _contecxt.save();
                            }
                        }
                    }
                    // The redirect uses model.UserID, not the userId parameter or the split ids.
                    // When the model is invalid, nothing is written and the redirect is the same.
                    return RedirectToAction("EntesabHistoriList", new { userId = model.UserID });
                }
                else
                {
                    return RedirectToAction("EntesabHistoriList", new { userId = model.UserID });
                }


            }
            catch (Exception)
            {
                throw;
            }
        }
        [HttpGet]
        public IActionResult EntesabHistoriList(string userId)
        {
            // A missing userId goes to the shared error view instead of listing every row.
            if (userId == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            // Returns all of the user's rows, active or not, with PeymankarUser_fk included for
            // display.
            var model = _contecxt.EntesabPeymankarToUserUW.Get(uj => uj.UserID == userId, null, "PeymankarUser_fk");
            ViewBag.userId = userId;
            return View(model);

        }
        [HttpGet]
        public IActionResult DeleteEntesabToUser(int UserEntesabUserToPeymankarID, int IDPeymankar, string userId)
        {
            // An id of 0 is treated as absent, since the binder yields 0 when the value is missing
            // or unparsable.
            if (UserEntesabUserToPeymankarID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.UserEntesabUserToPeymankarID = UserEntesabUserToPeymankarID;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.userId = userId;
            // The partial gets the ids through ViewBag so its confirmation form can post them
            // back.
            return PartialView("_delEntesabHistoriList");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]

        public IActionResult DeleteEntesabToUser(int UserEntesabUserToPeymankarID, string userId)
        {
            if (UserEntesabUserToPeymankarID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            // Deletion is keyed only by the Entesab row id. userId is used just to return to that
            // user's history.
            _userjobreposetory.DeleteOprationFromUser(UserEntesabUserToPeymankarID);
            return RedirectToAction("EntesabHistoriList", new { userId = userId });


        }
    }
}
