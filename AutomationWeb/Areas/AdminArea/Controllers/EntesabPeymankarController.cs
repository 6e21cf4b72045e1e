/*
 * Manages which contractors are assigned to farming operations in the admin area. Index lists
 * contractors in pages of 2000 rows. The GET assignment actions build the operation tree as JSON,
 * and the POST action creates one active assignment per selected contractor unless one already
 * exists. The history list shows one contractor's assignments. The delete pair first returns a
 * confirmation partial, then removes the assignment through the job repository and returns to that
 * history.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]

    public class EntesabPeymankarController : Controller
    {
        /// <summary>
        /// Unit of work that supplies the operation and assignment repositories; save() commits the
        /// changes made through them.
        /// </summary>
        private readonly IUnitOfWork _contecxt;
        private readonly ILetterRepository _Ileeters;
        private readonly IMapper _mapper;
        /// <summary>
        /// Used only by the delete POST action.
        /// </summary>
        private readonly IUserJobRepository _userjobreposetory;
        public EntesabPeymankarController(ILetterRepository Ileeters, IUnitOfWork contecxt, IMapper mapper, IUserJobRepository userjobreposetory)
        {
            _contecxt = contecxt;
            _Ileeters = Ileeters;
            _userjobreposetory = userjobreposetory;
            _mapper = mapper;
        }
        public IActionResult Index(string inputsearch = "", int page = 1)
        {
            List<PeymankarUserViewModel> peymankarList = _Ileeters.UserPeymankarSearchAsli(inputsearch);
            List<SelectListItem> pages = new List<SelectListItem>();
            // The page count is the row count divided by 2000, rounded up: 4500 rows give 2 + 1 =
            // 3 pages, and an empty result gives no pages. The requested page is marked as
            // selected.
            foreach (var item in Enumerable.Range(1, (peymankarList.Count() / 2000) + (peymankarList.Count() % 2000 == 0 ? 0 : 1)))
                pages.Add(new SelectListItem($"صفحه {item}", item.ToString(), item == page));
            peymankarList = peymankarList.Skip(2000 * (page - 1)).Take(2000).ToList();
            ViewBag.Pages = pages;
            // One-based number of the first row shown, so page 2 starts at 2001.
            ViewBag.StartIndex = (page - 1) * 2000 + 1;
            return View(peymankarList);
        }


        [HttpGet]

        public IActionResult AddEntesabToPeymankar(string IDSelectPeymankar, int IDPeymankar, string NamePeymankar, string FamilyPeymankar)
        {
            List<TreeViewModel> tree = new List<TreeViewModel>();
            // Fixed root node; operations whose level is 1 hang under it.
            tree.Add(new TreeViewModel { id = "1", text = "عملیات های کشاورزی", parent = "#" });

            var operations = _contecxt.opertionUW.Get(j => j.OpertionChartLevel != 0);
            foreach (var item in operations)
            {
                // Level 0 rows are left out, and each node's parent is its OpertionChartLevel, so
                // the level column holds the parent's chart ID.
                tree.Add(new TreeViewModel { id = item.OpertionChartID.ToString(), parent = item.OpertionChartLevel.ToString(), text = item.OpertionChartName.ToString() });
            }
            ViewBag.fullName = NamePeymankar + " " + FamilyPeymankar;
            ViewBag.IDSelectPeymankar = IDSelectPeymankar;
            ViewBag.IDPeymankar = IDPeymankar;
            ViewBag.JobJson = JsonConvert.SerializeObject(tree);
            return View();
        }

        [HttpGet]
        public IActionResult EntesabHistoriList(int IDPeymankar)
        {
            // There is no status filter, so ended assignments are listed along with active ones.
            var EntesabPeymkarhistori = _contecxt.EntesabPeymankarUW.Get(uj => uj.IDPeymankar == IDPeymankar, null, "Operation_fk");
            ViewBag.IDPeymankar = IDPeymankar;
            return View(EntesabPeymkarhistori);
        }



        /// <summary>
        /// Builds the same tree as the GET overload above, but passes only the selected IDs, with
        /// no name and no single contractor ID.
        /// </summary>
        public IActionResult AddEntesabToPeymankar(string IDSelectPeymankar)
        {  
            List<TreeViewModel> tree = new List<TreeViewModel>();
            tree.Add(new TreeViewModel { id = "1", text = "عملیات های کشاورزی", parent = "#" });

            var operations =_contecxt.opertionUW.Get(j=>j.OpertionChartLevel != 0);
            foreach (var item in operations)
            {
                tree.Add(new TreeViewModel { id = item.OpertionChartID.ToString(), parent= item.OpertionChartLevel.ToString(), text= item.OpertionChartName.ToString() });
            }
            ViewBag.IDSelectPeymankar = IDSelectPeymankar;
            ViewBag.JobJson = JsonConvert.SerializeObject(tree);
            return View();
        }



        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddEntesabToPeymankarSabt(EntesabPeymankar model,string IDSelectPeymankar)
        {
            try
            {
                // IDSelectPeymankar is a comma-separated ID list such as "12,15". A null value
                // throws here and a non-numeric entry throws in Convert.ToInt32; the catch
                // rethrows both.
                string[] ID_Peymankar = IDSelectPeymankar.Split(',');

                // When the model is invalid nothing is saved, yet the redirect to Index still
                // happens.
                if (ModelState.IsValid)
                {
                    for (int i = 0; i < ID_Peymankar.Length; i++)
                    {
                        // A fresh mapped copy is made for each contractor, so each saved row is a
                        // separate entity.
                        var entesabPeymankar = _mapper.Map<EntesabPeymankar>(model);
                        int idPeymankar = Convert.ToInt32(ID_Peymankar[i]);
                        var existingEntesabs = _contecxt.EntesabPeymankarUW.Get(r => r.IDPeymankar == idPeymankar && r.OperitionID == entesabPeymankar.OperitionID && r.StstusEntesabPeymankar);
                        // Skips any contractor who already has an active assignment to the same
                        // operation, so repeated posts create no duplicates.
                        if (existingEntesabs == null || existingEntesabs.Count() <= 0)
                        {
                            _contecxt.EntesabPeymankarUW.Create(entesabPeymankar);
                            entesabPeymankar.StstusEntesabPeymankar = true;
                            // Cleared so the copy does not carry a key that was posted with the
                            // model.
                            entesabPeymankar.EntesabPeymanKarID = 0;
                            entesabPeymankar.PeymankarStartDate = DateTime.Now;
                            entesabPeymankar.IDPeymankar = Convert.ToInt32(ID_Peymankar[i]);
                            entesabPeymankar.OperitionID = model.OperitionID;
               
                            // Commits once for each created assignment, not once for the whole
                            // list.
                            _contecxt.save();
                        }
                    }

                }


                return RedirectToAction("Index");

            }
            catch (Exception)
            {
                throw;
            }
        }
       
        [HttpGet]
        public IActionResult DeleteEntesabPeymankar(int EntesabPeymanKarID,int IDPeymankar)
        {
            // Zero means no assignment was chosen, so the user is sent to the error page.
            if (EntesabPeymanKarID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            ViewBag.EntesabPeymanKarID = EntesabPeymanKarID;
            ViewBag.IDPeymankar = IDPeymankar;
            return PartialView("_delEntesabPeymankar");
        }
        [HttpPost]
        [ValidateAntiForgeryToken]

        public IActionResult DeleteEntesabPeymankar(int EntesabPeymanKarID, string IDPeymankar)
        {
            if (EntesabPeymanKarID == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            _userjobreposetory.DeleteJobFromPeymankar(EntesabPeymanKarID);

            // IDPeymankar arrives as a string and is passed back as a route value, so the history
            // list reloads for the same contractor.
            return RedirectToAction("EntesabHistoriList", new { IDPeymankar });
        }

    }
}
