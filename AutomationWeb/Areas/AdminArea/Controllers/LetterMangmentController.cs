/*
 * Serves the admin-area letter composing screens. The GET shows the compose form with any reply
 * context in ViewBag. Partial lists and a subject search supply stored form templates: those with
 * AdminStrativeFormTypeLetter true are shown to everyone, and those with false only to their
 * owner. The upload action stores an attachment and returns its stored name, which the client
 * posts back as newfilePathName when it saves the letter.
 */
using AutomationWeb.CommenLayer.Services;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.CommonLayer.ServiceResponses;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using System;
using AutoMapper;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.SignalR;
using Stimulsoft.Base;
using AutomationWeb.DataModelLayer.Repository;
using System.Linq.Expressions;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class LetterMangmentController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IUnitOfWork _context; 
        private readonly UserManager<ApplicationUsers> _usermanager;
        private readonly IUploadFiles _upload;
        public LetterMangmentController(IUploadFiles upload, UserManager<ApplicationUsers> usermanager, IMapper mapper, IUnitOfWork context)
        {
            _context = context;
            _mapper = mapper;
            _usermanager = usermanager;
            _upload = upload;
        }
        /// <summary>
        /// LetterType 2 marks a reply. MainLetterID, LetterNo and LetterDate describe the letter
        /// being answered and are kept in ViewBag so the form can post them back.
        /// </summary>
        [HttpGet]
        public IActionResult CreateLetter(byte LetterType = 1,int MainLetterID = 0, string LetterNo="",string  LetterDate="")
        {
            if (LetterType == 2)
                ViewBag.msg = "پاسخ با شماره نامه " + LetterNo + " تاریخ " + LetterDate;
            ViewBag.LetterType = LetterType;
            ViewBag.MainLetterID = MainLetterID;
            ViewBag.LetterNo = LetterNo;
            ViewBag.LetterDate = LetterDate;
            return View();

        }
        [HttpGet]
        public IActionResult AutomationFormList()
        {
            List<AdminStrativeFormLetter> list = _context.AdminStrativeFormLetterUW.Get(a=>a.AdminStrativeFormTypeLetter==true).ToList();
            return PartialView("_automationFormList", list);

        }
        [HttpGet]
        public IActionResult DefaultFormList()
        {

            // Only templates owned by the signed-in user are listed, matched by the Identity user
            // id taken from the request principal.
            var list = _context.AdminStrativeFormLetterUW.Get(a => a.AdminStrativeFormTypeLetter == false && a.UserID== _usermanager.GetUserId(this.HttpContext.User)).ToList();

            return PartialView("_defaultFormList", list);

        }
        /// <summary>
        /// filesize is the value the caller sends, not a measured size. A value of 512000 or more
        /// is rejected with "badsize" before anything is stored, so 600000 fails and 511999
        /// proceeds.
        /// </summary>
        public IActionResult UploadAttachFile( IEnumerable<IFormFile> filearray, string path, long filesize)
        {
            if (filesize >= 512000)
                return Json(new ErrorResponse<string>("badsize"));
            ApplicationUsers user = _context.userManagerUW.GetById(_usermanager.GetUserId(HttpContext.User));
            // The returned stored name goes back in the success response so the client can submit
            // it with the letter.
            string storedFileName = _upload.UploadAttachmenrFunc(filearray, path, user.UserName);
            return Json(new SuccessResponse<string, string>("succsess", storedFileName));
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult CreateLetter(LetterViewModel model,string newfilePathName, string LetterNo, string LetterDate)
        {
            if (ModelState.IsValid)
            {
                if (model.ReplyStatus == 1)
                {
                    // When ReplyStatus is 1, the entered Shamsi reply date is replaced by its
                    // Gregorian equivalent as a string before mapping.
                    model.ReplyDate = AutomationWeb.CommonLayer.PublicClass.ConvertDateTime.ConvertShamsiToMiladi(model.ReplyDate).ToString();
                }
                //نام فایل اتچمنت جامع
                if (model.AttachmentStatus == 1)
                {
                    // The uploaded file name is attached only when AttachmentStatus is 1;
                    // otherwise the posted field is left as it came.
                    model.LetterAttachmentFile = newfilePathName;
                }
                //پر شدن دیتا دی بی
                model.UserID = _usermanager.GetUserId(this.HttpContext.User);
                model.LetterCreateDate = DateTime.Now;
                _context.LetterUW.Create(_mapper.Map< Letter>(model));
                // Create only stages the entity, and save commits it before the redirect to the
                // draft list.
                _context.save();
                return RedirectToAction("Index", "Draft");
            }
            // On validation failure the reply context is restored as in the GET, so the
            // redisplayed form keeps its mode and caption.
            ViewBag.LetterType = model.LetterType;
            ViewBag.MainLetterID = model.MainLetterID;
            ViewBag.LetterNo = LetterNo;
            ViewBag.LetterDate = LetterDate;
            if (model.LetterType == 2)
                ViewBag.msg = "پاسخ با شماره نامه " + LetterNo + " تاریخ " + LetterDate;
            return View(model);
        }
        [HttpGet]
        public IActionResult SearchInSubject(string term)
        {
            try
            {
                // Returns only the titles of the user's own templates that contain term. Any
                // exception is turned into an empty 400 response.
                List<string> list = _context.AdminStrativeFormLetterUW
                    .Get(a => a.AdminStrativeFormTitleLetter.Contains(term) && a.UserID == _usermanager.GetUserId(HttpContext.User)).Select(a => a.AdminStrativeFormTitleLetter).ToList();
                return Ok(list);
            }
            catch
            {
                return BadRequest();
            }

        }

    }
}
