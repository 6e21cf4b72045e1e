/*
 * Reads a user's sent letters from the database context and projects them into list view models.
 * The query keeps only the given user's non-draft letters. Inside the projection it turns yes/no
 * flags and numeric codes into Persian display labels.
 */
using System.Collections.Generic;
using System.Linq;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
        /// <summary>
        /// Context used by every query here; it is supplied by the constructor.
        /// </summary>
        ApplicationDbContex _context;
        ApplicationDbContex _db;
        public LetterRepository(ApplicationDbContex context)
        {
            _context = context;
        }
        //=============================================
        public List<LetterListViewModel> LettersList(string userId)
        {
            // A true or false flag maps to a yes or no label, and a null flag gives null text.
            // Codes 1–3 map to three labels, so ImmediatallyStatus 2 gets the second one, while 0,
            // 4 or null gives null text. An unknown user id or a user with only drafts yields an
            // empty list, not null.
            return _context.Tbl_Letter
                    .Where(l => l.UserID == userId)
                    .Where(l => l.IsInDraft == false)
                    .Select(l => new LetterListViewModel()
                    {
                        LetterID = l.LetterID,
                        LetterSubject = l.LetterSubject,
                        LetterContent = l.LetterContent,
                        UserID = l.UserID,
                        LetterCreateDate = l.LetterCreateDate,
                        LetterAttachmentFile = l.LetterAttachmentFile,
                        ReplyStatus = l.ReplyStatus,
                        ReplyStatusText = l.ReplyStatus == true ? "دارد" : l.ReplyStatus == false ? "ندارد" : null,
                        AttachmentStatus = l.AttachmentStatus,
                        AttachmentStatusText = l.AttachmentStatus == true ? " دارد" : l.AttachmentStatus == false ? " ندارد" : null,
                        ImmediatallyStatus = l.ImmediatallyStatus,
                        ImmediatallyStatusText = l.ImmediatallyStatus == 1 ? "عادی" : l.ImmediatallyStatus == 2 ? "فوری" : l.ImmediatallyStatus == 3 ? "آنی" : null,
                        ClassiffaicationStatus = l.ClassiffaicationStatus,
                        ClassiffaicationStatusText = l.ClassiffaicationStatus == 1 ? "عادی" : l.ClassiffaicationStatus == 2 ? "محرمانه" : l.ClassiffaicationStatus == 3 ? "فوق محرمانه" : null,
                        ReplyDate = l.ReplyDate,
                        LetterType = l.LetterType,
                        MainLetterID=l.MainLetterID
                    }).ToList();
            
        }
    }
}
