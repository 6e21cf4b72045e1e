using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    /// <summary>
    /// My draft letters (CreateLetter saves there) and their sending to posts of the org chart.
    /// </summary>
    [Area("AdminArea")]
    public class DraftController : Controller
    {
        private readonly IUnitOfWork _context;
        private readonly ILetterRepository _iletter;
        private readonly UserManager<ApplicationUsers> _usermanager;

        public DraftController(IUnitOfWork context, ILetterRepository iletter, UserManager<ApplicationUsers> usermanager)
        {
            _context = context;
            _iletter = iletter;
            _usermanager = usermanager;
        }

        /// <summary>
        /// LettersList gives my letters whose IsInDraft is still false: ExitLetterFromDraft sets
        /// it true when a letter is sent.
        /// </summary>
        public IActionResult Index()
        {
            return View(_iletter.LettersList(_usermanager.GetUserId(HttpContext.User)).OrderByDescending(l => l.LetterID));
        }

        [HttpGet]
        public IActionResult SendLetter(int LetterID)
        {
            Letter letter = MyDraft(LetterID);
            if (letter == null)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            var tree = new List<TreeViewModel> { new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" } };
            // A post with two holders comes once per holder; the tree takes it once.
            foreach (var item in _iletter.JobsChartWithUserInfo().GroupBy(j => j.JobsChartID).Select(g => g.First()))
            {
                tree.Add(new TreeViewModel { id = item.JobsChartID.ToString(), parent = item.JobsChartLevel.ToString(), text = item.JobsChartName + "(" + item.FirstName + " " + item.Family + ")" });
            }
            ViewBag.JobJson = JsonConvert.SerializeObject(tree);
            return View(letter);
        }

        /// <summary>
        /// The letter leaves the drafts and takes its number (my post / its id), then gets one send
        /// row per chosen post that has a holder, to that holder.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult SendLetter(int LetterID, string SelectedUserToSend)
        {
            Letter letter = MyDraft(LetterID);
            List<string> receivers = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToSend ?? "[]")
                .Select(post => _iletter.GetuserIdFromJobID(Convert.ToInt32(post.id))).Where(r => r != null).Distinct().ToList();
            if (letter == null || receivers.Count == 0)
            {
                return RedirectToAction("ErrorView", "Home");
            }
            string me = _usermanager.GetUserId(HttpContext.User);
            _iletter.ExitLetterFromDraft(LetterID, me);
            foreach (string receiver in receivers)
            {
                _context.SendLettersUW.Create(new SendLetters
                {
                    LetterID = LetterID,
                    userId_sender = me,
                    userId_reciver = receiver,
                    SentLetterDate = DateTime.Now,
                    ReadType = false
                });
            }
            _context.save();
            return RedirectToAction(nameof(Index));
        }

        private Letter MyDraft(int LetterID)
        {
            Letter letter = _context.LetterUW.GetById(LetterID);
            return letter != null && letter.UserID == _usermanager.GetUserId(HttpContext.User) && !letter.IsInDraft ? letter : null;
        }
    }
}
