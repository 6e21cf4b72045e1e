/*
 * Admin-area MVC controller that assigns a unit price and contract volume for one operation to one
 * or more chosen contractors. Index pages the contractor search results in blocks of 2000. The add
 * form's GET actions fill the dropdown lists in ViewBag and carry the comma-separated contractor
 * IDs through to the view. The POST action splits those IDs and creates one row per contractor,
 * skipping any contractor that already has a row for that operation and year. Every outcome
 * redirects back to the add form with a msg or msgError parameter.
 */
using AutoMapper;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers.Component
{
    [Area("AdminArea")]
    public class GheymatGharadadHajmOperationController : Controller
    {
        /// <summary>
        /// Unit of work exposing the GheymatGharadadHajmOperation, operation and unit repositories,
        /// plus save.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly IMapper _mapper;
        /// <summary>
        /// Raw database context, used here only by getOperation.
        /// </summary>
        private readonly ApplicationDbContex _db;
        private readonly ILetterRepository _Ileeters;



        public GheymatGharadadHajmOperationController(ILetterRepository Ileeters, IUnitOfWork context, IMapper mapper, ApplicationDbContex db)
        {
            _context = context;
            _mapper = mapper;
            _db = db;
            _Ileeters = Ileeters;
        }

        /// <summary>
        /// Loads the full search result into memory, then slices out the requested page.
        /// </summary>
        public IActionResult Index(string inputsearch = "", int page = 1)
        {
            #region paging items
            var listPeymankar = _Ileeters.UserPeymankarSearchAsli(inputsearch).
                ToList();

            var pages = new List<SelectListItem>();
            // One page per 2000 contractors, and one more for a part-filled last page.
            var numberOfPages = (listPeymankar.Count() / 2000) + ((listPeymankar.Count() % 2000 == 0) ? 0 : 1);

            foreach (var number in Enumerable.Range(1, numberOfPages))
            {
                // The third argument marks the currently requested page as selected in the page
                // dropdown.
                pages.Add(new SelectListItem(string.Format("صفحه {0}", number), number.ToString(), number == page));
            }
            // With 4500 contractors there are 3 pages; page 3 skips 4000 rows and takes the last
            // 500.
            listPeymankar = listPeymankar.Skip(2000 * (page - 1)).Take(2000).ToList();

            #region customPagination
            ViewBag.Pages = pages;
            // Row numbering for the view continues across pages, so page 3 starts at 4001.
            ViewBag.StartIndex = (page - 1) * 2000 + 1;
            #endregion
            #endregion
            return View(listPeymankar);
        }

        [HttpGet]
        public IActionResult AddGheymatGharadadHajmOperation(string IDSelectPeymankar,int IDPeymankar,string FamilyPeymankar,string NamePeymankar, int id, string msg = null, string msgError = null)
        {
            FillComboVahed();
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            // Name and family are joined with a single space for display.
            ViewBag.FullName= NamePeymankar +" "+  FamilyPeymankar;
            ViewBag.IDSelectPeymankar = IDSelectPeymankar;
            return View();

        }
        [HttpPost]
        public IActionResult getOperation(int id)
        {
            // Returns every operation whose OpertionChartLevel equals id, shaped as id and cname
            // pairs.
            var operations = _db.Tbl_Opertion.Where(c => c.OpertionChartLevel == id).Select(c => new { id = c.OpertionChartID, cname = c.OpertionChartName }).ToList();
            return Json(new { status = "success", data = operations });
        }

        public IActionResult AddGheymatGharadadHajmOperation(string IDSelectPeymankar)
        {
            FillComboVahed();
            FillComboOperationDasteh();
            FillComboOperationZirDasteh();
            ViewBag.IDSelectPeymankar = IDSelectPeymankar;
            return View();

        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddGheymatGharadadHajmOperationSabt(GheymatGharadadHajmOperation model, string IDSelectPeymankar)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // An input of "3,7" gives two passes through the loop, one per contractor. A
                    // null or non-numeric entry throws here or in Convert.ToInt32, and the catch
                    // below handles it.
                    var peymankarIds = IDSelectPeymankar.Split(',');
                    for (int i = 0; i < peymankarIds.Length; i++)
                    {

                        // Mapping again on each pass gives every contractor its own entity
                        // instance instead of reusing the posted model.
                        var mapModel = _mapper.Map<GheymatGharadadHajmOperation>(model);
                        int idPeymankar = Convert.ToInt32(peymankarIds[i]);
                        // A duplicate is a row with the same contractor, operation and creation
                        // year.
                        var existingRows = _context.GheymatGharadadHajmOperationUW.
                            Get(r => r.IDPeymankar == idPeymankar && r.OpertionChartID == mapModel.OpertionChartID && r.YearCreate == mapModel.YearCreate);

                        if (existingRows == null || existingRows.Count() <= 0)
                        {
                            // The contractor, a zero IDMonyGharadad and DroftType 1 are set before
                            // save runs. Saving happens once per contractor, so rows saved before
                            // a later exception stay saved.
                            _context.GheymatGharadadHajmOperationUW.Create(mapModel);
                            mapModel.IDMonyGharadad = 0;
                            mapModel.IDPeymankar = idPeymankar;
                            mapModel.DroftType = 1;
                            _context.save();
                        }

                    }

                }
                else
                {
                    // These checks only pick the message; if none matches, a general error
                    // message is shown.
                    if (model.OpertionChartID == 0)
                    {
                        return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                        {
                            msgError = "ثبت نشد... کاربر گرامی عملیات مورد نیاز را انتخاب کنید"
                        });
                    }
                    // -1 is the ID of the placeholder entry that FillComboVahed puts at the top of
                    // the unit list.
                    if (model.IDVahed == -1)
                    {
                        return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                        {
                            msgError = "ثبت نشد... کاربر گرامی نام واحد محاسباتی را وارد کنید"
                        });
                    }
                    if (model.MonyGheymatVahed==0)
                    {
                        return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                        {
                             msgError = "ثبت نشد... کاربر گرامی قیمت واحد را وارد کنید"
                        });
                    }
                    if (model.HajmGharadad==0)
                    {
                        return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                        {
                             msgError = "ثبت نشد... کاربر گرامی حجم قراداد را وارد کنید"
                        });
                    }
                    return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                    {
                        msgError = "با توجه به خطاهای قبلی، مجدداً پیمانکاران را انتخاب و فیلدهای مورد نیاز را تکمیل نمایید  !"
                    });
                    
                }
                // This success message is shown even when every contractor already had a matching
                // row and nothing was created.
                return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", 
                new
                {
                    msg = "تخصیص قیمت ها با موفقیت ثبت گردید !"
                });
            }
            catch (Exception)
            {

                // Any exception ends here with the same message as the general validation failure,
                // so the cause is not shown to the user.
                return RedirectToAction("AddGheymatGharadadHajmOperation", "GheymatGharadadHajmOperation", new
                {
                    msgError = "با توجه به خطاهای قبلی، مجدداً پیمانکاران را انتخاب و فیلدهای مورد نیاز را تکمیل نمایید  !"
                });
            }
        
        }
        public void FillComboOperationDasteh()
        {
            // The top-level operation list is limited to the seven listed OpertionChartID values.
            var patternListOperation = _context.opertionUW.Get(p=>p.OpertionChartID == 4 || p.OpertionChartID == 3 || p.OpertionChartID == 2 || p.OpertionChartID == 38 || p.OpertionChartID == 26 || p.OpertionChartID == 37 || p.OpertionChartID == 48).ToList();

            var placeholder = new Operation()
            {
                OpertionChartID = -1,
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید"
            };
            // Putting the placeholder at index 0 makes the dropdown open on a prompt whose ID is
            // -1 rather than on a real operation.
            patternListOperation.Insert(0, placeholder);
            ViewBag.patternlistOperationDasteh = patternListOperation;
        }
        public void FillComboOperationZirDasteh()
        {
            // The sub-operation list includes every operation, unfiltered, behind the same -1
            // placeholder.
            var patternListOperation = _context.opertionUW.Get().ToList();

            var placeholder = new Operation()
            {
                OpertionChartID = -1,
                OpertionChartName = "کاربر گرامی لطفاً عملیات مورد نظر را انتخاب نمایید"
            };
            patternListOperation.Insert(0, placeholder);
            ViewBag.patternlistOperationZirDasteh = patternListOperation;
        }
        public void FillComboVahed()
        {
            // Every unit is listed, with a -1 placeholder first. The POST action checks for that
            // value to detect that no unit was chosen.
            var patternListVahed = _context.VahedUW.Get().ToList();

            var placeholder = new Vahed()
            {
                IDVahed = -1,
                NameVahed = "کاربر گرامی لطفاً واحد محاسباتی عملیات را انتخاب نمایید"
            };
            patternListVahed.Insert(0, placeholder);
            ViewBag.patternlistVahed = patternListVahed;
        }

    }
}
