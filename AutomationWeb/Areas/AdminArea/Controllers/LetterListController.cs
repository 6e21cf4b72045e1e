/*
 * An admin-area MVC controller that lists the signed-in user's letters with filters, refers a
 * letter to other users chosen from an organisation-chart tree, and prints a letter as a PDF
 * through a Stimulsoft report. Index sends the filter choices back to the view as ViewBag flags
 * and passes converted date bounds to the letter repository. ReferLetter fills the tree data
 * (through TreeViewCreator) for the referral dialog, which posts its picks back to ReferallLetter
 * as JSON. ReadLetter checks that the user owns the letter, updates its status, fills report
 * variables and returns the PDF.
 */
using AutoMapper;
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Stimulsoft.Base;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
	[Area("AdminArea")]
	public class LetterListController : Controller
	{
		private readonly IMapper _mapper;
		private readonly IUnitOfWork _context;
		private readonly UserManager<ApplicationUsers> _usermanager;
		private readonly ILetterRepository _iletter;
		private readonly IWebHostEnvironment _hosting;

		public LetterListController(IUnitOfWork context, ILetterRepository iletter, IMapper mapper
			, UserManager<ApplicationUsers> usermanager, IWebHostEnvironment hosting)
		{
			_context = context;
			_mapper = mapper;
			_usermanager = usermanager;
			_iletter = iletter;
			_hosting = hosting;

			// The license is loaded only when the key file exists under the content root; if it is
			// absent, construction still continues without it.
			var licenseFilePath = Path.Combine(_hosting.ContentRootPath, "wwwroot\\Reports\\license", "license.key");
			if (System.IO.File.Exists(licenseFilePath))
				StiLicense.LoadFromFile(licenseFilePath);
		}


		#region LetterListSent
		public IActionResult Index(byte classificationradio=0, byte replyradio=2
			,byte attachmentradio = 2 ,byte readradio = 2,byte searchTypeselected=0 
			,byte immediatelytype=0,string inputsearch="",string fromdate="",string todate="")
		{

			// Each switch sets a "checked" ViewBag flag so the view re-selects the radio button
			// that was submitted; a value outside the listed cases sets no flag. For
			// classification, 0 means all; for reply, attachment and read, 2 means all.
			switch (classificationradio)
			{
				case (0):
					ViewBag.classificationradio_all = "checked";
					break;
				case (1):
					ViewBag.classificationradio_1 = "checked";
					break;
				case (2):
					ViewBag.classificationradio_2 = "checked";
					break;
				case (3):
					ViewBag.classificationradio_3 = "checked";
					break;
				default:
				break;
			}

			switch (replyradio)
			{
				case (0):
					ViewBag.radioreply_0= "checked";
					break;
				case (1):
					ViewBag.radioreply_1 = "checked";
					break;
				case (2):
					ViewBag.radioreply_all= "checked";
					break;
				default:
					break;
			}

			switch (attachmentradio)
			{
				case (0):
					ViewBag.attachmentradio_0= "checked";
					break;
				case (1):
					ViewBag.attachmentradio_1= "checked";
					break;
				case (2):
					ViewBag.attachmentradio_all= "checked";
					break;
				default:
					break;
			}

			switch (readradio)
			{
				case (0):
					ViewBag.radioread_0 = "checked";
					break;
				case (1):
					ViewBag.radioread_1= "checked";
					break;
				case (2):
					ViewBag.radioread_all = "checked";
					break;
				default:
					break;
			}
			ViewBag.immediatelytype = immediatelytype;

			// The raw search inputs are echoed to the view before the defaults below are applied,
			// so blank date fields stay blank on screen.
			ViewBag.searchTypeselected = searchTypeselected;
			ViewBag.inputsearch = inputsearch;
			ViewBag.fromdate = fromdate;
			ViewBag.todate = todate;
			// An empty or null start date becomes 1300/01/01 and an empty end date 1500/01/01 in
			// the Shamsi calendar, giving a range wide enough that the date filter has no effect.
			if(fromdate=="" || fromdate == null)
            {
				fromdate = "1300/01/01";
            }

			if (todate == "" || todate == null)
			{
				todate = "1500/01/01";
			}

			var mylettersend =  _iletter.MyLetter(_usermanager.GetUserId(HttpContext.User),
				ConvertDateTime.ConvertShamsiToMiladi(fromdate), ConvertDateTime.ConvertShamsiToMiladi(todate),
				classificationradio,replyradio,attachmentradio,readradio,searchTypeselected,immediatelytype,inputsearch);

			// Results are shown newest first by LetterID.
			return View(mylettersend.OrderByDescending(l=>l.LetterID));
		}
		#endregion


		#region ReferToLetter
		[HttpGet]
		public IActionResult ReferLetter(int LetterID,String mainUserId)
		{
			// A LetterID of 0 is what binding yields when the id is missing, so the request is
			// sent to the error page.
			if(LetterID == 0)
            {
				return RedirectToAction("Error", "Home");
			}
			ViewBag.JobIdList = JsonConvert.SerializeObject(_context.jobsChartUW.Get().Select(j => j.jobsChartID).ToList());
			TreeViewCreator();
			// Single throws unless the current user has exactly one job row with StstusEntesabJob
			// set.
			ViewBag.userJobId =_context.userjobUW.Get(u => u.UserID == _usermanager.GetUserId(HttpContext.User) 
			&& u.StstusEntesabJob == true).Select(s=>s.jobsChartID).Single();

			ViewBag.LetterId = LetterID;
			ViewBag.mainUserId = mainUserId;
			return PartialView("_ReferLetter");
		}

		/// <summary>
		/// Builds the chart tree as JSON in ViewBag: a fixed root with id "1" and parent "#", then
		/// one node per job whose parent id is the job's JobsChartLevel value.
		/// </summary>
		public void TreeViewCreator()
        {
			var TreeViewModelList = new List<TreeViewModel>();
			TreeViewModelList.Add(new TreeViewModel { id = "1", text = "مدیرعامل", parent = "#" });

			// Grouping by JobsChartID and taking the first row keeps one node per job, so a job
			// held by several users shows only the first user's name.
			foreach(var item in _iletter.JobsChartWithUserInfo().GroupBy(j => j.JobsChartID).Select(g => g.First()))
			{
				TreeViewModelList.Add(new TreeViewModel { id = item.JobsChartID.ToString(),
					parent = (item.JobsChartLevel ).ToString(),
					text=item.JobsChartName+"("+item.FirstName+" "+item.Family+")"}); 
			}
			// Jobs with an active assignment are listed separately so the view can tell occupied
			// jobs apart.
			ViewBag.ReservedJobList = JsonConvert.SerializeObject(_context.userjobUW.
				Get(uj=>uj.StstusEntesabJob==true).Select(uj=>uj.jobsChartID).ToList());
			ViewBag.JobJson = JsonConvert.SerializeObject(TreeViewModelList);
        }


		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult ReferallLetter(int LetterID,string SelectedUserToRefer, string mainUserId,string Description)
		{

			try
			{
				List<TreeViewModel> ListSelectedUserToRefer = JsonConvert.DeserializeObject<List<TreeViewModel>>(SelectedUserToRefer);
				if(ListSelectedUserToRefer.Count == 0)
				{
					return Json(new { success = "nouserselected" });
				}
				// Every selected job is checked for an earlier referral by this user before
				// anything is written, so one duplicate rejects the whole batch with "repeat".
				foreach (var selectedUser in ListSelectedUserToRefer)
				{
					string checkUserID = _iletter.GetuserIdFromJobID(Convert.ToInt32(selectedUser.id));
					if (_context.LetterReferealUW.Get(Rl => Rl.LetterID == LetterID && Rl.RecieveReferUserID == checkUserID && Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User)).Count() > 0)
						return Json(new { success = "repeat" });
				}
				// Each referral is saved on its own, so if a later item throws, the ones already
				// saved remain.
				for (int i=0;i<ListSelectedUserToRefer.Count;i++)
				{
					string recivedUserID = _iletter.GetuserIdFromJobID(Convert.ToInt32(ListSelectedUserToRefer[i].id));
					var earlierRefers = _context.LetterReferealUW.Get(Rl => Rl.LetterID == LetterID
					&& Rl.RecieveReferUserID == recivedUserID &&            //مطمئن شدن که در ارجاع های قبلی
					Rl.ReferUserID == _usermanager.GetUserId(HttpContext.User));//  کاربر فعلی نبوده است

					if (earlierRefers.Count() == 0)
					{
					var NewRefer = new LetterRefereal
                    {
						LetterID = LetterID,
						ReadType = 1,
						mainUserID = mainUserId,
						ReferUserID = _usermanager.GetUserId(HttpContext.User),
						RecieveReferUserID = recivedUserID,
						ReferDate = DateTime.Now,
						Description = Description

					};
                    _context.LetterReferealUW.Create(NewRefer);
					_context.save();
					}
                    else
                    {
	                   return Json(new { success = "repeat" });
                    }

				}
				return Json(new { success = "ok" });
			}

			catch
			{
				return Json(new { success = "error" });
			}
		}
        #endregion


		public IActionResult ReadLetter(int LetterID)
        {
			if (LetterID == 0)
			{
				return RedirectToAction("ErrorView", "Home");
			}
			// Only a user linked to the letter may open it; everyone else goes to the error page.
			if (!_iletter.IsLetterOfUser(LetterID, _usermanager.GetUserId(HttpContext.User)))
			{
				return RedirectToAction("ErrorView", "Home");
			}
			// The letter's status is updated before the report is built, so it changes even if
			// rendering then fails.
			_iletter.UpdateLetterListStatus(LetterID);
			var report = new StiReport();
			var letter = _iletter.ReadLetter(LetterID);
			// The send date is shown in the Shamsi calendar as yyyy/MM/dd.
			report["datenumber"]=ConvertDateTime.ConvertMiladiToShamsi(letter.LetterDateSend, "yyyy/MM/dd");
			report["letternumber"] = letter.LetterNumbaer;
			report["forait"] = letter.ImmediatallyStatusText;
			report["attachment"] = letter.AttachmentStatusText;
			report["tabaghebandi"] = letter.ClassiffaicationStatusText;
			report["lettercontent"] = letter.LetterContent;
			report["lettersubject"] = letter.LetterSubject;
			report["pasokh"] = letter.ReplyStatusText;
			report["fromuser"] = letter.FullName_sender;
			report["touser"] = letter.FullName_reciver;
			report["jobfrom"] = _iletter.GetUserJob(letter.UserID_Sender);
			report["jobto"] = _iletter.GetUserJob(letter.UserID_recive);

			StiImage image = new StiImage();
			// The path is relative to the process working directory; FromFile throws if the
			// sender's signature file does not exist.
			image.Image = System.Drawing.Image.FromFile("wwwroot/Upload/SignatureImage/" + _iletter.GetUserSignature(letter.UserID_Sender));
			report["signature"] = image.Image;

			#region Fonts
			
			// Fonts are registered before the template loads so the report can render with them.
			StiFontCollection.AddFontFile("wwwroot/fonts/bmitra/B_Mitra.ttf");
			StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf"); 
			StiFontCollection.AddFontFile("wwwroot/fonts/IRANSansWeb.ttf");
			#endregion

			report.Load(StiNetCoreHelper.MapPath(this, "wwwroot/Reports/ReportLetters.mrt"));


			return StiNetCoreReportResponse.PrintAsPdf(report);

		}

	}
}
