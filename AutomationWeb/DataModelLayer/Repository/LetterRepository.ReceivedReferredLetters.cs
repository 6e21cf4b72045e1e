/*
 * Lists the letters referred to one user, with the names of the users on both ends of each
 * referral and display labels for its status codes, then narrows that list by optional filters.
 * The database query joins referral rows to their letters. AsEnumerable then moves the rest to
 * memory, so every referral addressed to the user is loaded before the classification, attachment,
 * read, urgency and search filters run. A filter applies only when its code matches a handled
 * value, and all applied filters combine with AND.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;


namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
        public List<RecievedReferLetterViewModel> RecievedReferLetter(string userId, DateTime fromdate, DateTime todate,
            byte classificationradio = 0, byte attachmentradio = 2,
            byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "")
        {
            // Only referral rows whose receiving user is userId are kept, with one result for each
            // matching referral and letter pair, so a letter referred to the same user twice
            // appears twice.
            var referLetterQuery = from sl in _context.Tbl_LetterRefereal join l in _context.Tbl_Letter on sl.LetterID equals l.LetterID where sl.RecieveReferUserID == userId
                        select new RecievedReferLetterViewModel
                        {
                            LetterID = l.LetterID,
                            LetterSubject=l.LetterSubject,
                            LetterContent = l.LetterContent,
                            LetterAttachmentFile=l.LetterAttachmentFile,
                            AttachmentStatus = l.AttachmentStatus,
                            AttachmentStatusText = (l.AttachmentStatus == true ? " دارد" : l.AttachmentStatus == false ? " ندارد" : null),
                            ImmediatallyStatus = l.ImmediatallyStatus,
                            ImmediatallyStatusText = (l.ImmediatallyStatus == 1 ? "عادی" : l.ImmediatallyStatus == 2 ? "فوری" : l.ImmediatallyStatus == 3 ? "آنی" : null),
                            ClassiffaicationStatus = l.ClassiffaicationStatus,
                            ClassiffaicationStatusText = (l.ClassiffaicationStatus == 1 ? "عادی" : l.ClassiffaicationStatus == 2 ? "محرمانه" : l.ClassiffaicationStatus == 3 ? "فوق محرمانه" : null),
                            LetterNumber = l.LetterNumber,
                            //اطلاعات کاربری که نامه را ارجاع داده است
                            UserInfo_CreatorLetter = _context.Users.Where(u => u.Id == sl.mainUserID)
                            .Select(u => new ReferLetterUserInfo { UserName = u.UserName, UserID = u.Id, FullName = u.UserFirstName + " " + u.UserFamily })
                            .Single(),

                            //اطلاعات کاربر ارجاع شده
                            UserInfo_ReferLetter = _context.Users.Where(u => u.Id == sl.ReferUserID).Select(u => new ReferLetterUserInfo
                            { UserName = u.UserName, UserID = u.Id, FullName = u.UserFirstName + " " + u.UserFamily })
                            .Single()
                            ,
                            LetterRecivedDateRefer=sl.ReferDate,
                            ReadType = sl.ReadType,
                        };


            // Everything after this line filters in memory over the loaded rows, and nothing runs
            // until ToList at the end.
            IEnumerable<RecievedReferLetterViewModel> referLetters = referLetterQuery.AsEnumerable();
            // The default 0, or any code other than 1 to 3, leaves classification unfiltered.
            switch (classificationradio)
            {
                case 1:
                    referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 1);
                    break;
                case 2:
                    referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 2);
                    break;
                case 3:
                    referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 3);
                    break;

            }

            // The default 2 keeps every letter, 0 keeps letters without attachments and 1 keeps
            // letters with them; a null AttachmentStatus matches neither case, so such letters are
            // dropped whichever of the two is chosen.
            switch (attachmentradio)
            {
                case 0:
                    referLetters = referLetters.Where(l => l.AttachmentStatus == false);
                    break;
                case 1:
                    referLetters = referLetters.Where(l => l.AttachmentStatus == true);
                    break;
            }

            // 0 keeps the unread referrals (ReadType 1), 1 the read ones (ReadType 2); the
            // default 2 keeps both.
            switch (readradio)
            {
                case 0:
                    referLetters = referLetters.Where(l => l.ReadType == 1);
                    break;
                case 1:
                    referLetters = referLetters.Where(l => l.ReadType == 2);
                    break;
            }


            // This follows the classification pattern on ImmediatallyStatus, and 0 applies no
            // filter.
            switch (immediatelytype)
            {
                case 1:
                    referLetters = referLetters.Where(l => l.ImmediatallyStatus == 1);
                    break;
                case 2:
                    referLetters = referLetters.Where(l => l.ImmediatallyStatus == 2);
                    break;
                case 3:
                    referLetters = referLetters.Where(l => l.ImmediatallyStatus == 3);
                    break;
            }

            // A search applies only when inputsearch is not null; an empty string keeps every row
            // because Contains of an empty string is true, and matching is ordinal and
            // case-sensitive.
            if (searchTypeselected== 1 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.LetterSubject.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.UserInfo_ReferLetter.FullName.Contains(inputsearch));
            }
            // Type 4 ignores the text of inputsearch but still needs it to be non-null, and it
            // compares only the date part of the referral time: with fromdate at 10:00 on a day, a
            // referral at 15:00 that day is dropped, since its date part is midnight, while a
            // todate at 10:00 still keeps that 15:00 referral.
            if (searchTypeselected == 4 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.LetterRecivedDateRefer.Date >= fromdate);
                referLetters = referLetters.Where(l => l.LetterRecivedDateRefer.Date <= todate);
            }
            if (searchTypeselected == 5 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.LetterNumber.Contains(inputsearch));
            }


            // This runs the database query and all the in-memory filters together and returns the
            // matching referrals as a list.
            return referLetters.ToList();

        }
    }
}
