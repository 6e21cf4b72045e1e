/*
 * Gathers the letter referrals whose ReferUserID is the given user, pairs each with its letter and
 * with the names of the creator and receiving users, then narrows the list with optional category
 * filters and one chosen search mode. The database query covers only the join, the user match and
 * the projection. AsEnumerable moves every later filter into memory, so those Where clauses run
 * over rows already loaded. The filters stack, so several can apply at once before ToList builds
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
        /// <summary>
        /// A value of 0 for classificationradio and immediatelytype, or 2 for attachmentradio and
        /// readradio, means no filter. Any other unlisted value also leaves the list unfiltered.
        /// readradio 0 keeps the unread referrals (ReadType 1), 1 the read ones (ReadType 2).
        /// </summary>
        public List<ReferLetterViewModel> ReferLetter(string userId, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "")
        {
            // An inner join on LetterID pairs each referral with its letter, so a referral with no
            // matching letter row is left out. Only referrals for the given user are kept.
            var referralsWithLetters = _context.Tbl_LetterRefereal.Join(_context.Tbl_Letter,
                sl => sl.LetterID, l => l.LetterID, (sl, l) => new { sl, l })
                .Where(w => w.sl.ReferUserID == userId);

            // Each numeric code gets a fixed label, and a code outside 1 to 3 gives a null label.
            // The creator name comes from mainUserID and the receiver name from
            // RecieveReferUserID. Each is the first name and the family name joined by one space,
            // which is the text the search modes 2 and 3 match against.
            var referLetterQuery = referralsWithLetters.Select(s => new ReferLetterViewModel
            {
                LetterID = s.l.LetterID,
                LetterSubject = s.l.LetterSubject,
                LetterContent = s.l.LetterContent,
                LetterAttachmentFile = s.l.LetterAttachmentFile,
                AttachmentStatus = s.l.AttachmentStatus,
                AttachmentStatusText = s.l.AttachmentStatus == true ? " دارد" : s.l.AttachmentStatus == false ? " ندارد" : null,
                ImmediatallyStatus = s.l.ImmediatallyStatus,
                ImmediatallyStatusText = s.l.ImmediatallyStatus == 1 ? "عادی" : s.l.ImmediatallyStatus == 2 ? "فوری" : s.l.ImmediatallyStatus == 3 ? "آنی" : null,
                ClassiffaicationStatus = s.l.ClassiffaicationStatus,
                ClassiffaicationStatusText = s.l.ClassiffaicationStatus == 1 ? "عادی" : s.l.ClassiffaicationStatus == 2 ? "محرمانه" : s.l.ClassiffaicationStatus == 3 ? "فوق محرمانه" : null,
                LetterNumber = s.l.LetterNumber,
                UserInfo_CreatorLetter = _context.Users.Where(u => u.Id == s.sl.mainUserID).Select(u => new ReferLetterUserInfo
                {
                    FullName = u.UserFirstName + " " + u.UserFamily,
                    UserID = u.Id,
                    UserName = u.UserName
                }).Single(),
                UserInfo_ReceiveReferLetter = _context.Users.Where(u => u.Id == s.sl.RecieveReferUserID).Select(u => new ReferLetterUserInfo
                {
                    FullName = u.UserFirstName + " " + u.UserFamily,
                    UserID = u.Id,
                    UserName = u.UserName
                }).Single(),
                LetterDateRefer = s.sl.ReferDate,
                ReadType = s.sl.ReadType
            });

            // From here on, filtering runs as LINQ to Objects on the loaded rows, and the SQL
            // query does not change.
            IEnumerable<ReferLetterViewModel> referLetters = referLetterQuery.AsEnumerable();

            // Codes 1, 2 and 3 each keep only letters with that classification.
            switch (classificationradio)
            {
                case 1: referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 1); break;
                case 2: referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 2); break;
                case 3: referLetters = referLetters.Where(l => l.ClassiffaicationStatus == 3); break;
            }


            switch (attachmentradio)
            {
                case 0: referLetters = referLetters.Where(l => l.AttachmentStatus == false); break;
                case 1: referLetters = referLetters.Where(l => l.AttachmentStatus == true); break;
            }

            switch (readradio)
            {
                case 0: referLetters = referLetters.Where(l => l.ReadType == 1); break;
                case 1: referLetters = referLetters.Where(l => l.ReadType == 2); break;
            }

            // As with classification, codes 1 to 3 keep only letters with the same immediacy code.
            switch (immediatelytype)
            {
                case 1: referLetters = referLetters.Where(l => l.ImmediatallyStatus == 1); break;
                case 2: referLetters = referLetters.Where(l => l.ImmediatallyStatus == 2); break;
                case 3: referLetters = referLetters.Where(l => l.ImmediatallyStatus == 3); break;
            }


            // Only the mode equal to searchTypeselected applies. A null inputsearch turns every
            // mode off, including the date mode. An empty inputsearch matches every non-null text,
            // because Contains of an empty string is true. In memory, Contains is ordinal, so it
            // is case-sensitive.
            if (searchTypeselected == 1 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.LetterSubject.Contains(inputsearch));
            }

            if (searchTypeselected == 2 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }

            if (searchTypeselected == 3 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.UserInfo_ReceiveReferLetter.FullName.Contains(inputsearch));
            }

            // This mode ignores the inputsearch text and uses fromdate and todate as inclusive
            // bounds. The refer date loses its time part, but the bounds keep theirs. So when
            // todate is midnight, a referral made at any hour of that day still passes, since its
            // Date equals that midnight.
            if (searchTypeselected == 4 && inputsearch != null)
            {

                referLetters = referLetters.Where(l => l.LetterDateRefer.Date >= fromdate);
                referLetters = referLetters.Where(l => l.LetterDateRefer.Date <= todate);

            }

            if (searchTypeselected == 5 && inputsearch != null)
            {
                referLetters = referLetters.Where(l => l.LetterNumber.Contains(inputsearch));
            }


            // No sort is applied, so the list keeps the order in which the query returned the
            // rows.
            return referLetters.ToList();
        }
    }
}
