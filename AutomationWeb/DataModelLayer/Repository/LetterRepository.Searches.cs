/*
 * Searches letter and form records for the letter automation screens. Each search method takes a
 * per-user list from a loader in this partial class, or a list from the caller, keeps the rows
 * that match a text term or a date window, and returns a new list. Methods that take string dates
 * first turn them into DateTime bounds with ToMiladiDateTime, or use DateTime.Now passed through
 * ToMiladiDateTimeNow when a bound is blank. The region at the end walks Tbl_Jobs recursively:
 * Performance_Users starts from a chart id and Performance_Users_Children descends one link at a
 * time.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
        /// <summary>
        /// Filters the received irrigation records of one user. The conditions are joined by OR, so
        /// a row passes when any single test holds. A row whose send date falls on or after
        /// fromdate and on or before todate is kept.
        /// </summary>
        public List<MyVw_AbyariSabtViewModel> MyVw_AbyariSabtViewModels_ResultSearch(string userId_Recive, DateTime fromdate, DateTime todate, string inputsearch)
        {

            // Because && binds tighter than ||, the two date comparisons form one alternative.
            // Every string contains the empty string, so an empty inputsearch lets a row pass on
            // any non-null tested field, whatever its date.
            return MyVw_AbyariSabtViewModel_ReciveLetter(userId_Recive).Where(l => l.OpertionName.Contains(inputsearch)
            ||  l.NumberMazraee.Contains(inputsearch)
            || l.FullName_sender.Contains(inputsearch)
            || l.AbyariDateSend.Date >= fromdate
            && l.AbyariDateSend.Date <= todate
            || l.AbyariNumbaer.Contains(inputsearch)
            ).ToList();

        }
        /// <summary>
        /// Filters a list the caller has already loaded instead of querying by user. The same OR
        /// rule applies, and a row passes the date test when its send date lies within the range.
        /// </summary>
        public List<AfatViewModel> AfatViewModels_ResultSearch(List<AfatViewModel> afatViewModels, DateTime fromdate, DateTime todate, string inputsearch)
        {

            // Where followed by ToList builds a new list and leaves afatViewModels as it was. Only
            // the row's send date is cut to midnight: with todate at 00:00, a row sent at 15:30 on
            // that day still passes, because its Date is 00:00 of that day.
            return afatViewModels.Where(l => l.OpertionName.Contains(inputsearch)
            || l.NumberMazraee.Contains(inputsearch)
            || l.FullNameSender.Contains(inputsearch)
            || l.SendSanadDate.Date >= fromdate
            && l.SendSanadDate.Date <= todate
            ).ToList();
        }
        /// <summary>
        /// The tests are the same as in AfatViewModels_ResultSearch, but the rows come from
        /// AfatViewModels_ReciveLetter for userId_Recive.
        /// </summary>
        public List<AfatViewModel> AfatViewModels_ReciveLetter_ResultSearch(string userId_Recive ,DateTime fromdate, DateTime todate, string inputsearch)
        {

            return AfatViewModels_ReciveLetter(userId_Recive).Where(l => l.OpertionName.Contains(inputsearch)
           || l.NumberMazraee.Contains(inputsearch)
           || l.FullNameSender.Contains(inputsearch)
           || l.SendSanadDate.Date >= fromdate
           && l.SendSanadDate.Date <= todate
           ).ToList();
        }
        /// <summary>
        /// Despite its name, userId_Recive selects the rows from AfatViewModels_SentLetter, that
        /// is, the user's sent records.
        /// </summary>
        public List<AfatViewModel> AfatViewModels_SentLetter_ResultSearch(string userId_Recive, DateTime fromdate, DateTime todate, string inputsearch)
        {

            return AfatViewModels_SentLetter(userId_Recive).Where(l => l.OpertionName.Contains(inputsearch)
           || l.NumberMazraee.Contains(inputsearch)
           || l.FullNameSender.Contains(inputsearch)
           || l.SendSanadDate.Date >= fromdate
           && l.SendSanadDate.Date <= todate
           ).ToList();
        }

        /// <summary>
        /// The date window here tests GhalamehDateRefer.
        /// TahieeGhalamehViewModels_SearchReciveLetter reads the same source but tests
        /// SendSanadDate.
        /// </summary>
        public List<TahieeGhalamehViewModel> TahieeGhalamehViewModels_ResultSearch(string userId, DateTime fromdate, DateTime todate, string inputsearch)
        {

            return TahieeGhalamehViewModel_ReciveLetter(userId).Where(l => l.OpertionName.Contains(inputsearch)
            || l.NumberMazraee.Contains(inputsearch)
            || l.FullNameSender.Contains(inputsearch)
            || l.GhalamehDateRefer.Date >= fromdate
            && l.GhalamehDateRefer.Date <= todate
            ).ToList();

        }
        public List<TahieeGhalamehViewModel> TahieeGhalamehViewModels_SearchReciveLetter(string userId_Recive, DateTime fromdate, DateTime todate, string inputsearch)
        {

            // The source and text tests are the same as in TahieeGhalamehViewModels_ResultSearch,
            // but SendSanadDate is the date put to the window.
            return TahieeGhalamehViewModel_ReciveLetter(userId_Recive).Where(l => l.OpertionName.Contains(inputsearch)
            || l.NumberMazraee.Contains(inputsearch)
            || l.FullNameSender.Contains(inputsearch)
            || l.SendSanadDate.Date >= fromdate
            && l.SendSanadDate.Date <= todate
            ).ToList();

        }
        public List<TahieeGhalamehViewModel> TahieeGhalamehViewModels_SearchSentLetter(string userId_Recive, DateTime fromdate, DateTime todate, string inputsearch)
        {

            // The rows come from TahieeGhalamehViewModel_SentLetter, with the same tests as the
            // received search above.
            return TahieeGhalamehViewModel_SentLetter(userId_Recive).Where(l => l.OpertionName.Contains(inputsearch)
            || l.NumberMazraee.Contains(inputsearch)
            || l.FullNameSender.Contains(inputsearch)
            || l.SendSanadDate.Date >= fromdate
            && l.SendSanadDate.Date <= todate
            ).ToList();

        }
        public List<MenholDayViewModel> MenholDayViewModels_ResultSearch(string userId, DateTime fromdate, DateTime todate, string inputsearch)
        {

            // Only NameManhol and the sender's name are text-matched; there is no mazraee or
            // operation field in this test.
            return MenholDayViewModel_ReciveLetter(userId).Where(l => l.NameManhol.Contains(inputsearch)
            || l.FullNameSender.Contains(inputsearch)
            || l.SendSanadDate.Date >= fromdate
            && l.SendSanadDate.Date <= todate
            ).ToList();

        }
        public List<PrintLetter> PrintLetters_SentLetter(int userinformationId)
        {
            return null;
        }


        public List<PrintLetter> PrintLetters_ReciveLetter(int userinformationId)
        {
            return null;
        }

        public List<SendLetterViewModel> SendLetterViewModels_ResultSearch(List<SendLetterViewModel> sendLetterViewModels ,DateTime fromdate, DateTime todate, string inputsearch)
        {
            // A row passes if its send date is in the window, if it has a reply date in the
            // window, or if its letter number contains inputsearch. HasValue comes first so that
            // && stops before .Value is read on a row with no reply.
            return sendLetterViewModels.Where(l => l.LetterDateSend.Date >= fromdate
            && l.LetterDateSend.Date <= todate
            || l.ReplyDate.HasValue &&  l.ReplyDate.Value.Date >= fromdate
            && l.ReplyDate.Value.Date <= todate
            || l.LetterNumber.Contains(inputsearch)).ToList();
        }

        public List<ReferLetterViewModel> ReferLetterViewModeles_ResultSearch(string userId, DateTime fromdate, DateTime todate, string inputsearch)
        {
            // The full names come through the creator and refer-receiver navigation objects on
            // each row, so a term can match either party of the referral.
            return ReferLetterViewModels_creatorUserId(userId).Where(l =>
            l.LetterSubject.Contains(inputsearch)
            || l.UserInfo_CreatorLetter.FullName.Contains(inputsearch)
            || l.UserInfo_ReceiveReferLetter.FullName.Contains(inputsearch)
            || l.LetterDateRefer.Date >= fromdate
            && l.LetterDateRefer.Date <= todate
            || l.LetterNumber.Contains(inputsearch)).ToList();
        }

        public List<RecievedReferLetterViewModel> RecievedReferLetterViewModels_ResultSearch(string userId, DateTime fromdate, DateTime todate, string inputsearch)
        {
            // This is the received-referral counterpart: UserInfo_ReferLetter stands in place of
            // the receiver, and the window tests LetterRecivedDateRefer.
            return RecievedReferLetterViewModel_creatorUserId(userId).Where(l =>
           l.LetterSubject.Contains(inputsearch)
           || l.UserInfo_CreatorLetter.FullName.Contains(inputsearch)
           || l.UserInfo_ReferLetter.FullName.Contains(inputsearch)
           || l.LetterRecivedDateRefer.Date >= fromdate
           && l.LetterRecivedDateRefer.Date <= todate
           || l.LetterNumber.Contains(inputsearch)).ToList();
        }

        public List<MyLetterViewModel> MyLetterViewModels_RecivesearchInput(string userId_Recive, string fromdate, string todate, string inputsearch)
        {
            // Each bound falls back on its own, so a blank fromdate with a filled todate gives a
            // window from the current moment's converted value up to todate.
            DateTime fromMiladi = !string.IsNullOrWhiteSpace(fromdate) ? fromdate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            DateTime toMiladi = !string.IsNullOrWhiteSpace(todate) ? todate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            // The window is applied to both the send date and, when present, the reply date. A
            // letter counts as in range if either falls inside.
            return MyLetterViewModel_ReciveLetter(userId_Recive).Where(l =>
           l.LetterSubject.Contains(inputsearch)
           || l.FullName_sender.Contains(inputsearch)
            || l.LetterDateSend.Date >= fromMiladi
            && l.LetterDateSend.Date <= toMiladi
            || l.ReplyDate.HasValue && l.ReplyDate.Value.Date >= fromMiladi
            && l.ReplyDate.Value.Date <= toMiladi
           || l.LetterNumbaer.Contains(inputsearch)).ToList();
        }

        public List<MyLetterViewModel> MyLetterViewModels_SentsearchInput(string userId_Recive, string fromdate, string todate, string inputsearch)
        {
            // The bound conversion is the same as in the received search above.
            DateTime fromMiladi = !string.IsNullOrWhiteSpace(fromdate) ? fromdate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            DateTime toMiladi = !string.IsNullOrWhiteSpace(todate) ? todate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            // The filter is the same as in MyLetterViewModels_RecivesearchInput, applied to
            // MyLetterViewModel_SentLetter for the given user.
            return MyLetterViewModel_SentLetter(userId_Recive).Where(l =>
           l.LetterSubject.Contains(inputsearch)
           || l.FullName_sender.Contains(inputsearch)
            || l.LetterDateSend.Date >= fromMiladi
            && l.LetterDateSend.Date <= toMiladi
            || l.ReplyDate.HasValue && l.ReplyDate.Value.Date >= fromMiladi
            && l.ReplyDate.Value.Date <= toMiladi
           || l.LetterNumbaer.Contains(inputsearch)).ToList();
        }

        public List<MyLetterViewModel> MyRecivedLetterViewModels_RecivesearchInput(string userId_Recive, string fromdate, string todate, string inputsearch)
        {
            DateTime fromMiladi = !string.IsNullOrWhiteSpace(fromdate) ? fromdate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            DateTime toMiladi = !string.IsNullOrWhiteSpace(todate) ? todate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            // The source and every test are the same as in MyLetterViewModels_RecivesearchInput,
            // so both methods return equal lists for equal arguments.
            return MyLetterViewModel_ReciveLetter(userId_Recive).Where(l =>
          l.LetterSubject.Contains(inputsearch)
          || l.FullName_sender.Contains(inputsearch)
           || l.LetterDateSend.Date >= fromMiladi
           && l.LetterDateSend.Date <= toMiladi
           || l.ReplyDate.HasValue && l.ReplyDate.Value.Date >= fromMiladi
           && l.ReplyDate.Value.Date <= toMiladi
          || l.LetterNumbaer.Contains(inputsearch)).ToList();
        }

        public List<MyLetterViewModel> MySentedLetterViewModels_SentsearchInput(string userId_Recive, string fromdate, string todate, string inputsearch)
        {
            DateTime fromMiladi = !string.IsNullOrWhiteSpace(fromdate) ? fromdate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            DateTime toMiladi = !string.IsNullOrWhiteSpace(todate) ? todate.ToMiladiDateTime() : DateTime.Now.ToMiladiDateTimeNow();
            // The source and every test are the same as in MyLetterViewModels_SentsearchInput.
            return MyLetterViewModel_SentLetter(userId_Recive).Where(l =>
          l.LetterSubject.Contains(inputsearch)
          || l.FullName_sender.Contains(inputsearch)
           || l.LetterDateSend.Date >= fromMiladi
           && l.LetterDateSend.Date <= toMiladi
           || l.ReplyDate.HasValue && l.ReplyDate.Value.Date >= fromMiladi
           && l.ReplyDate.Value.Date <= toMiladi
          || l.LetterNumbaer.Contains(inputsearch)).ToList();
        }

        #region Function Query Recieved And Sended Letter Automation
        /// <summary>
        /// Returns the LetterControlPerformance values of the jobs under chartId, followed by every
        /// job id reached downward from each of them. The result mixes both kinds of id, in that
        /// order.
        /// </summary>
        internal List<int> Performance_Users(int chartId)
        {
            List<int> allIds = new List<int>();
            // One query per call; the values are not deduplicated, so repeated values and their
            // subtrees appear more than once.
            var performanceIds = _context.Tbl_Jobs.Where(q => q.jobsChartID == chartId).Select(q => q.LetterControlPerformance).ToList();
            allIds.AddRange(performanceIds);
            if (performanceIds != null && performanceIds.Count > 0)
            {

                foreach (var n in performanceIds)
                {
                    // Each value is used as a parent key for Performance_Users_Children, so its
                    // descendants are appended after all the direct values.
                    allIds.AddRange(Performance_Users_Children(n));
                }
            }
            return allIds;
        }
        /// <summary>
        /// Collects the jobsChartID of every job whose JobsChartLevel equals i, then, for each of
        /// those in turn, all of that job's own descendants. For example, if jobs 2 and 3 have
        /// level 1 and job 4 has level 2, a call with 1 gives [2, 3, 4]. Each visited id costs one
        /// query.
        /// </summary>
        internal List< int> Performance_Users_Children(int i)
        {
         List<int> allIds = new List<int>();
            var childJobIds = _context.Tbl_Jobs.Where(q => q.JobsChartLevel == i).Select(q => q.jobsChartID).ToList();
            allIds.AddRange(childJobIds);
            if (childJobIds != null && childJobIds.Count > 0)
            {

                foreach (var n in childJobIds)
                {
                    // Recursion ends only at ids that no job lists as its JobsChartLevel, so these
                    // links must lead downward without looping back to an earlier id.
                    allIds.AddRange(Performance_Users_Children(n));
                }
            }
            return allIds;
        }
      
      
        

       
        #endregion
     
       
    }
}
