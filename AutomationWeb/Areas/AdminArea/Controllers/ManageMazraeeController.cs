/*
 * Admin-area MVC controller that shows MazareeManage records as a tree and lets an admin add and
 * edit them. Index builds a flat list of tree nodes, serializes it to JSON and hands it to the
 * view through ViewBag. The add and edit POST actions map the posted view model to the entity with
 * AutoMapper, write it through the unit of work, call save, and redirect back to Index. An invalid
 * model redisplays the form instead.
 */
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.Extensions.Hosting;
using System.IO;
using AutomationWeb.DataModelLayer.Entities;
using Microsoft.AspNetCore.Authorization;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class ManageMazraeeController : Controller
    {
        private readonly IUnitOfWork _context;
        private readonly IMapper _mapper;

        public ManageMazraeeController(IUnitOfWork context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }
        public IActionResult Index()
        {
            #region Leveling
            List<TreeViewModel> treeNodes = new List<TreeViewModel>();

            // The fixed root node uses id "1" and parent "#" to mark it as the top node.
            treeNodes.Add(new TreeViewModel() { id = "1", text = "مدیریت مزارع", parent = "#" });

            // Records with MazareeLevel 0 are skipped. Each other record's parent is its
            // MazareeLevel, so level 1 hangs under the root "1", and level 5 hangs under the node
            // whose IDMazraeeManage is 5.
            foreach (var item in _context.MazareeManageUW.Get(j => j.MazareeLevel != 0).ToList())
            {

                treeNodes.Add(new TreeViewModel()
                {
                    id = item.IDMazraeeManage.ToString(),
                    parent = item.MazareeLevel.ToString(),
                    text = item.NumberMazraee.ToString()
                });
            }

            ViewBag.OpertionJson = JsonConvert.SerializeObject(treeNodes);

            #endregion

            return View();
        }

        [HttpGet]
        public IActionResult AddManageMazraee(int id,string parentname)
        {
            // The parent's id and name go to the form through ViewBag, not through a model.
            ViewBag.parentname = parentname;
            ViewBag.id= id;
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddManageMazraee(MazraeeManageViewModel model)
        {
            if (ModelState.IsValid)
            {
                MazareeManage mazraeeManage = _mapper.Map<MazareeManage>(model);
                _context.MazareeManageUW.Create(mazraeeManage);
                _context.save();

                return RedirectToAction("Index");
            }

            return View(model);
        }

        [HttpGet]
        public IActionResult EditManageMazraee(int id, string parentname)
        {
            // Id 0 never reaches the lookup; it goes to Home's ErrorView.
            if (id==0)
            {
                return RedirectToAction("ErrorView", "Home");
            }

            MazareeManage mazraeeManage = _context.MazareeManageUW.GetById(id);
            MazraeeManageViewModel model = _mapper.Map<MazraeeManageViewModel>(mazraeeManage);

            // When no record has this id, the view is rendered without a model.
            if (model!=null)
            {
                return View(model);
            }
            return View();
     

        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult EditManageMazraee(MazraeeManageViewModel model)
        {
            if (ModelState.IsValid)
            {

                // The entity's key comes only from the posted model, so the form must send it back
                // for Update to target the right row.
                MazareeManage mazraeeManage = _mapper.Map<MazareeManage>(model);

                _context.MazareeManageUW.Update(mazraeeManage);

                _context.save();

                return RedirectToAction("Index");

            }

            return View(model);
        }


    }
}
