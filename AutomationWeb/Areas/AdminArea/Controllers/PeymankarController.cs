/*
 * Admin-area MVC controller for contractor (Peymankar) records: a paged list, add, edit, details,
 * activate/deactivate and delete. Reads and writes go through the unit of work's peymankaruserUW
 * repository and commit with save(). The raw context is used only for the duplicate
 * contract-number check. Add and edit forms get their dropdown lists from the three FillCombo
 * methods, which put them in ViewBag. They must run on every request that renders a form. The
 * signature image is uploaded separately through UploadImageFile, and its path string comes back
 * in newSignaturepathname when the form is posted.
 */
using AutomationWeb.CommenLayer.Services;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using AutomationWeb.DataModelLayer.Services;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class PeymankarController : Controller
    {
        private readonly AutomationWeb.CommenLayer.Services.IUploadFiles _upload;
        private readonly IMapper _mapper;
        /// <summary>
        /// Unit of work that exposes the entity repositories used here. Nothing is written to the
        /// database until save() is called.
        /// </summary>
        private readonly IUnitOfWork _context;
        private readonly IRoleRepository _irr;
        private readonly ILetterRepository _Ileeters;
        /// <summary>
        /// The DbContext used directly, only to query Tbl_PeymankarUser by contract number before
        /// an insert.
        /// </summary>
        ApplicationDbContex _db;

        public PeymankarController(ILetterRepository Ileeters, IUploadFiles upload, IMapper mapper, IUnitOfWork context, IRoleRepository irr,ApplicationDbContex db)
        {
            _upload = upload;
            _mapper = mapper;
            _context = context;
            _Ileeters = Ileeters;
            _irr = irr;
            _db = db;
        }
        /// <summary>
        /// Filters contractors by inputsearch, builds one page option per 10 rows and returns only
        /// the requested page.
        /// </summary>
        public IActionResult Index(string inputsearch="",int page=1)
        {
            List<PeymankarUserViewModel> peymankarUsers = _Ileeters.UserPeymankarSearchAsli(inputsearch);
            List<SelectListItem> items = new List<SelectListItem>();
            int from = 1;
            int selectedPage = page;
     
            // This is ceiling division. For example, 23 rows give 2 + 1 = 3 pages, and 20 rows
            // give exactly 2. With no rows it is 0, so the page list is empty.
            int to = (peymankarUsers.Count() / 10) +(peymankarUsers.Count() % 10 == 0 ? 0 : 1);
           
            
            // Range takes a start and a count. Because the start is 1, the count equals the last
            // page number, so this yields 1..to.
            foreach (int i in Enumerable.Range(from, to))
            {
                items.Add(new SelectListItem(string.Format("صفحه {0}", i), i.ToString(), selectedPage == i));
            }
           
                // For page 2 this skips 10 and takes 10, giving rows 11–20. StartIndex then
                // becomes 11, which the view can use to number rows across pages.
                peymankarUsers = peymankarUsers.Skip((page - 1) * 10).Take(10).ToList();
            ViewBag.Pages = items;
            ViewBag.StartIndex = (page - 1) * 10 + 1;
            return View(peymankarUsers);
        }


        #region AddPeymankar :
        [HttpGet]
        public IActionResult AddPeymankar(string msg=null,string msgError=null)
        {
            ViewBag.Message = msg;
            ViewBag.MessageError = msgError;
            FillComboDastgah();
            FillComboOffice();
            FillComboNoeeMojri();
            return View();
        }
        /// <summary>
        /// Loads every NoeeMojri and puts a prompt item with id -1 at index 0. A form posted
        /// without a choice therefore sends -1.
        /// </summary>
        public void FillComboNoeeMojri()
        {
            List<NoeeMojri> patternlistNoeeMojri = _context.NoeeMojriUW.Get().ToList();
            NoeeMojri pattern = new NoeeMojri() { IDNoeeMojri = -1, NameNoeeMojri = "کاربر گرامی لطفاً نوع مجری مورد نظر را وارد نمایید" };
            patternlistNoeeMojri.Insert(0, pattern);
            ViewBag.patternlistNoeeMojri = patternlistNoeeMojri;
        }
        /// <summary>
        /// Same pattern for offices. The -1 placeholder goes first, and the list is stored in
        /// ViewBag for the form's dropdown.
        /// </summary>
        public void FillComboOffice()
        {
            List<Office> patternlistOffice = _context.officeUW.Get().ToList();
            Office pattern = new Office() { OfficeChartID = -1, OfficeChartName = "کاربر گرامی لطفاً اداره مورد نظر را وارد نمایید" };
            patternlistOffice.Insert(0, pattern);
            ViewBag.patternlistOffice = patternlistOffice;
        }
        /// <summary>
        /// Same pattern for Dastgah entries, with a -1 placeholder at the top.
        /// </summary>
        public void FillComboDastgah()
        {
            List<Dastgah> patternlistDastgah = _context.DastgahUW.Get().ToList();
            Dastgah pattern = new Dastgah() { IDNameDastgah = -1, NameDastgah = "کاربر گرامی لطفاً ادوات مورد نظر را وارد نمایید" };
            patternlistDastgah.Insert(0, pattern);
            ViewBag.patternlistDastgah = patternlistDastgah;
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult AddPeymankar(PeymankarUser model,string newSignaturepathname)
        {
            try
            {     
                
               // The signature check runs before model validation, so a missing upload path is
               // reported even when other fields are invalid.
               if(newSignaturepathname ==null)
                {
                    return RedirectToAction("AddPeymankar", "Peymankar", new { msgError = "کاربر گرامی ابتدا امضاء راانتخاب سپس حتماً دکمه آپلود را فشار دهید !" });
                }

                if (ModelState.IsValid)
                {
                  // Rejects a second contractor with the same NumberGharadad. The check runs
                  // before mapping so nothing is created on a duplicate.
                  var  existingPeymankar =     _db.Tbl_PeymankarUser.Where(c => c.NumberGharadad == model.NumberGharadad).FirstOrDefault();
                    if (existingPeymankar != null)
                    {
                        return RedirectToAction("AddPeymankar", "Peymankar", new { msgError = "کاربر گرامی شماره قرارداد تکراری و قبلا در سامانه ثبت شده است !" });
                    }
                    PeymankarUser peymankar = _mapper.Map<PeymankarUser>(model);
                    _context.peymankaruserUW.Create(peymankar);
                    // Activity, signature path and SabtDate are set on the same instance passed to
                    // Create, before save() commits it. New contractors always start active (1).
                    peymankar.Activity = 1;
                    peymankar.SignatursePeymankarPath = newSignaturepathname;
                    // The registration date is stored as the server's local time formatted as a
                    // string.
                    peymankar.SabtDate = System.DateTime.Now.ToString();
                    _context.save();
                    return RedirectToAction("AddPeymankar", "Peymankar", new { msg = "پیمانکار با موفقیت ثبت گردید !" });
                }
                return RedirectToAction("AddPeymankar", "Peymankar", new { msgError = "کاربر گرامی اطلاعات ثبت نشد !" });
            }
            catch
            {
                return RedirectToAction("AddPeymankar", "Peymankar", new { msgError = "عدم ارتباط با دیتابیس !" });
            }
        }

        /// <summary>
        /// Hands the uploaded files and target folder to UploadFileFunc and returns its path result
        /// as JSON. The form later posts a path string as newSignaturepathname.
        /// </summary>
        public IActionResult UploadImageFile(IEnumerable<IFormFile> filearray, string path)
        {
            var returnPath = _upload.UploadFileFunc(filearray, path);
            return Json(new { status = "succsess", returnPath });
        }
        #endregion AddPeymankar :

        #region EditPeymankar : 
        [HttpGet]
        public IActionResult EditPeymankar(int IDPeymankar, int OfficeChartID, int IDNameDastgah, int IDNoeeMojri, string p1)
        {
            // The combos are filled before the id check, so the ViewBag lists exist whichever view
            // is rendered.
            FillComboDastgah();
            FillComboOffice();
            FillComboNoeeMojri();
            if (IDPeymankar == 0)
                return RedirectToAction("ErrorView", "Home");


            PeymankarUser model = _context.peymankaruserUW.GetById(IDPeymankar);
            // When no record matches the id, the mapped view model is null and the form is
            // rendered without a model.
            var viewModel = _mapper.Map<PeymankarUserViewModel>(model);
            if (viewModel != null)
            {
                return View(viewModel);
            }
            return View();

        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult EditPeymankar(PeymankarUser model, int OfficeChartID, int IDNameDastgah, int IDNoeeMojri, string newSignaturepathname)
        {
            // The posted path always replaces the stored signature path, including when the field
            // comes back null.
            model.SignatursePeymankarPath = newSignaturepathname;
            if (ModelState.IsValid)
            {
                PeymankarUser peymankar = _mapper.Map<PeymankarUser>(model);
                // Every successful edit sets Activity to 1, so saving a deactivated contractor
                // makes it active again.
                peymankar.Activity = 1;

                _context.peymankaruserUW.Update(peymankar);
                _context.save();
                return RedirectToAction("Index");
            }
            // ViewBag does not survive between requests, so an invalid post must rebuild the
            // dropdowns before redisplaying the form.
            FillComboDastgah();
            FillComboOffice();
            FillComboNoeeMojri();
            return View(_mapper.Map<PeymankarUserViewModel>(model));
        }

        #endregion EditPeymankar :

        #region Active OR DeActive Status Peymankar : 
        [HttpGet]
        public IActionResult ActiveOrDeActivePeymankar(int IDPeymankar, byte Activity)
        {
            PeymankarUser model = _context.peymankaruserUW.GetById(IDPeymankar);
            if (model == null)
                return RedirectToAction("ErrorView", "Home");
            // The dialog theme and title follow the stored Activity. A value of 1 offers
            // deactivation in red; any other value offers activation in green.
            if (model.Activity == 1)
            {
                ViewBag.theme = "darkRed";
                ViewBag.ViewTitle = "غیر فعال کردن پیمانکار";
                return PartialView("_activeOrDeActivePeymankar", model);
            }
            else
            {
                ViewBag.theme = "darkGreen";
                ViewBag.ViewTitle = " فعال کردن پیمانکار";
                return PartialView("_activeOrDeActivePeymankar", model);
            }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult ActiveOrDeActivePeymankarPost(int IDPeymankar, byte Activity)
        {
            try
            {
                // The toggle is driven by the posted Activity, not the stored one. A value of 1
                // becomes 0, and anything else becomes 1.
                if (Activity == 1)
                {
                    // If the id matches no record, the assignment below throws and the catch sends
                    // the user to ErrorView.
                    PeymankarUser peymankar = _context.peymankaruserUW.GetById(IDPeymankar);
                    peymankar.Activity = 0;
                    _context.peymankaruserUW.Update(peymankar);
                    _context.save();
                }
                else
                {
                    PeymankarUser peymankar = _context.peymankaruserUW.GetById(IDPeymankar);
                    peymankar.Activity = 1;
                    _context.peymankaruserUW.Update(peymankar);
                    _context.save();
                }
                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("ErrorView", "Home");
            }
        }
        [HttpGet]
        public IActionResult PeymankarDetails(int IdPeymankar)
        {
           // Passes the record straight to the view, which receives null when the id matches
           // nothing.
           PeymankarUser model = _context.peymankaruserUW.GetById(IdPeymankar);
           

            return View(model);
        }
        #endregion Active OR DeActive Status Peymankar : 


        //*************************************Delete Action : ***************************************
        #region  Delete :
        [HttpGet]
          public IActionResult Delete(int IDPeymankar)
          {
              if (IDPeymankar == 0)
                  return RedirectToAction("ErrorView", "Home");

              PeymankarUser model = _context.peymankaruserUW.GetById(IDPeymankar);
              if (model == null)
                  return RedirectToAction("ErrorView", "Home");

              // The id is placed in ViewBag so the confirmation partial can post it back to
              // DeletePey.
              ViewBag.IDPeymankar = IDPeymankar;

              return PartialView("_deletePeymankar", model);
          }



          [HttpPost]
          [ValidateAntiForgeryToken]
          public IActionResult DeletePey(int IDPeymankar)
          {
              try
              {
                  if (IDPeymankar == 0)
              return RedirectToAction("ErrorView", "Home");


          // Id 0 is rejected above. Any failure in the delete or the save is caught and redirected
          // to ErrorView.
          _context.peymankaruserUW.DeleteById(IDPeymankar);
                  _context.save();
                  
                  return RedirectToAction("Index");
              }
              catch
              {
                  return RedirectToAction("ErrorView", "Home");
              }
          }

    
        #endregion Delete :
    }

}
