/*
 * Builds the read-side queries for letters, irrigation records (Abyari), their statements and
 * review documents, the org chart, farm assignments and project progress, all as LINQ queries over
 * _context that run in the database only when ToList or FirstOrDefault is called. Most list
 * methods start from a Send or Referal table narrowed to one user. They pass that query through a
 * shared projection (MyLetterViewModels, MyVw_AbyariSabtViewModels, AbyariSabtViewModels,
 * AbyariStatusViewModels) or an inline one, then add one Where per chosen search type before
 * materialising. ReadAbyari and ReadAbyari1 load a record through ReadAbyariReport and then fill
 * in its two parties with FillAbyariParties, which uses ActiveJobName and ActiveJobID. No method
 * here writes to the context; the only state they share is _context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Letters, irrigation records (Abyari), their statements (AbyariStatus) and the org chart.
    /// A record reaches users through its Send rows (one per receiver) and goes on through its
    /// Referal rows (ReferUserID to RecieveReferUserID). In the lists, a member named after a Send
    /// column comes from the Send rows and one named after a Referal column from the Referal rows;
    /// names and signatures come from Users, posts from the user's active Tbl_EntesabJobs row.
    /// Search types number the fields as the StaticClassValue lists do; the date search type
    /// keeps the rows whose date falls from fromdate to todate, both days included.
    /// </summary>
    public partial class LetterRepository : ILetterRepository
    {
        #region Letters

        /// <summary>
        /// Letters sent to the user. A value of 0 for classificationradio and immediatelytype, or
        /// 2 for replyradio, attachmentradio and readradio, filters nothing. Search types: 1
        /// subject, 2 sender, 3 receiver, 4 send date, 5 letter number.
        /// </summary>
        public List<MyLetterViewModel> MyLetter(string userId_Recive, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte replyradio = 2, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "")
        {
            // The user filter is applied before FilterLetterSends, so every optional filter
            // narrows only this user's send rows. Nothing runs until ToList, so the receiver
            // filter, the optional filters and the projection become one database query.
            var sends = FilterLetterSends(_context.Tbl_LetterSend.Where(s => s.userId_reciver == userId_Recive),
                fromdate, todate, classificationradio, replyradio, attachmentradio, readradio, searchTypeselected, immediatelytype, inputsearch);
            // The projection joins each remaining send to its letter and both users, so a letter
            // sent to this user twice appears twice, once per send row.
            return MyLetterViewModels(sends).ToList();
        }

        /// <summary>
        /// Letters the user sent, one row per receiver, with the same filters as MyLetter.
        /// </summary>
        public List<SendLetterViewModel> SendLetter(string userId_Sender, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte replyradio = 2, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "")
        {
            // Same filter pipeline as MyLetter, but keyed on the sender column, so search type 3
            // (receiver) here matches the people the user wrote to and type 2 always matches the
            // user's own name.
            var sends = FilterLetterSends(_context.Tbl_LetterSend.Where(s => s.userId_sender == userId_Sender),
                fromdate, todate, classificationradio, replyradio, attachmentradio, readradio, searchTypeselected, immediatelytype, inputsearch);
            // This projection fills more members than MyLetterViewModels does: raw status codes,
            // user names, letter type and MainLetterID. The inner join on Tbl_Letter drops a send
            // whose letter row is gone. The left joins on Users keep a send whose sender or
            // receiver has no user row, leaving that user's members empty.
            return (from s in sends
                    join l in _context.Tbl_Letter on s.LetterID equals l.LetterID
                    join su in _context.Users on s.userId_sender equals su.Id into senders
                    from su in senders.DefaultIfEmpty()
                    join ru in _context.Users on s.userId_reciver equals ru.Id into recivers
                    from ru in recivers.DefaultIfEmpty()
                    select new SendLetterViewModel
                    {
                        // Both status texts map codes 1, 2 and 3 to fixed labels and any other
                        // code, 0 included, to null. The two boolean flags always map to one of
                        // two labels.
                        LetterID = l.LetterID,
                        LetterContent = l.LetterContent,
                        LetterSubject = l.LetterSubject,
                        ImmediatallyStatus = l.ImmediatallyStatus,
                        ImmediatallyStatusText = l.ImmediatallyStatus == 1 ? "عادی" : l.ImmediatallyStatus == 2 ? "فوری" : l.ImmediatallyStatus == 3 ? "آنی" : null,
                        ClassiffaicationStatus = l.ClassiffaicationStatus,
                        ClassiffaicationStatusText = l.ClassiffaicationStatus == 1 ? "عادی" : l.ClassiffaicationStatus == 2 ? "محرمانه" : l.ClassiffaicationStatus == 3 ? "فوق محرمانه" : null,
                        AttachmentStatus = l.AttachmentStatus,
                        AttachmentStatusText = l.AttachmentStatus ? " دارد" : " ندارد",
                        ReplyStatus = l.ReplyStatus,
                        ReplyStatusText = l.ReplyStatus ? "دارد" : "ندارد",
                        LetterAttachmentFile = l.LetterAttachmentFile,
                        ReplyDate = l.ReplyDate,
                        UserID_Sender = s.userId_sender,
                        UserID_recive = s.userId_reciver,
                        LetterDateSend = s.SentLetterDate,
                        FirstName_reciver = ru.UserFirstName,
                        Family_Sender = su.UserFamily,
                        FullName_sender = su.UserFirstName + " " + su.UserFamily,
                        UserName_Sender = su.UserName,
                        Family_reciver = ru.UserFamily,
                        FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                        UserName_reciver = ru.UserName,
                        ReadType = s.ReadType,
                        ReadTypeText = s.ReadType ? "خوانده شده" : "خوانده نشده",
                        LetterNumber = l.LetterNumber,
                        LetterType = l.LetterType,
                        MainLetterID = l.MainLetterID
                    }).ToList();
        }

        /// <summary>
        /// One letter with its first send (the row UpdateLetterListStatus marks read): sender,
        /// receiver and send date; null when the letter was never sent.
        /// </summary>
        public MyLetterViewModel ReadLetter(int LetterID)
        {
            // Ordering by SentLetterdID before Take(1) makes the chosen send deterministic. For a
            // letter sent to three people with send ids 7, 9 and 12, the send with id 7 supplies
            // the sender, receiver and date.
            var firstSend = _context.Tbl_LetterSend.Where(s => s.LetterID == LetterID).OrderBy(s => s.SentLetterdID).Take(1);
            // Because at most one send goes into the projection, FirstOrDefault returns null only
            // when the letter has no send rows or when the inner join in MyLetterViewModels drops
            // that send because its Tbl_Letter row is gone.
            return MyLetterViewModels(firstSend).FirstOrDefault();
        }

        /// <summary>
        /// Whether the user sent or received the letter in any of its sends, or referred it or was referred it.
        /// </summary>
        public bool IsLetterOfUser(int LetterID, string userId)
        {
            // Two separate Any queries are joined with the C# || operator, so the referral table
            // is queried only when no send row matches. A user who appears only in a referral, as
            // referrer or receiver, still passes.
            return _context.Tbl_LetterSend.Any(s => s.LetterID == LetterID && (s.userId_sender == userId || s.userId_reciver == userId))
                || _context.Tbl_LetterRefereal.Any(r => r.LetterID == LetterID && (r.RecieveReferUserID == userId || r.ReferUserID == userId));
        }

        /// <summary>
        /// The number of the user's latest numbered letter, or null when there is none.
        /// </summary>
        public string Vw_Tbl_Letter(string UserID)
        {
            // Letters with a null LetterNumber are skipped, and the highest LetterID stands for
            // the latest. With numbered letters 40 and 52 and an unnumbered letter 60, the number
            // of letter 52 is returned.
            return _context.Tbl_Letter.Where(l => l.UserID == UserID && l.LetterNumber != null)
                .OrderByDescending(l => l.LetterID).Select(l => l.LetterNumber).FirstOrDefault();
        }

        /// <summary>
        /// Received letters with no filters at all. These are the same rows MyLetter returns when
        /// every filter argument keeps its default.
        /// </summary>
        public List<MyLetterViewModel> MyLetterViewModel_ReciveLetter(string userId)
        {
            return MyLetterViewModels(_context.Tbl_LetterSend.Where(s => s.userId_reciver == userId)).ToList();
        }

        /// <summary>
        /// Sent letters through the shorter MyLetterViewModel projection, without the raw codes and
        /// user names that SendLetter adds. There is one row per receiver.
        /// </summary>
        public List<MyLetterViewModel> MyLetterViewModel_SentLetter(string userId)
        {
            return MyLetterViewModels(_context.Tbl_LetterSend.Where(s => s.userId_sender == userId)).ToList();
        }

        /// <summary>
        /// The letters the user referred, unfiltered.
        /// </summary>
        public List<ReferLetterViewModel> ReferLetterViewModels_creatorUserId(string userId)
        {
            // DateTime.MinValue and DateTime.MaxValue span every representable date, so any
            // from/to range check made with them admits every row.
            return ReferLetter(userId, DateTime.MinValue, DateTime.MaxValue);
        }

        /// <summary>
        /// The letters referred to the user, unfiltered.
        /// </summary>
        public List<RecievedReferLetterViewModel> RecievedReferLetterViewModel_creatorUserId(string userId)
        {
            // Same widest date range as ReferLetterViewModels_creatorUserId, for the receiving
            // side of referrals.
            return RecievedReferLetter(userId, DateTime.MinValue, DateTime.MaxValue);
        }

        /// <summary>
        /// Adds one Where per active filter to the query it is given and returns it still unrun;
        /// active filters combine with AND. A classification or urgency code outside 1 to 3 skips
        /// its filter, as does any reply, attachment or read value other than 0 or 1. For example,
        /// classificationradio 2 and replyradio 1 with the rest neutral keep only sends whose
        /// letter has class 2 and a reply.
        /// </summary>
        private IQueryable<SendLetters> FilterLetterSends(IQueryable<SendLetters> sends, DateTime fromdate, DateTime todate, byte classificationradio, byte replyradio, byte attachmentradio, byte readradio, byte searchTypeselected, byte immediatelytype, string inputsearch)
        {
            if (classificationradio >= 1 && classificationradio <= 3)
            {
                // Letter_FK navigates from the send row to its letter, so this filter tests the
                // letter's class, which all sends of that letter share.
                sends = sends.Where(s => s.Letter_FK.ClassiffaicationStatus == classificationradio);
            }
            if (immediatelytype >= 1 && immediatelytype <= 3)
            {
                // The urgency code is tested against the same 1 to 3 range as the classification,
                // so immediatelytype 0 or 4 filters nothing.
                sends = sends.Where(s => s.Letter_FK.ImmediatallyStatus == immediatelytype);
            }
            if (replyradio == 0 || replyradio == 1)
            {
                // The byte is turned into a bool outside the lambda, so the query compares the
                // bool column with a captured bool: 1 means true and 0 means false.
                bool reply = replyradio == 1;
                sends = sends.Where(s => s.Letter_FK.ReplyStatus == reply);
            }
            if (attachmentradio == 0 || attachmentradio == 1)
            {
                bool attachment = attachmentradio == 1;
                sends = sends.Where(s => s.Letter_FK.AttachmentStatus == attachment);
            }
            if (readradio == 0 || readradio == 1)
            {
                bool read = readradio == 1;
                // ReadType is a column of the send row, not of the letter. The read filter
                // therefore works per receiver: the same letter can be read by one receiver and
                // unread by another.
                sends = sends.Where(s => s.ReadType == read);
            }

            // Text searches (types 1, 2, 3 and 5) are skipped when the search text is null or
            // empty, so picking one of them with a blank box returns the list without that search.
            // The date search (type 4) ignores the text.
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                // String.Contains in a LINQ-to-Entities query becomes a substring match in SQL, so
                // its case rules follow the database collation.
                sends = sends.Where(s => s.Letter_FK.LetterSubject.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                // The sender's full name is built as first name, one space, family name, and then
                // searched as a substring. Text spanning both parts with the space between still
                // matches. A send whose sender has no Users row never matches, because the Any
                // subquery finds nothing.
                sends = sends.Where(s => _context.Users.Any(u => u.Id == s.userId_sender && (u.UserFirstName + " " + u.UserFamily).Contains(inputsearch)));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // Same full-name substring match as the sender search, applied to the receiver of
                // each send.
                sends = sends.Where(s => _context.Users.Any(u => u.Id == s.userId_reciver && (u.UserFirstName + " " + u.UserFamily).Contains(inputsearch)));
            }
            if (searchTypeselected == 4)
            {
                // Comparing the date part makes both ends inclusive by day when fromdate and
                // todate are at midnight. With 1 March and 5 March, a send at 16:30 on 5 March
                // passes, because its date part equals todate, and a send at 23:59 on 28 February
                // does not.
                sends = sends.Where(s => s.SentLetterDate.Date >= fromdate && s.SentLetterDate.Date <= todate);
            }
            if (searchTypeselected == 5 && hasText)
            {
                // Substring match on the letter's number, so text matching part of a number finds
                // every number that contains it.
                sends = sends.Where(s => s.Letter_FK.LetterNumber.Contains(inputsearch));
            }
            // Returned unrun, so the caller's projection and ToList fold these filters into the
            // same query.
            return sends;
        }

        /// <summary>
        /// Shared projection for the received and sent lists and for ReadLetter. It accepts any
        /// query of send rows, so each caller decides which sends to include (by receiver, by
        /// sender, or a letter's first send), and this method only joins them to the letter and the
        /// two users. The result is still an IQueryable that the caller ends with ToList or
        /// FirstOrDefault.
        /// </summary>
        private IQueryable<MyLetterViewModel> MyLetterViewModels(IQueryable<SendLetters> sends)
        {
            return from s in sends
                   join l in _context.Tbl_Letter on s.LetterID equals l.LetterID
                   join su in _context.Users on s.userId_sender equals su.Id into senders
                   from su in senders.DefaultIfEmpty()
                   join ru in _context.Users on s.userId_reciver equals ru.Id into recivers
                   from ru in recivers.DefaultIfEmpty()
                   select new MyLetterViewModel
                   {
                       // Sender, receiver and date come from the send row, not from the letter, so
                       // one letter sent to several users yields rows that differ only in those
                       // members.
                       LetterID = l.LetterID,
                       LetterSubject = l.LetterSubject,
                       LetterContent = l.LetterContent,
                       LetterNumbaer = l.LetterNumber,
                       LetterAttachmentFile = l.LetterAttachmentFile,
                       FullName_sender = su.UserFirstName + " " + su.UserFamily,
                       FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                       UserID_Sender = s.userId_sender,
                       UserID_recive = s.userId_reciver,
                       LetterDateSend = s.SentLetterDate,
                       ReplyDate = l.ReplyDate,
                       ImmediatallyStatusText = l.ImmediatallyStatus == 1 ? "عادی" : l.ImmediatallyStatus == 2 ? "فوری" : l.ImmediatallyStatus == 3 ? "آنی" : null,
                       AttachmentStatusText = l.AttachmentStatus ? " دارد" : " ندارد",
                       ClassiffaicationStatusText = l.ClassiffaicationStatus == 1 ? "عادی" : l.ClassiffaicationStatus == 2 ? "محرمانه" : l.ClassiffaicationStatus == 3 ? "فوق محرمانه" : null,
                       ReplyStatusText = l.ReplyStatus ? "دارد" : "ندارد"
                   };
        }

        #endregion

        #region Org chart, farms and projects

        /// <summary>
        /// Every post with its active holder (StstusEntesabJob true); a vacant post comes once with
        /// no name, a post with two active holders once per holder, in the order of their
        /// assignments (the send trees number the second holder's node by that order).
        /// </summary>
        public List<JobsChartWithUserInfoViewModel> JobsChartWithUserInfo()
        {
            // The active-holder filter is applied to the assignment set before the left join. A
            // post whose only assignments are inactive therefore still appears once, as vacant;
            // filtering after the join would drop that post entirely. Users is also left-joined,
            // so an active assignment whose user row is gone gives the post with no name.
            return (from j in _context.Tbl_Jobs
                    join e in _context.Tbl_EntesabJobs.Where(e => e.StstusEntesabJob == true) on j.jobsChartID equals e.jobsChartID into holders
                    from e in holders.DefaultIfEmpty()
                    join u in _context.Users on e.UserID equals u.Id into users
                    from u in users.DefaultIfEmpty()
                    orderby j.jobsChartID, e.UserEntesabJobID
                    select new JobsChartWithUserInfoViewModel
                    {
                        // UserID comes from the joined user, so it is null both for a vacant post
                        // and for an active assignment whose Users row is gone.
                        JobsChartID = j.jobsChartID,
                        JobsChartName = j.JobsChartName,
                        JobsChartLevel = j.JobsChartLevel,
                        FirstName = u.UserFirstName,
                        Family = u.UserFamily,
                        UserID = u.Id
                    }).ToList();
        }

        /// <summary>
        /// Every farm assignment of the crop year, ended ones included, with the farm's number and
        /// planting system.
        /// </summary>
        public List<MazraeeManageEntesabViewModel> MazraeeHistoriUser(string YearZeraee)
        {
            // The farm table is an inner join, so an assignment whose farm row is gone is dropped.
            // The crop year is matched as an exact string with no status or date filter.
            return (from e in _context.Tbl_MazraeeManageEntesab
                    join f in _context.Tbl_MazareeBankDashtAndAyesh on e.IDMazareeKshtShodeh equals f.IDMazareeKshtShodeh
                    where e.YearZeraee == YearZeraee
                    select new MazraeeManageEntesabViewModel
                    {
                        // StstusEntesabMazareeManage and the start and end dates are passed
                        // through unchanged, so callers can tell current assignments from ended
                        // ones.
                        UserEntesabMazraeeID = e.UserEntesabMazraeeID,
                        UserID = e.UserID,
                        IDMazareeKshtShodeh = e.IDMazareeKshtShodeh,
                        StartEntesabMazareeManageDate = e.StartEntesabMazareeManageDate,
                        EndEntesabMazareeManageDate = e.EndEntesabMazareeManageDate,
                        StstusEntesabMazareeManage = e.StstusEntesabMazareeManage,
                        YearZearee = e.YearZeraee,
                        NumberMazraee = f.NumberMazraee,
                        systemKesht = f.SystemKesht
                    }).ToList();
        }

        /// <summary>
        /// Each work entry of a project with the project's plan, office and operation;
        /// HajmGhabelAnjam is the plan's volume less all the work entered for the project.
        /// </summary>
        public List<Vw_ControlProjehSabtAmaliyatViewModel> Vw_ControlProjehSabtAmaliyatView()
        {
            // Three inner joins: a work entry whose project, office or operation row is gone is
            // left out. Every entry of the same project carries the same office, operation and
            // plan values.
            return (from s in _context.Tbl_ControlProjehSabtAmaliyat
                    join p in _context.Tbl_ControlProjeh on s.IDProjeh equals p.IDProjeh
                    join o in _context.Tbl_Office on p.OfficeChartID equals o.OfficeChartID
                    join op in _context.Tbl_Opertion on p.OpertionChartID equals op.OpertionChartID
                    select new Vw_ControlProjehSabtAmaliyatViewModel
                    {
                        // HajmGhabelAnjam is computed per row by a correlated Sum over every work
                        // entry of the project, not only the entries up to this one. With a
                        // planned volume of 100 and entries of 30 and 25, both rows show 45.
                        IDProjeh = p.IDProjeh,
                        CreateDate = s.CreateDate,
                        HajmAnjamShodeh = s.HajmAnjamShodeh,
                        YearCreate = s.YearCreate,
                        NameOffice = o.OfficeChartName,
                        Operation = op.OpertionChartName,
                        OfficeChartID = p.OfficeChartID,
                        OpertionChartID = p.OpertionChartID,
                        HajmGhabelAnjam = p.HajmAmaliyat - _context.Tbl_ControlProjehSabtAmaliyat.Where(x => x.IDProjeh == p.IDProjeh).Sum(x => x.HajmAnjamShodeh),
                        UserID = s.UserID,
                        StartDateProjeh = p.StartDateProjeh,
                        EndDateProjeh = p.EndDateProjeh,
                        CountDayProjeh = p.CountDayProjeh,
                        HajmAmaliyat = p.HajmAmaliyat,
                        YearZeraee = s.YearZeraee
                    }).ToList();
        }

        #endregion

        #region Abyari

        /// <summary>
        /// Records sent to the user. Search types (AbyariSearchTypeModel): 1 operation, 2 farm, 3
        /// sender, 4 receive date, 5 document number.
        /// </summary>
        public List<MyVw_AbyariSabtViewModel> MyAbyari(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The receiver filter runs on the send rows before the shared projection. The search
            // filters below run on projected members and stay part of the same unrun query until
            // ToList.
            var rows = MyVw_AbyariSabtViewModels(_context.Tbl_AbyariSend.Where(s => s.userId_reciver == userId_Recive));
            // Text searches are skipped when the text is null or empty. The date search (type 4)
            // runs whatever the text is.
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                // OpertionName comes from a left join, so a record with no operation row has a
                // null name and never matches an operation search.
                rows = rows.Where(l => l.OpertionName.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                // NumberMazraee is the planted farm's number, searched as a substring.
                rows = rows.Where(l => l.NumberMazraee.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // The sender's name as the projection builds it: first name, a space, family name.
                rows = rows.Where(l => l.FullName_sender.Contains(inputsearch));
            }
            if (searchTypeselected == 4)
            {
                // AbyariDateSend is the send row's own date, not the record's document date, and
                // it is compared by day with both ends included.
                rows = rows.Where(l => l.AbyariDateSend.Date >= fromdate && l.AbyariDateSend.Date <= todate);
            }
            if (searchTypeselected == 5 && hasText)
            {
                // AbyariNumbaer is the record's number, shared by all sends of that record.
                rows = rows.Where(l => l.AbyariNumbaer.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// Records the user sent, one row per receiver. Search types (SendAbyariSearchTypeModel): 1
        /// operation, 2 farm, 3 receiver, 4 send date, 5 document number.
        /// </summary>
        public List<MyVw_AbyariSabtViewModel> MyAbyari1(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The id is matched against the send's sender column, so this lists what the user
            // sent, with one row per receiver.
            var rows = MyVw_AbyariSabtViewModels(_context.Tbl_AbyariSend.Where(s => s.userId_sender == userId_Recive));
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.OpertionName.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                rows = rows.Where(l => l.NumberMazraee.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // Type 3 matches the receiver of each send, that is, the people the user sent the
                // record to.
                rows = rows.Where(l => l.FullName_reciver.Contains(inputsearch));
            }
            if (searchTypeselected == 4)
            {
                // Same by-day inclusive range on the send row's date as in MyAbyari.
                rows = rows.Where(l => l.AbyariDateSend.Date >= fromdate && l.AbyariDateSend.Date <= todate);
            }
            if (searchTypeselected == 5 && hasText)
            {
                rows = rows.Where(l => l.AbyariNumbaer.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// Received records with no search, the same rows MyAbyari returns with searchTypeselected
        /// 0.
        /// </summary>
        public List<MyVw_AbyariSabtViewModel> MyVw_AbyariSabtViewModel_ReciveLetter(string userId)
        {
            return MyVw_AbyariSabtViewModels(_context.Tbl_AbyariSend.Where(s => s.userId_reciver == userId)).ToList();
        }

        /// <summary>
        /// Referrals made to the user. Search types (RecievedReferAbyariSearchTypeModel): 1
        /// operation, 2 farm, 3 creator, 4 sender, 5 receive date, 6 document number.
        /// </summary>
        public List<ReciveAbyariSabtViewModel> ReciveAbyari(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // One output row per referral addressed to the user. The record, farm, main farm,
            // office, variety and Sen joins are inner, so a referral whose record lacks any of
            // them is left out. Operation, contractor and the three users (referrer, receiver,
            // creator) are left joins that only empty their own members.
            var rows = from r in _context.Tbl_AbyariReferal
                       where r.RecieveReferUserID == userId
                       join a in _context.Tbl_Abyari on r.AbyariID equals a.AbyariID
                       join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazareeKshtShodeh
                       join m in _context.Tbl_MazraeeAsli on f.IDMazraee equals m.IDMazraee
                       join o in _context.Tbl_Office on m.IDOffice equals o.OfficeChartID
                       join v in _context.Tbl_Variteh on f.IDVariteh equals v.IDVariteh
                       join sen in _context.Tbl_Sen on f.IDSen equals sen.IDSen
                       join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                       from op in ops.DefaultIfEmpty()
                       join p in _context.Tbl_PeymankarUser on a.IDPeymankar equals p.IDPeymankar into ps
                       from p in ps.DefaultIfEmpty()
                       join su in _context.Users on r.ReferUserID equals su.Id into senders
                       from su in senders.DefaultIfEmpty()
                       join ru in _context.Users on r.RecieveReferUserID equals ru.Id into recivers
                       from ru in recivers.DefaultIfEmpty()
                       join mu in _context.Users on r.mainUserID equals mu.Id into creators
                       from mu in creators.DefaultIfEmpty()
                       let forwarded = _context.Tbl_AbyariSend.Any(x => x.AbyariID == a.AbyariID && x.statusErsal == true)
                       let approved = _context.Tbl_AbyariSend.Any(x => x.AbyariID == a.AbyariID && x.statusTaeed == true)
                       select new ReciveAbyariSabtViewModel
                       {
                           // statusErsal and statusTaeed describe the record as a whole: each is
                           // true when any send row of the record, to anyone, is marked forwarded
                           // or approved. statusTaeedRecive and statusErja come from this referral
                           // row itself. ReadTypeRecive is a number; only 1 gets the read label.
                           AbyariID = a.AbyariID,
                           UserID = a.UserID,
                           IDMazraee = a.IDMazraee,
                           IDOpration = a.IDOpration,
                           IDOffice = o.OfficeChartID,
                           IDPeymankar = a.IDPeymankar,
                           JarimehAbyari = a.JarimehAbyari,
                           EmrozAbyari = a.EmrozAbyari,
                           TaEmrozAbyari = a.TaEmrozAbyari,
                           EmrozCod = a.EmrozCod,
                           TaEmrozCodDahi = a.TaEmrozCodDahi,
                           CreateDateAmaliyat = a.CreateDateAmaliyat,
                           Month = a.Month,
                           Year = a.Year,
                           DraftType = a.DraftType,
                           SendSanadDate = a.SendSanadDate,
                           DateSendModiriyat = a.DateSendModiriyat,
                           JobID = a.JobID,
                           SendModiriyat = a.SendModiriyat,
                           JarimehCood = a.JarimehCood,
                           IDMonyGharadad = a.IDMonyGharadad,
                           Abyaritakmily = a.Abyaritakmily,
                           RandAbyari = a.RandAbyari,
                           RandTakmilyAbyari = a.RandTakmilyAbyari,
                           MizanKoddahi = a.MizanKoddahi,
                           NobatKodDahi = a.NobatKodDahi,
                           BaghiMandehAbyari = a.BaghiMandehAbyari,
                           BaghiMandehKodDahi = a.BaghiMandehKodDahi,
                           RandkodDahi = a.RandkodDahi,
                           RandTakmilyKodDahi = a.RandTakmilyKodDahi,
                           KodTakmili = a.KodTakmili,
                           TarmimSarfaroo = a.TarmimSarfaroo,
                           VajinAlafHarz = a.VajinAlafHarz,
                           IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                           HektarKeshtShodeh = f.HektarKeshtShodeh,
                           NameBloke = f.NameBloke,
                           IPS = f.IPS,
                           YearZeraee = a.YearZeraee,
                           Variteh = v.NoeeVarite,
                           NameSen = sen.NameSen,
                           NameOffice = o.OfficeChartName,
                           RandTaEmrozAbyari = a.RandTaEmrozAbyari,
                           RandTaEmrozkodDahi = a.RandTaEmrozkodDahi,
                           NumberMazraee = f.NumberMazraee,
                           OfficeName = a.OfficeName,
                           FirstNamePey = p.NamePeymankar,
                           FamilyPey = p.FamilyPeymankar,
                           FullNamePey = p.NamePeymankar + " " + p.FamilyPeymankar,
                           OpertionName = op.OpertionChartName,
                           ReadType = r.ReadTypeRecive,
                           ReadTypeText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeRecive = r.ReadTypeRecive,
                           ReadTypeReciveText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           UserID_Sender = r.ReferUserID,
                           UserID_recive = r.RecieveReferUserID,
                           AbyariNumbaer = a.AbyariNumber,
                           AbyariType = a.AbyariType,
                           MainLetterID = a.MainLetterID,
                           AbyariDateSend = a.SendSanadDate,
                           AbyariDateRefer = r.ReferDate,
                           AbyariRecivedDateRefer = r.ReferDate,
                           FirstName_reciver = ru.UserFirstName,
                           Family_reciver = ru.UserFamily,
                           FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                           UserName_reciver = ru.UserName,
                           FirstName_Sender = su.UserFirstName,
                           Family_Sender = su.UserFamily,
                           FullName_sender = su.UserFirstName + " " + su.UserFamily,
                           UserName_Sender = su.UserName,
                           LetterNumbaer = a.AbyariNumber,
                           LetterType = a.AbyariType,
                           jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           SignatursePath = su.SignatursePath,
                           statusErsal = forwarded,
                           statusErsalText = forwarded ? "ارجاع شده" : "ارجاع نشده",
                           statusTaeed = approved,
                           statusTaeedText = approved ? "تایید شده" : "تایید نشده",
                           statusTaeedRecive = r.statusTaeedRecive,
                           statusTaeedReciveText = r.statusTaeedRecive ? "تایید شده" : "تایید نشده",
                           PaNevesht = r.Description,
                           Description = r.Description,
                           statusErja = r.statusErja,
                           statusErjaText = r.statusErja ? "ارجاع شده" : "ارجاع نشده",
                           UserInfo_ReceiveReferLetter = new ReferAbyariUserInfo
                           {
                               UserID = r.RecieveReferUserID,
                               JobID = r.ReciveJobID,
                               FullName = ru.UserFirstName + " " + ru.UserFamily,
                               UserName = ru.UserName
                           },
                           UserInfo_CreatorLetter = new ReferAbyariUserInfo
                           {
                               UserID = r.mainUserID,
                               JobID = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.mainUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID.ToString()).FirstOrDefault(),
                               FullName = mu.UserFirstName + " " + mu.UserFamily,
                               UserName = mu.UserName
                           },
                           UserInfo_Sender = new ReferAbyariUserInfoSender
                           {
                               UserID = r.ReferUserID,
                               JobID = r.SenderJobID,
                               FullName = su.UserFirstName + " " + su.UserFamily,
                               UserName = su.UserName
                           }
                       };

            // The search filters run on projected members. Text types (1, 2, 3, 4 and 6) need
            // non-empty text; the date type (5) does not.
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.OpertionName.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                rows = rows.Where(l => l.NumberMazraee.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // Type 3 matches the creator named on the referral (its mainUserID), not the
                // record's own UserID.
                rows = rows.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }
            if (searchTypeselected == 4 && hasText)
            {
                // Type 4 matches the user who made the referral to this user.
                rows = rows.Where(l => l.FullName_sender.Contains(inputsearch));
            }
            if (searchTypeselected == 5)
            {
                // The date search uses the referral's ReferDate, not the record's send date,
                // compared by day with both ends included.
                rows = rows.Where(l => l.AbyariRecivedDateRefer.Date >= fromdate && l.AbyariRecivedDateRefer.Date <= todate);
            }
            if (searchTypeselected == 6 && hasText)
            {
                // Document number substring, the same field shown as LetterNumbaer.
                rows = rows.Where(l => l.AbyariNumbaer.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// Referrals the user made. Search types (ReferAbyariSearchTypeModel): 1 operation, 2 farm,
        /// 3 creator, 4 receiver, 5 referral date, 6 document number.
        /// </summary>
        public List<ReferallAbyariSabtViewModel> ReferallAbyari(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Mirror of ReciveAbyari keyed on ReferUserID: one row per referral the user made,
            // with the same inner and left joins. The projection sets no UserInfo_Sender, since
            // the referrer is always the user passed in.
            var rows = from r in _context.Tbl_AbyariReferal
                       where r.ReferUserID == userId
                       join a in _context.Tbl_Abyari on r.AbyariID equals a.AbyariID
                       join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazareeKshtShodeh
                       join m in _context.Tbl_MazraeeAsli on f.IDMazraee equals m.IDMazraee
                       join o in _context.Tbl_Office on m.IDOffice equals o.OfficeChartID
                       join v in _context.Tbl_Variteh on f.IDVariteh equals v.IDVariteh
                       join sen in _context.Tbl_Sen on f.IDSen equals sen.IDSen
                       join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                       from op in ops.DefaultIfEmpty()
                       join p in _context.Tbl_PeymankarUser on a.IDPeymankar equals p.IDPeymankar into ps
                       from p in ps.DefaultIfEmpty()
                       join su in _context.Users on r.ReferUserID equals su.Id into senders
                       from su in senders.DefaultIfEmpty()
                       join ru in _context.Users on r.RecieveReferUserID equals ru.Id into recivers
                       from ru in recivers.DefaultIfEmpty()
                       join mu in _context.Users on r.mainUserID equals mu.Id into creators
                       from mu in creators.DefaultIfEmpty()
                       let forwarded = _context.Tbl_AbyariSend.Any(x => x.AbyariID == a.AbyariID && x.statusErsal == true)
                       let approved = _context.Tbl_AbyariSend.Any(x => x.AbyariID == a.AbyariID && x.statusTaeed == true)
                       select new ReferallAbyariSabtViewModel
                       {
                           // UserInfo_ReceiveReferLetter takes its JobID from the id stored on the
                           // referral row. jobid_sender and jobid_recive instead look up each
                           // user's active post when the query runs, so after a reassignment the
                           // two can differ. The creator's JobID is the current active post, as
                           // text. A user with no active post gets a null job name and a default
                           // job id.
                           AbyariID = a.AbyariID,
                           UserID = a.UserID,
                           IDMazraee = a.IDMazraee,
                           IDOpration = a.IDOpration,
                           IDOffice = o.OfficeChartID,
                           IDPeymankar = a.IDPeymankar,
                           JarimehAbyari = a.JarimehAbyari,
                           EmrozAbyari = a.EmrozAbyari,
                           TaEmrozAbyari = a.TaEmrozAbyari,
                           EmrozCod = a.EmrozCod,
                           TaEmrozCodDahi = a.TaEmrozCodDahi,
                           CreateDateAmaliyat = a.CreateDateAmaliyat,
                           Month = a.Month,
                           Year = a.Year,
                           DraftType = a.DraftType,
                           SendSanadDate = a.SendSanadDate,
                           DateSendModiriyat = a.DateSendModiriyat,
                           JobID = a.JobID,
                           SendModiriyat = a.SendModiriyat,
                           JarimehCood = a.JarimehCood,
                           IDMonyGharadad = a.IDMonyGharadad,
                           Abyaritakmily = a.Abyaritakmily,
                           RandAbyari = a.RandAbyari,
                           RandTakmilyAbyari = a.RandTakmilyAbyari,
                           MizanKoddahi = a.MizanKoddahi,
                           NobatKodDahi = a.NobatKodDahi,
                           BaghiMandehAbyari = a.BaghiMandehAbyari,
                           BaghiMandehKodDahi = a.BaghiMandehKodDahi,
                           RandkodDahi = a.RandkodDahi,
                           RandTakmilyKodDahi = a.RandTakmilyKodDahi,
                           KodTakmili = a.KodTakmili,
                           TarmimSarfaroo = a.TarmimSarfaroo,
                           VajinAlafHarz = a.VajinAlafHarz,
                           IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                           HektarKeshtShodeh = f.HektarKeshtShodeh,
                           NameBloke = f.NameBloke,
                           IPS = f.IPS,
                           YearZeraee = a.YearZeraee,
                           Variteh = v.NoeeVarite,
                           NameSen = sen.NameSen,
                           NameOffice = o.OfficeChartName,
                           RandTaEmrozAbyari = a.RandTaEmrozAbyari,
                           RandTaEmrozkodDahi = a.RandTaEmrozkodDahi,
                           NumberMazraee = f.NumberMazraee,
                           OfficeName = a.OfficeName,
                           FirstNamePey = p.NamePeymankar,
                           FamilyPey = p.FamilyPeymankar,
                           FullNamePey = p.NamePeymankar + " " + p.FamilyPeymankar,
                           OpertionName = op.OpertionChartName,
                           ReadType = r.ReadTypeRecive,
                           ReadTypeText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeRecive = r.ReadTypeRecive,
                           ReadTypeReciveText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           UserID_Sender = r.ReferUserID,
                           UserID_recive = r.RecieveReferUserID,
                           AbyariNumbaer = a.AbyariNumber,
                           AbyariType = a.AbyariType,
                           MainLetterID = a.MainLetterID,
                           AbyariDateSend = a.SendSanadDate,
                           AbyariDateRefer = r.ReferDate,
                           FirstName_reciver = ru.UserFirstName,
                           Family_reciver = ru.UserFamily,
                           FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                           UserName_reciver = ru.UserName,
                           FirstName_Sender = su.UserFirstName,
                           Family_Sender = su.UserFamily,
                           FullName_sender = su.UserFirstName + " " + su.UserFamily,
                           UserName_Sender = su.UserName,
                           LetterNumbaer = a.AbyariNumber,
                           LetterType = a.AbyariType,
                           jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           SignatursePath = su.SignatursePath,
                           statusErsal = forwarded,
                           statusErsalText = forwarded ? "ارجاع شده" : "ارجاع نشده",
                           statusTaeed = approved,
                           statusTaeedText = approved ? "تایید شده" : "تایید نشده",
                           statusTaeedRecive = r.statusTaeedRecive,
                           statusTaeedReciveText = r.statusTaeedRecive ? "تایید شده" : "تایید نشده",
                           PaNevesht = r.Description,
                           Description = r.Description,
                           statusErja = r.statusErja,
                           statusErjaText = r.statusErja ? "ارجاع شده" : "ارجاع نشده",
                           UserInfo_ReceiveReferLetter = new ReferAbyariUserInfo
                           {
                               UserID = r.RecieveReferUserID,
                               JobID = r.ReciveJobID,
                               FullName = ru.UserFirstName + " " + ru.UserFamily,
                               UserName = ru.UserName
                           },
                           UserInfo_CreatorLetter = new ReferAbyariUserInfo
                           {
                               UserID = r.mainUserID,
                               JobID = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.mainUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID.ToString()).FirstOrDefault(),
                               FullName = mu.UserFirstName + " " + mu.UserFamily,
                               UserName = mu.UserName
                           }
                       };

            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.OpertionName.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                rows = rows.Where(l => l.NumberMazraee.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // The creator search matches the referral's mainUserID name, built the same way as
                // in ReciveAbyari.
                rows = rows.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }
            if (searchTypeselected == 4 && hasText)
            {
                // Numbering matches ReciveAbyari except at 4, which searches the receiver of the
                // user's referrals instead of their sender.
                rows = rows.Where(l => l.FullName_reciver.Contains(inputsearch));
            }
            if (searchTypeselected == 5)
            {
                // AbyariDateRefer is the referral's own date, compared by day with both ends
                // included.
                rows = rows.Where(l => l.AbyariDateRefer.Date >= fromdate && l.AbyariDateRefer.Date <= todate);
            }
            if (searchTypeselected == 6 && hasText)
            {
                // Document number substring on the record.
                rows = rows.Where(l => l.AbyariNumbaer.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// The user's own records, drafts included; ReadType tells whether any receiver has read
        /// the record and statusErja whether it was referred on.
        /// </summary>
        public List<Vw_AbyariSabtViewModel> Vw_AbyariSabtView(string userid)
        {
            // Starts from the records, not from send rows, so records never sent appear too. Each
            // record appears once, because send and referral facts are folded in through Any
            // subqueries and a first-row lookup rather than joins. The farm, main farm, office,
            // variety and Sen joins are inner; operation and contractor are left joins.
            return (from a in _context.Tbl_Abyari
                    where a.UserID == userid
                    join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazareeKshtShodeh
                    join m in _context.Tbl_MazraeeAsli on f.IDMazraee equals m.IDMazraee
                    join o in _context.Tbl_Office on m.IDOffice equals o.OfficeChartID
                    join v in _context.Tbl_Variteh on f.IDVariteh equals v.IDVariteh
                    join sen in _context.Tbl_Sen on f.IDSen equals sen.IDSen
                    join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                    from op in ops.DefaultIfEmpty()
                    join p in _context.Tbl_PeymankarUser on a.IDPeymankar equals p.IDPeymankar into ps
                    from p in ps.DefaultIfEmpty()
                    let read = _context.Tbl_AbyariSend.Any(x => x.AbyariID == a.AbyariID && x.ReadType == true)
                    let referred = _context.Tbl_AbyariReferal.Any(x => x.AbyariID == a.AbyariID)
                    select new Vw_AbyariSabtViewModel
                    {
                        // UserID_recive is the receiver of the record's earliest send by
                        // SentAbyariID, or null for a record never sent; with sends 14 to user A
                        // and 15 to user B, A is shown. UserID_Sender is the record's creator, not
                        // the sender of any send.
                        AbyariID = a.AbyariID,
                        UserID = a.UserID,
                        IDMazraee = a.IDMazraee,
                        IDOpration = a.IDOpration,
                        IDOffice = o.OfficeChartID,
                        IDPeymankar = a.IDPeymankar,
                        JarimehAbyari = a.JarimehAbyari,
                        EmrozAbyari = a.EmrozAbyari,
                        TaEmrozAbyari = a.TaEmrozAbyari,
                        EmrozCod = a.EmrozCod,
                        TaEmrozCodDahi = a.TaEmrozCodDahi,
                        CreateDateAmaliyat = a.CreateDateAmaliyat,
                        Month = a.Month,
                        Year = a.Year,
                        DraftType = a.DraftType,
                        SendSanadDate = a.SendSanadDate,
                        DateSendModiriyat = a.DateSendModiriyat,
                        JobID = a.JobID,
                        SendModiriyat = a.SendModiriyat,
                        JarimehCood = a.JarimehCood,
                        IDMonyGharadad = a.IDMonyGharadad,
                        Abyaritakmily = a.Abyaritakmily,
                        RandAbyari = a.RandAbyari,
                        RandTakmilyAbyari = a.RandTakmilyAbyari,
                        MizanKoddahi = a.MizanKoddahi,
                        NobatKodDahi = a.NobatKodDahi,
                        BaghiMandehAbyari = a.BaghiMandehAbyari,
                        BaghiMandehKodDahi = a.BaghiMandehKodDahi,
                        RandkodDahi = a.RandkodDahi,
                        RandTakmilyKodDahi = a.RandTakmilyKodDahi,
                        KodTakmili = a.KodTakmili,
                        TarmimSarfaroo = a.TarmimSarfaroo,
                        VajinAlafHarz = a.VajinAlafHarz,
                        IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                        HektarKeshtShodeh = f.HektarKeshtShodeh,
                        NameBloke = f.NameBloke,
                        IPS = f.IPS,
                        YearZeraee = a.YearZeraee,
                        Variteh = v.NoeeVarite,
                        NameSen = sen.NameSen,
                        NameOffice = o.OfficeChartName,
                        RandTaEmrozAbyari = a.RandTaEmrozAbyari,
                        RandTaEmrozkodDahi = a.RandTaEmrozkodDahi,
                        NumberMazraee = f.NumberMazraee,
                        StartDateAmaliyat = a.StartDateAmaliyat,
                        EndDateAmaliyat = a.EndDateAmaliyat,
                        ReadType = read,
                        ReadTypeText = read ? "خوانده شده" : "خوانده نشده",
                        OfficeName = a.OfficeName,
                        FirstNamePey = p.NamePeymankar,
                        FamilyPey = p.FamilyPeymankar,
                        OpertionName = op.OpertionChartName,
                        FullNamePeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                        UserID_Sender = a.UserID,
                        UserID_recive = _context.Tbl_AbyariSend.Where(x => x.AbyariID == a.AbyariID).OrderBy(x => x.SentAbyariID).Select(x => x.userId_reciver).FirstOrDefault(),
                        AbyariNumbaer = a.AbyariNumber,
                        AbyariType = a.AbyariType,
                        MainLetterID = a.MainLetterID,
                        AbyariDateSend = a.SendSanadDate,
                        statusErja = referred,
                        statusErjaText = referred ? "ارجاع شده" : "ارجاع نشده"
                    }).ToList();
        }

        /// <summary>
        /// One record with its farm, operation, contractor and creator (name, post at creation,
        /// signature path), as the daily reports print it; null when there is no such record.
        /// </summary>
        public AbyariSabtViewModel ReadAbyariReport(int AbyariID)
        {
            // Runs the shared record projection and filters by id. Its inner join to Tbl_Jobs on
            // the record's JobID means a record whose stored post row is gone also yields null.
            return AbyariSabtViewModels().FirstOrDefault(a => a.AbyariID == AbyariID);
        }

        /// <summary>
        /// ReadAbyariReport with the record's first referral: its sender and receiver, and in
        /// SignatureSender and SignatureRecive the ids of the users who signed it (set when the
        /// referral is approved), which the caller turns into images with GetUserSignature.
        /// </summary>
        public AbyariSabtViewModel ReadAbyari(int AbyariID)
        {
            // The referral is read even when the record is not found, but nothing is filled unless
            // both exist.
            var abyari = ReadAbyariReport(AbyariID);
            // The first referral by ReferralAbyariID is taken, so later referrals never show here.
            // With referrals 5 (A to B) and 8 (B to C), the sender is A and the receiver B.
            var refer = _context.Tbl_AbyariReferal.Where(r => r.AbyariID == AbyariID).OrderBy(r => r.ReferralAbyariID).FirstOrDefault();
            if (abyari != null && refer != null)
            {
                // Party ids and signer ids are passed as separate arguments, so both parties are
                // shown with names and posts whether or not either has signed.
                FillAbyariParties(abyari, refer.ReferUserID, refer.RecieveReferUserID, refer.UserSenderSignaturID, refer.UserReciveSignaturID);
                // The shared projection leaves statusErja unset; here it comes from the first
                // referral's own flag.
                abyari.statusErja = refer.statusErja;
                abyari.statusErjaText = refer.statusErja ? "ارجاع شده" : "ارجاع نشده";
            }
            return abyari;
        }

        /// <summary>
        /// ReadAbyariReport with the record's first send: its sender, who signs by sending, and its
        /// receiver, who signs by approving; the signatures are user ids, as in ReadAbyari.
        /// </summary>
        public AbyariSabtViewModel ReadAbyari1(int AbyariID)
        {
            var abyari = ReadAbyariReport(AbyariID);
            // The first send is chosen by SentAbyariID, the same way ReadLetter picks a letter's
            // first send.
            var send = _context.Tbl_AbyariSend.Where(s => s.AbyariID == AbyariID).OrderBy(s => s.SentAbyariID).FirstOrDefault();
            if (abyari != null && send != null)
            {
                // The sender's signature is always its own id. The receiver's signature is its id
                // only when the send is approved (statusTaeed), otherwise null. For an unapproved
                // send from A to B: SignatureSender is A and SignatureRecive is null.
                FillAbyariParties(abyari, send.userId_sender, send.userId_reciver, send.userId_sender, send.statusTaeed ? send.userId_reciver : null);
                // statusErja here reflects the send's forwarded flag (statusErsal), not any
                // referral row.
                abyari.statusErja = send.statusErsal;
                abyari.statusErjaText = send.statusErsal ? "ارجاع شده" : "ارجاع نشده";
            }
            return abyari;
        }

        /// <summary>
        /// Sets both parties on an already loaded report model. Ids, signatures and posts are
        /// always written, even for an id with no Users row. Names are written only when the user
        /// row is found, so a user with no row leaves the name members as the projection left them.
        /// Each party costs three queries: the user row, the post name and the post id.
        /// </summary>
        private void FillAbyariParties(AbyariSabtViewModel abyari, string senderId, string reciverId, string senderSignatureId, string reciverSignatureId)
        {
            // Only the three name columns are selected, so no full user entity is loaded. The
            // result is null when no user has this id.
            var sender = _context.Users.Where(u => u.Id == senderId).Select(u => new { u.UserFirstName, u.UserFamily, u.UserName }).FirstOrDefault();
            var reciver = _context.Users.Where(u => u.Id == reciverId).Select(u => new { u.UserFirstName, u.UserFamily, u.UserName }).FirstOrDefault();
            abyari.UserID_Sender = senderId;
            abyari.GetUserID_Sender = senderId;
            abyari.SignatureSender = senderSignatureId;
            // Post name and id come from the user's active assignment when the query runs, not
            // from the post held when the record was sent or referred. A user with no active
            // assignment gets null for both.
            abyari.JobNameSender = ActiveJobName(senderId);
            abyari.jobid_sender = ActiveJobID(senderId);
            abyari.UserID_recive = reciverId;
            abyari.GetUserID_recive = reciverId;
            abyari.SignatureRecive = reciverSignatureId;
            abyari.JobNameRecive = ActiveJobName(reciverId);
            abyari.jobid_recive = ActiveJobID(reciverId);
            if (sender != null)
            {
                abyari.FirstName_Sender = sender.UserFirstName;
                abyari.Family_Sender = sender.UserFamily;
                abyari.FullNameSender = sender.UserFirstName + " " + sender.UserFamily;
                abyari.UserName_Sender = sender.UserName;
            }
            if (reciver != null)
            {
                abyari.FirstName_reciver = reciver.UserFirstName;
                abyari.Family_reciver = reciver.UserFamily;
                abyari.FullNameRecive = reciver.UserFirstName + " " + reciver.UserFamily;
                abyari.UserName_reciver = reciver.UserName;
            }
        }

        /// <summary>
        /// FirstOrDefault over the user's active assignments returns null when there are none. The
        /// query gives no order, so with two active rows either may come back.
        /// </summary>
        private string ActiveJobName(string userId)
        {
            return _context.Tbl_EntesabJobs.Where(e => e.UserID == userId && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault();
        }

        /// <summary>
        /// The post id is returned as text, and null when the user has no active assignment;
        /// jobid_sender and jobid_recive in the list projections hold the numeric id instead.
        /// </summary>
        private string ActiveJobID(string userId)
        {
            return _context.Tbl_EntesabJobs.Where(e => e.UserID == userId && e.StstusEntesabJob == true).Select(e => e.jobsChartID.ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Shared record projection behind ReadAbyariReport. Every join except operation,
        /// contractor and creator is inner, so a record needs its farm, main farm, office, variety,
        /// Sen and stored post rows to appear. JobNameCreator comes from the record's stored JobID,
        /// while SignatureCreator is read from the creator's Users row.
        /// </summary>
        private IQueryable<AbyariSabtViewModel> AbyariSabtViewModels()
        {
            return from a in _context.Tbl_Abyari
                   join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazareeKshtShodeh
                   join m in _context.Tbl_MazraeeAsli on f.IDMazraee equals m.IDMazraee
                   join o in _context.Tbl_Office on m.IDOffice equals o.OfficeChartID
                   join v in _context.Tbl_Variteh on f.IDVariteh equals v.IDVariteh
                   join sen in _context.Tbl_Sen on f.IDSen equals sen.IDSen
                   join j in _context.Tbl_Jobs on a.JobID equals j.jobsChartID
                   join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                   from op in ops.DefaultIfEmpty()
                   join p in _context.Tbl_PeymankarUser on a.IDPeymankar equals p.IDPeymankar into ps
                   from p in ps.DefaultIfEmpty()
                   join c in _context.Users on a.UserID equals c.Id into creators
                   from c in creators.DefaultIfEmpty()
                   select new AbyariSabtViewModel
                   {
                       // Mojri is looked up through the contractor's IDNoeeMojri, so it is null
                       // when there is no contractor or no matching row. MainUserID repeats the
                       // record's creator id.
                       AbyariID = a.AbyariID,
                       UserID = a.UserID,
                       IDMazraee = a.IDMazraee,
                       IDOpration = a.IDOpration,
                       IDOffice = o.OfficeChartID,
                       IDPeymankar = a.IDPeymankar,
                       JarimehAbyari = a.JarimehAbyari,
                       EmrozAbyari = a.EmrozAbyari,
                       TaEmrozAbyari = a.TaEmrozAbyari,
                       EmrozCod = a.EmrozCod,
                       TaEmrozCodDahi = a.TaEmrozCodDahi,
                       CreateDateAmaliyat = a.CreateDateAmaliyat,
                       Month = a.Month,
                       Year = a.Year,
                       DraftType = a.DraftType,
                       SendSanadDate = a.SendSanadDate,
                       DateSendModiriyat = a.DateSendModiriyat,
                       JobID = a.JobID,
                       SendModiriyat = a.SendModiriyat,
                       JarimehCood = a.JarimehCood,
                       IDMonyGharadad = a.IDMonyGharadad,
                       Abyaritakmily = a.Abyaritakmily,
                       RandAbyari = a.RandAbyari,
                       RandTaEmrozAbyari = a.RandTaEmrozAbyari,
                       RandTaEmrozkodDahi = a.RandTaEmrozkodDahi,
                       RandTakmilyAbyari = a.RandTakmilyAbyari,
                       MizanKoddahi = a.MizanKoddahi,
                       NobatKodDahi = a.NobatKodDahi,
                       BaghiMandehAbyari = a.BaghiMandehAbyari,
                       BaghiMandehKodDahi = a.BaghiMandehKodDahi,
                       RandkodDahi = a.RandkodDahi,
                       RandTakmilyKodDahi = a.RandTakmilyKodDahi,
                       KodTakmili = a.KodTakmili,
                       TarmimSarfaroo = a.TarmimSarfaroo,
                       VajinAlafHarz = a.VajinAlafHarz,
                       IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                       HektarKeshtShodeh = f.HektarKeshtShodeh,
                       NameBloke = f.NameBloke,
                       IPS = f.IPS,
                       YearZeraee = a.YearZeraee,
                       Variteh = v.NoeeVarite,
                       NameSen = sen.NameSen,
                       NameOffice = o.OfficeChartName,
                       StartDateAmaliyat = a.StartDateAmaliyat,
                       EndDateAmaliyat = a.EndDateAmaliyat,
                       NumberMazraee = f.NumberMazraee,
                       FirstName_creator = c.UserFirstName,
                       Family_creator = c.UserFamily,
                       FullNameCreator = c.UserFirstName + " " + c.UserFamily,
                       SignatureCreator = c.SignatursePath,
                       JobNameCreator = j.JobsChartName,
                       Operation = op.OpertionChartName,
                       MainUserID = a.UserID,
                       Mojri = _context.NoeeMojri.Where(n => n.IDNoeeMojri == p.IDNoeeMojri).Select(n => n.NameNoeeMojri).FirstOrDefault(),
                       FirstNamePey = p.NamePeymankar,
                       FamilyPey = p.FamilyPeymankar,
                       FullNamePey = p.NamePeymankar + " " + p.FamilyPeymankar
                   };
        }

        /// <summary>
        /// Send rows as list rows: the record, its farm, operation and contractor, the send's
        /// sender and receiver; the Referal members tell what the receiver did with it.
        /// </summary>
        private IQueryable<MyVw_AbyariSabtViewModel> MyVw_AbyariSabtViewModels(IQueryable<AbyariSend> sends)
        {
            // Shared projection behind MyAbyari, MyAbyari1 and
            // MyVw_AbyariSabtViewModel_ReciveLetter, with one row per send row given. The three
            // referral lookups match the record and treat the send's receiver as the referrer, so
            // they describe the step after this send.
            return from s in sends
                   join a in _context.Tbl_Abyari on s.AbyariID equals a.AbyariID
                   join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazareeKshtShodeh
                   join m in _context.Tbl_MazraeeAsli on f.IDMazraee equals m.IDMazraee
                   join o in _context.Tbl_Office on m.IDOffice equals o.OfficeChartID
                   join v in _context.Tbl_Variteh on f.IDVariteh equals v.IDVariteh
                   join sen in _context.Tbl_Sen on f.IDSen equals sen.IDSen
                   join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                   from op in ops.DefaultIfEmpty()
                   join p in _context.Tbl_PeymankarUser on a.IDPeymankar equals p.IDPeymankar into ps
                   from p in ps.DefaultIfEmpty()
                   join su in _context.Users on s.userId_sender equals su.Id into senders
                   from su in senders.DefaultIfEmpty()
                   join ru in _context.Users on s.userId_reciver equals ru.Id into recivers
                   from ru in recivers.DefaultIfEmpty()
                   let referred = _context.Tbl_AbyariReferal.Any(r => r.AbyariID == s.AbyariID && r.ReferUserID == s.userId_reciver)
                   let referApproved = _context.Tbl_AbyariReferal.Any(r => r.AbyariID == s.AbyariID && r.ReferUserID == s.userId_reciver && r.statusTaeedRecive == true)
                   let referRead = _context.Tbl_AbyariReferal.Where(r => r.AbyariID == s.AbyariID && r.ReferUserID == s.userId_reciver).OrderBy(r => r.ReferralAbyariID).Select(r => r.ReadTypeRecive).FirstOrDefault()
                   select new MyVw_AbyariSabtViewModel
                   {
                       // ReadTypeRecive comes from the receiver's earliest referral by
                       // ReferralAbyariID and is the default when there is none. statusTaeedRecive
                       // is true when any of that receiver's referrals of the record is approved.
                       // Example: B referred the record to C (id 20, unread) and to D (id 22,
                       // approved). statusErja and statusTaeedRecive are true, and ReadTypeRecive
                       // is the value on referral 20.
                       AbyariID = a.AbyariID,
                       UserID = a.UserID,
                       IDMazraee = a.IDMazraee,
                       IDOpration = a.IDOpration,
                       IDOffice = o.OfficeChartID,
                       IDPeymankar = a.IDPeymankar,
                       JarimehAbyari = a.JarimehAbyari,
                       EmrozAbyari = a.EmrozAbyari,
                       TaEmrozAbyari = a.TaEmrozAbyari,
                       EmrozCod = a.EmrozCod,
                       TaEmrozCodDahi = a.TaEmrozCodDahi,
                       CreateDateAmaliyat = a.CreateDateAmaliyat,
                       StartDateAmaliyat = a.StartDateAmaliyat,
                       EndDateAmaliyat = a.EndDateAmaliyat,
                       Month = a.Month,
                       Year = a.Year,
                       DraftType = a.DraftType,
                       SendSanadDate = a.SendSanadDate,
                       DateSendModiriyat = a.DateSendModiriyat,
                       JobID = a.JobID,
                       SendModiriyat = a.SendModiriyat,
                       JarimehCood = a.JarimehCood,
                       IDMonyGharadad = a.IDMonyGharadad,
                       Abyaritakmily = a.Abyaritakmily,
                       RandAbyari = a.RandAbyari,
                       RandTakmilyAbyari = a.RandTakmilyAbyari,
                       MizanKoddahi = a.MizanKoddahi,
                       NobatKodDahi = a.NobatKodDahi,
                       BaghiMandehAbyari = a.BaghiMandehAbyari,
                       BaghiMandehKodDahi = a.BaghiMandehKodDahi,
                       RandkodDahi = a.RandkodDahi,
                       RandTakmilyKodDahi = a.RandTakmilyKodDahi,
                       KodTakmili = a.KodTakmili,
                       TarmimSarfaroo = a.TarmimSarfaroo,
                       VajinAlafHarz = a.VajinAlafHarz,
                       IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                       HektarKeshtShodeh = f.HektarKeshtShodeh,
                       NameBloke = f.NameBloke,
                       IPS = f.IPS,
                       YearZeraee = a.YearZeraee,
                       Variteh = v.NoeeVarite,
                       NameSen = sen.NameSen,
                       NameOffice = o.OfficeChartName,
                       RandTaEmrozAbyari = a.RandTaEmrozAbyari,
                       RandTaEmrozkodDahi = a.RandTaEmrozkodDahi,
                       NumberMazraee = f.NumberMazraee,
                       OfficeName = a.OfficeName,
                       FirstNamePey = p.NamePeymankar,
                       FamilyPey = p.FamilyPeymankar,
                       FullNamePey = p.NamePeymankar + " " + p.FamilyPeymankar,
                       OpertionName = op.OpertionChartName,
                       PaNevesht = s.Description,
                       ReadType = s.ReadType,
                       ReadTypeText = s.ReadType ? "خوانده شده" : "خوانده نشده",
                       UserID_Sender = s.userId_sender,
                       UserID_recive = s.userId_reciver,
                       AbyariNumbaer = a.AbyariNumber,
                       AbyariType = a.AbyariType,
                       MainLetterID = a.MainLetterID,
                       AbyariDateSend = s.SentAbyariDate,
                       FirstName_reciver = ru.UserFirstName,
                       Family_reciver = ru.UserFamily,
                       FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                       UserName_reciver = ru.UserName,
                       FirstName_Sender = su.UserFirstName,
                       Family_Sender = su.UserFamily,
                       FullName_sender = su.UserFirstName + " " + su.UserFamily,
                       UserName_Sender = su.UserName,
                       LetterNumbaer = a.AbyariNumber,
                       LetterType = a.AbyariType,
                       jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_sender && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                       jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_reciver && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                       jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_sender && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                       jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_reciver && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                       SignatursePath = su.SignatursePath,
                       statusErsal = s.statusErsal,
                       statusErsalText = s.statusErsal ? "ارجاع شده" : "ارجاع نشده",
                       statusTaeed = s.statusTaeed,
                       statusTaeedText = s.statusTaeed ? "تایید شده" : "تایید نشده",
                       statusTaeedRecive = referApproved,
                       statusTaeedReciveText = referApproved ? "تایید شده" : "تایید نشده",
                       ReadTypeRecive = referRead,
                       ReadTypeReciveText = referRead == 1 ? "خوانده شده" : "خوانده نشده",
                       statusErja = referred,
                       statusErjaText = referred ? "ارجاع شده" : "ارجاع نشده"
                   };
        }

        #endregion

        #region Abyari statements

        /// <summary>
        /// Statements sent to the user. Search types (AbyariStatusSearchTypeModel): 1 operation, 2
        /// sender, 3 receive date, 4 document number.
        /// </summary>
        public List<My_VwAbyariStatusViewModel> MyAbyariStatus(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // One row per statement send addressed to the user. The statement and record joins are
            // inner; operation, contractor, cost code, office, creator and both users are left
            // joins. The office is reached through the cost code (Tbl_HazineFarayand), not through
            // the farm, so a statement with no cost code row has no office name.
            var rows = from s in _context.Tbl_AbyariStatusSend
                       where s.userId_reciver == userId_Recive
                       join st in _context.Tbl_AbyariStatus on s.AbyariStatusID equals st.IDStatusAbyari
                       join a in _context.Tbl_Abyari on st.AbyariID equals a.AbyariID
                       join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                       from op in ops.DefaultIfEmpty()
                       join p in _context.Tbl_PeymankarUser on st.IDPeymankar equals p.IDPeymankar into ps
                       from p in ps.DefaultIfEmpty()
                       join h in _context.Tbl_HazineFarayand on st.IDCodeHazine equals h.IDCodeHazine into hs
                       from h in hs.DefaultIfEmpty()
                       join o in _context.Tbl_Office on h.OfficeID equals o.OfficeChartID into os
                       from o in os.DefaultIfEmpty()
                       join c in _context.Users on st.UserID equals c.Id into creators
                       from c in creators.DefaultIfEmpty()
                       join su in _context.Users on s.userId_sender equals su.Id into senders
                       from su in senders.DefaultIfEmpty()
                       join ru in _context.Users on s.userId_reciver equals ru.Id into recivers
                       from ru in recivers.DefaultIfEmpty()
                       let referSent = _context.Tbl_AbyariStatusReferal.Where(r => r.AbyariStatusID == s.AbyariStatusID && r.ReferUserID == s.userId_reciver).OrderBy(r => r.ReferralAbyariID).Select(r => r.ReadTypeSender).FirstOrDefault()
                       select new My_VwAbyariStatusViewModel
                       {
                           // ReadTypeSender is taken from this receiver's earliest referral of the
                           // statement and gets the sent label only when it is 1. When the
                           // receiver made no referral it is the default and reads as not sent.
                           // The statement's four Send flags are also numbers where only 1 gets
                           // the first label.
                           IDStatusAbyari = st.IDStatusAbyari,
                           IDPeymankar = st.IDPeymankar,
                           YearZeraee = st.YearZeraee,
                           ConvertToHororf = st.ConvertToHororf,
                           NumberStatus = st.NumberStatus,
                           Month = st.Month,
                           Year = st.Year,
                           DateAz = st.DateAz,
                           DateTa = st.DateTa,
                           AbyariID = st.AbyariID,
                           UserID = st.UserID,
                           DraftType = st.DraftType,
                           SendSanadDate = st.SendSanadDate,
                           AnjamShode = st.AnjamShode,
                           Jarimeh = st.Jarimeh,
                           TaeedShodeh = st.TaeedShodeh,
                           Description = st.Description,
                           DateCreate = st.DateCreate,
                           JobID = st.JobID,
                           IDCodeHazine = st.IDCodeHazine,
                           OfficeName = o.OfficeChartName,
                           NumberDoc = st.NumberDoc,
                           SendMoavenat = st.SendMoavenat,
                           SendMoavenatText = st.SendMoavenat == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenat = st.DateSendMoavenat,
                           SendModiriatStatus = st.SendModiriatStatus,
                           SendModiriatStatusText = st.SendModiriatStatus == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendModiratStatus = st.DateSendModiratStatus,
                           SendMoavenKeshsavarzi = st.SendMoavenKeshsavarzi,
                           SendMoavenKeshsavarziText = st.SendMoavenKeshsavarzi == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenKeshavarzi = st.DateSendMoavenKeshavarzi,
                           SendMali = st.SendMali,
                           SendMaliText = st.SendMali == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMaili = st.DateSendMaili,
                           fullnamepeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                           firstname = c.UserFirstName,
                           family = c.UserFamily,
                           operationname = op.OpertionChartName,
                           idoperation = a.IDOpration,
                           ReadType = s.ReadType,
                           ReadTypeText = s.ReadType ? "خوانده شده" : "خوانده نشده",
                           ReadTypeSender = referSent,
                           ReadTypeSenderText = referSent == 1 ? "ارسال شده" : "ارسال نشده",
                           UserID_Sender = s.userId_sender,
                           UserID_recive = s.userId_reciver,
                           AbyariNumbaer = st.NumberDoc,
                           AbyariType = a.AbyariType,
                           MainLetterID = st.MainLetterID,
                           AbyariDateSend = s.SentAbyariDate,
                           SentAbyariDate = s.SentAbyariDate,
                           statusErsal = s.statusErsal,
                           statusErsalText = s.statusErsal ? "ارجاع شده" : "ارجاع نشده",
                           statusTaeed = s.statusTaeed,
                           statusTaeedText = s.statusTaeed ? "تایید شده" : "تایید نشده",
                           Panevesht = s.Description,
                           FirstNamePey = p.NamePeymankar,
                           FamilyPey = p.FamilyPeymankar,
                           FirstName_reciver = ru.UserFirstName,
                           Family_reciver = ru.UserFamily,
                           FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                           UserName_reciver = ru.UserName,
                           FirstName_Sender = su.UserFirstName,
                           Family_Sender = su.UserFamily,
                           FullName_sender = su.UserFirstName + " " + su.UserFamily,
                           UserName_Sender = su.UserName,
                           LetterNumbaer = st.NumberDoc,
                           LetterType = a.AbyariType,
                           jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_sender && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_reciver && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_sender && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == s.userId_reciver && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           SignatursePath = su.SignatursePath
                       };

            // Text types (1, 2 and 4) need non-empty text; type 3 filters by the send's date
            // whatever the text is.
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.operationname.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                rows = rows.Where(l => l.FullName_sender.Contains(inputsearch));
            }
            if (searchTypeselected == 3)
            {
                // SentAbyariDate is the send row's date, compared by day with both ends included.
                rows = rows.Where(l => l.SentAbyariDate.Date >= fromdate && l.SentAbyariDate.Date <= todate);
            }
            if (searchTypeselected == 4 && hasText)
            {
                // NumberDoc is the statement's own document number, also shown as AbyariNumbaer
                // and LetterNumbaer.
                rows = rows.Where(l => l.NumberDoc.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// Statement referrals made to the user. Search types
        /// (RecievedReferAbyariStatusSearchTypeModel): 1 operation, 2 creator, 3 sender, 4 receive
        /// date, 5 document number.
        /// </summary>
        public List<My_VwAbyariStatusReciveViewModel> MyAbyariStatusRecive(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // One row per statement referral addressed to the user, with the same joins as
            // MyAbyariStatus plus the referral's main user. Send facts come from the statement's
            // earliest send by SentStatusAbyariID (its date and description). A further check
            // finds whether any of its sends is marked forwarded.
            var rows = from r in _context.Tbl_AbyariStatusReferal
                       where r.RecieveReferUserID == userId
                       join st in _context.Tbl_AbyariStatus on r.AbyariStatusID equals st.IDStatusAbyari
                       join a in _context.Tbl_Abyari on st.AbyariID equals a.AbyariID
                       join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                       from op in ops.DefaultIfEmpty()
                       join p in _context.Tbl_PeymankarUser on st.IDPeymankar equals p.IDPeymankar into ps
                       from p in ps.DefaultIfEmpty()
                       join h in _context.Tbl_HazineFarayand on st.IDCodeHazine equals h.IDCodeHazine into hs
                       from h in hs.DefaultIfEmpty()
                       join o in _context.Tbl_Office on h.OfficeID equals o.OfficeChartID into os
                       from o in os.DefaultIfEmpty()
                       join c in _context.Users on st.UserID equals c.Id into creators
                       from c in creators.DefaultIfEmpty()
                       join su in _context.Users on r.ReferUserID equals su.Id into senders
                       from su in senders.DefaultIfEmpty()
                       join ru in _context.Users on r.RecieveReferUserID equals ru.Id into recivers
                       from ru in recivers.DefaultIfEmpty()
                       join mu in _context.Users on r.mainUserID equals mu.Id into mains
                       from mu in mains.DefaultIfEmpty()
                       let firstSend = _context.Tbl_AbyariStatusSend.Where(x => x.AbyariStatusID == st.IDStatusAbyari).OrderBy(x => x.SentStatusAbyariID).FirstOrDefault()
                       let forwarded = _context.Tbl_AbyariStatusSend.Any(x => x.AbyariStatusID == st.IDStatusAbyari && x.statusErsal == true)
                       select new My_VwAbyariStatusReciveViewModel
                       {
                           // ReadType is a bool derived from the referral's numeric ReadTypeRecive
                           // and is true only for 1. AbyariDateSend and SentAbyariDate both hold
                           // the first send's date; AbyariDateRefer and AbyariRecivedDateRefer
                           // both hold the referral date, which the date search uses.
                           IDStatusAbyari = st.IDStatusAbyari,
                           IDPeymankar = st.IDPeymankar,
                           YearZeraee = st.YearZeraee,
                           NumberStatus = st.NumberStatus,
                           Month = st.Month,
                           Year = st.Year,
                           DateAz = st.DateAz,
                           DateTa = st.DateTa,
                           AbyariID = st.AbyariID,
                           UserID = st.UserID,
                           DraftType = st.DraftType,
                           SendSanadDate = st.SendSanadDate,
                           AnjamShode = st.AnjamShode,
                           Jarimeh = st.Jarimeh,
                           TaeedShodeh = st.TaeedShodeh,
                           Description = st.Description,
                           DateCreate = st.DateCreate,
                           JobID = st.JobID,
                           IDCodeHazine = st.IDCodeHazine,
                           OfficeName = o.OfficeChartName,
                           NumberDoc = st.NumberDoc,
                           SendMoavenat = st.SendMoavenat,
                           SendMoavenatText = st.SendMoavenat == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenat = st.DateSendMoavenat,
                           SendModiriatStatus = st.SendModiriatStatus,
                           SendModiriatStatusText = st.SendModiriatStatus == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendModiratStatus = st.DateSendModiratStatus,
                           SendMoavenKeshsavarzi = st.SendMoavenKeshsavarzi,
                           SendMoavenKeshsavarziText = st.SendMoavenKeshsavarzi == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenKeshavarzi = st.DateSendMoavenKeshavarzi,
                           SendMali = st.SendMali,
                           SendMaliText = st.SendMali == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMaili = st.DateSendMaili,
                           fullnamepeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                           firstname = c.UserFirstName,
                           family = c.UserFamily,
                           operationname = op.OpertionChartName,
                           idoperation = a.IDOpration,
                           ReadType = r.ReadTypeRecive == 1,
                           ReadTypeText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeRecive = r.ReadTypeRecive,
                           ReadTypeReciveText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeSender = r.ReadTypeSender,
                           ReadTypeSenderText = r.ReadTypeSender == 1 ? "ارسال شده" : "ارسال نشده",
                           UserID_Sender = r.ReferUserID,
                           UserID_recive = r.RecieveReferUserID,
                           AbyariNumbaer = st.NumberDoc,
                           AbyariType = a.AbyariType,
                           MainLetterID = st.MainLetterID,
                           AbyariDateSend = firstSend.SentAbyariDate,
                           SentAbyariDate = firstSend.SentAbyariDate,
                           AbyariDateRefer = r.ReferDate,
                           AbyariRecivedDateRefer = r.ReferDate,
                           FirstNamePey = p.NamePeymankar,
                           FamilyPey = p.FamilyPeymankar,
                           FirstName_reciver = ru.UserFirstName,
                           Family_reciver = ru.UserFamily,
                           FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                           UserName_reciver = ru.UserName,
                           FirstName_Sender = su.UserFirstName,
                           Family_Sender = su.UserFamily,
                           FullName_sender = su.UserFirstName + " " + su.UserFamily,
                           UserName_Sender = su.UserName,
                           LetterNumbaer = st.NumberDoc,
                           LetterType = a.AbyariType,
                           jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           SignatursePath = su.SignatursePath,
                           statusErsal = forwarded,
                           statusErsalText = forwarded ? "ارجاع شده" : "ارجاع نشده",
                           statusTaeedRecive = r.statusTaeedRecive,
                           statusTaeedReciveText = r.statusTaeedRecive ? "تایید شده" : "تایید نشده",
                           DescriptionSend = firstSend.Description,
                           PaNevesht = r.Description,
                           UserInfo_ReceiveReferLetter = new ReferAbyariStatusUserInfo
                           {
                               UserID = r.RecieveReferUserID,
                               JobID = r.ReciveJobID,
                               FullName = ru.UserFirstName + " " + ru.UserFamily,
                               UserName = ru.UserName
                           },
                           UserInfo_CreatorLetter = new ReferAbyariStatusUserInfo
                           {
                               UserID = r.mainUserID,
                               JobID = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.mainUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID.ToString()).FirstOrDefault(),
                               FullName = mu.UserFirstName + " " + mu.UserFamily,
                               UserName = mu.UserName
                           },
                           UserInfo_Sender = new ReferAbyariStatusUserInfoSender
                           {
                               UserID = r.ReferUserID,
                               JobID = r.SenderJobID,
                               FullName = su.UserFirstName + " " + su.UserFamily,
                               UserName = su.UserName
                           }
                       };

            // Text types (1, 2, 3 and 5) need non-empty text; the date type (4) filters by the
            // referral date whatever the text is.
            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.operationname.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                // Type 2 matches the creator named on the referral (mainUserID), as built in
                // UserInfo_CreatorLetter.
                rows = rows.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // Type 3 matches the user who referred the statement to this user.
                rows = rows.Where(l => l.FullName_sender.Contains(inputsearch));
            }
            if (searchTypeselected == 4)
            {
                // Referral date, by day with both ends included.
                rows = rows.Where(l => l.AbyariRecivedDateRefer.Date >= fromdate && l.AbyariRecivedDateRefer.Date <= todate);
            }
            if (searchTypeselected == 5 && hasText)
            {
                rows = rows.Where(l => l.NumberDoc.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// Statement referrals the user made. Search types as MyAbyariStatusRecive, with the
        /// receiver at 3 and the referral date at 4.
        /// </summary>
        public List<My_VwAbyariStatusReferslViewModel> MyAbyariStatusReferal(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Mirror of MyAbyariStatusRecive keyed on ReferUserID: one row per statement referral
            // the user made, with the same joins and first-send lookups, and with no
            // UserInfo_Sender, since the referrer is the user passed in.
            var rows = from r in _context.Tbl_AbyariStatusReferal
                       where r.ReferUserID == userId
                       join st in _context.Tbl_AbyariStatus on r.AbyariStatusID equals st.IDStatusAbyari
                       join a in _context.Tbl_Abyari on st.AbyariID equals a.AbyariID
                       join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                       from op in ops.DefaultIfEmpty()
                       join p in _context.Tbl_PeymankarUser on st.IDPeymankar equals p.IDPeymankar into ps
                       from p in ps.DefaultIfEmpty()
                       join h in _context.Tbl_HazineFarayand on st.IDCodeHazine equals h.IDCodeHazine into hs
                       from h in hs.DefaultIfEmpty()
                       join o in _context.Tbl_Office on h.OfficeID equals o.OfficeChartID into os
                       from o in os.DefaultIfEmpty()
                       join c in _context.Users on st.UserID equals c.Id into creators
                       from c in creators.DefaultIfEmpty()
                       join su in _context.Users on r.ReferUserID equals su.Id into senders
                       from su in senders.DefaultIfEmpty()
                       join ru in _context.Users on r.RecieveReferUserID equals ru.Id into recivers
                       from ru in recivers.DefaultIfEmpty()
                       join mu in _context.Users on r.mainUserID equals mu.Id into mains
                       from mu in mains.DefaultIfEmpty()
                       let firstSend = _context.Tbl_AbyariStatusSend.Where(x => x.AbyariStatusID == st.IDStatusAbyari).OrderBy(x => x.SentStatusAbyariID).FirstOrDefault()
                       let forwarded = _context.Tbl_AbyariStatusSend.Any(x => x.AbyariStatusID == st.IDStatusAbyari && x.statusErsal == true)
                       select new My_VwAbyariStatusReferslViewModel
                       {
                           // Same members as in MyAbyariStatusRecive, plus ConvertToHororf, so the
                           // statement's converted text is available in this list.
                           IDStatusAbyari = st.IDStatusAbyari,
                           IDPeymankar = st.IDPeymankar,
                           YearZeraee = st.YearZeraee,
                           NumberStatus = st.NumberStatus,
                           Month = st.Month,
                           Year = st.Year,
                           DateAz = st.DateAz,
                           DateTa = st.DateTa,
                           AbyariID = st.AbyariID,
                           UserID = st.UserID,
                           DraftType = st.DraftType,
                           SendSanadDate = st.SendSanadDate,
                           AnjamShode = st.AnjamShode,
                           Jarimeh = st.Jarimeh,
                           TaeedShodeh = st.TaeedShodeh,
                           Description = st.Description,
                           DateCreate = st.DateCreate,
                           JobID = st.JobID,
                           IDCodeHazine = st.IDCodeHazine,
                           OfficeName = o.OfficeChartName,
                           NumberDoc = st.NumberDoc,
                           SendMoavenat = st.SendMoavenat,
                           SendMoavenatText = st.SendMoavenat == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenat = st.DateSendMoavenat,
                           SendModiriatStatus = st.SendModiriatStatus,
                           SendModiriatStatusText = st.SendModiriatStatus == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendModiratStatus = st.DateSendModiratStatus,
                           SendMoavenKeshsavarzi = st.SendMoavenKeshsavarzi,
                           SendMoavenKeshsavarziText = st.SendMoavenKeshsavarzi == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMoavenKeshavarzi = st.DateSendMoavenKeshavarzi,
                           SendMali = st.SendMali,
                           SendMaliText = st.SendMali == 1 ? "خوانده شده" : "خوانده نشده",
                           DateSendMaili = st.DateSendMaili,
                           fullnamepeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                           firstname = c.UserFirstName,
                           family = c.UserFamily,
                           operationname = op.OpertionChartName,
                           idoperation = a.IDOpration,
                           ConvertToHororf = st.ConvertToHororf,
                           ReadType = r.ReadTypeRecive == 1,
                           ReadTypeText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeRecive = r.ReadTypeRecive,
                           ReadTypeReciveText = r.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده",
                           ReadTypeSender = r.ReadTypeSender,
                           ReadTypeSenderText = r.ReadTypeSender == 1 ? "ارسال شده" : "ارسال نشده",
                           UserID_Sender = r.ReferUserID,
                           UserID_recive = r.RecieveReferUserID,
                           AbyariNumbaer = st.NumberDoc,
                           AbyariType = a.AbyariType,
                           MainLetterID = st.MainLetterID,
                           AbyariDateSend = firstSend.SentAbyariDate,
                           SentAbyariDate = firstSend.SentAbyariDate,
                           AbyariDateRefer = r.ReferDate,
                           AbyariRecivedDateRefer = r.ReferDate,
                           FirstNamePey = p.NamePeymankar,
                           FamilyPey = p.FamilyPeymankar,
                           FirstName_reciver = ru.UserFirstName,
                           Family_reciver = ru.UserFamily,
                           FullName_reciver = ru.UserFirstName + " " + ru.UserFamily,
                           UserName_reciver = ru.UserName,
                           FirstName_Sender = su.UserFirstName,
                           Family_Sender = su.UserFamily,
                           FullName_sender = su.UserFirstName + " " + su.UserFamily,
                           UserName_Sender = su.UserName,
                           LetterNumbaer = st.NumberDoc,
                           LetterType = a.AbyariType,
                           jobid_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobid_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID).FirstOrDefault(),
                           jobName_sender = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.ReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           jobName_recive = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.RecieveReferUserID && e.StstusEntesabJob == true).Select(e => e.Jobs.JobsChartName).FirstOrDefault(),
                           SignatursePath = su.SignatursePath,
                           statusErsal = forwarded,
                           statusErsalText = forwarded ? "ارجاع شده" : "ارجاع نشده",
                           statusTaeedRecive = r.statusTaeedRecive,
                           statusTaeedReciveText = r.statusTaeedRecive ? "تایید شده" : "تایید نشده",
                           DescriptionSend = firstSend.Description,
                           PaNevesht = r.Description,
                           UserInfo_ReceiveReferLetter = new ReferAbyariStatusUserInfo
                           {
                               UserID = r.RecieveReferUserID,
                               JobID = r.ReciveJobID,
                               FullName = ru.UserFirstName + " " + ru.UserFamily,
                               UserName = ru.UserName
                           },
                           UserInfo_CreatorLetter = new ReferAbyariStatusUserInfo
                           {
                               UserID = r.mainUserID,
                               JobID = _context.Tbl_EntesabJobs.Where(e => e.UserID == r.mainUserID && e.StstusEntesabJob == true).Select(e => e.jobsChartID.ToString()).FirstOrDefault(),
                               FullName = mu.UserFirstName + " " + mu.UserFamily,
                               UserName = mu.UserName
                           }
                       };

            bool hasText = !string.IsNullOrEmpty(inputsearch);
            if (searchTypeselected == 1 && hasText)
            {
                rows = rows.Where(l => l.operationname.Contains(inputsearch));
            }
            if (searchTypeselected == 2 && hasText)
            {
                rows = rows.Where(l => l.UserInfo_CreatorLetter.FullName.Contains(inputsearch));
            }
            if (searchTypeselected == 3 && hasText)
            {
                // Type 3 matches the receiver of the user's referral.
                rows = rows.Where(l => l.FullName_reciver.Contains(inputsearch));
            }
            if (searchTypeselected == 4)
            {
                // AbyariDateRefer is this referral's date, by day with both ends included.
                rows = rows.Where(l => l.AbyariDateRefer.Date >= fromdate && l.AbyariDateRefer.Date <= todate);
            }
            if (searchTypeselected == 5 && hasText)
            {
                rows = rows.Where(l => l.NumberDoc.Contains(inputsearch));
            }
            return rows.ToList();
        }

        /// <summary>
        /// The user's own statements, drafts included.
        /// </summary>
        public List<AbyariStatusViewModel> Vw_AbyariStatusView(string userid)
        {
            // Filters the shared statement projection on the statement's own UserID, its creator.
            // Sends and referrals play no part, so statements never sent are included.
            return AbyariStatusViewModels().Where(s => s.UserID == userid).ToList();
        }

        /// <summary>
        /// Every row of the statement the given row belongs to: the rows saved together for one
        /// contractor under one statement number, one per operation.
        /// </summary>
        public List<AbyariStatusViewModel> Vw_AbyariStatusViewReport(int IDStatusAbyari)
        {
            // The given id only supplies the key: its NumberStatus and IDPeymankar pick every
            // statement row sharing both. If id 31 has number 4 for contractor 9, rows 31, 32 and
            // 33 with number 4 and contractor 9 are returned, and a row with number 4 for
            // contractor 10 is not. An unknown id returns an empty list.
            return AbyariStatusViewModels().Where(s => _context.Tbl_AbyariStatus.Any(x => x.IDStatusAbyari == IDStatusAbyari
                && x.NumberStatus == s.NumberStatus && x.IDPeymankar == s.IDPeymankar)).ToList();
        }

        /// <summary>
        /// The statements of all users that a receiver has approved, ready to be checked.
        /// </summary>
        public List<AbyariStatusViewModel> Vw_AbyariStatusViewCheck()
        {
            // A statement appears once even when several of its sends are approved, because
            // approval is tested with an Any subquery, not a join.
            return AbyariStatusViewModels().Where(s => _context.Tbl_AbyariStatusSend.Any(x => x.AbyariStatusID == s.IDStatusAbyari && x.statusTaeed == true)).ToList();
        }

        /// <summary>
        /// The user's review documents with their tax, post, contractor and contract, and the
        /// statement, operation and cost code they review.
        /// </summary>
        public List<AbyariPResidegiViewModel> Vw_AbyariSabtPResidegiView(string userid)
        {
            // Starts from the user's review documents. Only the tax join is inner, so a document
            // without a tax row is dropped. Post, contractor, statement, record, operation and
            // cost code are left joins. The operation is reached through the statement's record,
            // so a document with no statement row also has no operation.
            return (from r in _context.Tbl_AbyariPResidegi
                    where r.UserID == userid
                    join t in _context.Tbl_Tax on r.TaxID equals t.TaxID
                    join j in _context.Tbl_Jobs on r.JobID equals j.jobsChartID into jobs
                    from j in jobs.DefaultIfEmpty()
                    join p in _context.Tbl_PeymankarUser on r.PeymankarID equals p.IDPeymankar into ps
                    from p in ps.DefaultIfEmpty()
                    join st in _context.Tbl_AbyariStatus on r.IDStatusAbyari equals st.IDStatusAbyari into sts
                    from st in sts.DefaultIfEmpty()
                    join a in _context.Tbl_Abyari on st.AbyariID equals a.AbyariID into abyaris
                    from a in abyaris.DefaultIfEmpty()
                    join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                    from op in ops.DefaultIfEmpty()
                    join h in _context.Tbl_HazineFarayand on st.IDCodeHazine equals h.IDCodeHazine into hs
                    from h in hs.DefaultIfEmpty()
                    let price = _context.Tbl_GheymatGharadadHajmOperation.Where(g => g.IDPeymankar == r.PeymankarID && g.OpertionChartID == a.IDOpration).OrderByDescending(g => g.IDMonyGharadad).FirstOrDefault()
                    select new AbyariPResidegiViewModel
                    {
                        // The price row is the one with the highest IDMonyGharadad for this
                        // contractor and the record's operation. When there is none, contract
                        // volume and unit price are 0. MablaghGhardad, jarimeh and OperationID
                        // fall back to 0 the same way when their contractor, statement or record
                        // row is absent.
                        IDPResidegiAbyari = r.IDPResidegiAbyari,
                        IDStatusAbyari = r.IDStatusAbyari,
                        NameTo = r.NameTo,
                        TaxID = r.TaxID,
                        TaxName = t.TaxMeghdar,
                        MablaghGhabelPardakht = r.MablaghGhabelPardakht,
                        MablaghPlasArzeshAfzodeh = r.MablaghPlasArzeshAfzodeh,
                        SumKolMablagh = r.SumKolMablagh,
                        UserID = r.UserID,
                        DateCreate = r.DateCreate,
                        DraftType = r.DraftType,
                        SendSanadDate = r.SendSanadDate,
                        JobID = r.JobID,
                        JobName = j.JobsChartName,
                        PeymankarID = r.PeymankarID,
                        FullNamePeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                        NumberGhradad = p.NumberGharadad,
                        DateGhradad = p.DateGharardad,
                        MablaghGhardad = p == null ? 0 : p.MonyGharardad,
                        hajmGhardad = price == null ? 0 : price.HajmGharadad,
                        GhematVahed = price == null ? 0 : price.MonyGheymatVahed,
                        KarkardRiyaliNotTax = r.KarkardRiyaliNotTax,
                        BaghimandehHajmGharadad = r.BaghimandehHajmGharadad,
                        AmaliyatAnjamShodehTaKonon = r.AmaliyatAnjamShodehTaKonon,
                        LastStatus = r.LastStatus,
                        MeghdarKarkard = r.MeghdarKarkard,
                        AmaliyatAnjamShodehTaFeli = r.AmaliyatAnjamShodehTaFeli,
                        BaghimandehGharadad = r.BaghimandehGharadad,
                        jarimeh = st == null ? 0 : st.Jarimeh,
                        NumberDocPResidegi = r.NumberDocPResidegi,
                        SendMoavenat = r.SendMoavenat,
                        DateSendMoavenat = r.DateSendMoavenat,
                        YearTax = t.Year,
                        Year = st.Year,
                        Month = st.Month,
                        OperationName = op.OpertionChartName,
                        OperationID = a == null ? 0 : a.IDOpration,
                        DateAz = st.DateAz,
                        DateTa = st.DateTa,
                        Codehazineh = h.CodeHazineh
                    }).ToList();
        }

        /// <summary>
        /// Shared statement projection for the three Vw_AbyariStatusView methods. The record join
        /// is inner, so a statement whose record row is gone appears in none of them; the other
        /// joins are left joins. The office name is reached through the cost code.
        /// </summary>
        private IQueryable<AbyariStatusViewModel> AbyariStatusViewModels()
        {
            return from st in _context.Tbl_AbyariStatus
                   join a in _context.Tbl_Abyari on st.AbyariID equals a.AbyariID
                   join op in _context.Tbl_Opertion on a.IDOpration equals op.OpertionChartID into ops
                   from op in ops.DefaultIfEmpty()
                   join p in _context.Tbl_PeymankarUser on st.IDPeymankar equals p.IDPeymankar into ps
                   from p in ps.DefaultIfEmpty()
                   join h in _context.Tbl_HazineFarayand on st.IDCodeHazine equals h.IDCodeHazine into hs
                   from h in hs.DefaultIfEmpty()
                   join o in _context.Tbl_Office on h.OfficeID equals o.OfficeChartID into os
                   from o in os.DefaultIfEmpty()
                   join c in _context.Users on st.UserID equals c.Id into creators
                   from c in creators.DefaultIfEmpty()
                   select new AbyariStatusViewModel
                   {
                       // Each Send flag is a number, and only 1 gets the first label; any other
                       // value, 0 included, gets the second.
                       IDStatusAbyari = st.IDStatusAbyari,
                       IDPeymankar = st.IDPeymankar,
                       NumberStatus = st.NumberStatus,
                       YearZeraee = st.YearZeraee,
                       ConvertToHororf = st.ConvertToHororf,
                       Month = st.Month,
                       Year = st.Year,
                       DateAz = st.DateAz,
                       DateTa = st.DateTa,
                       AbyariID = st.AbyariID,
                       UserID = st.UserID,
                       DraftType = st.DraftType,
                       SendSanadDate = st.SendSanadDate,
                       AnjamShode = st.AnjamShode,
                       Jarimeh = st.Jarimeh,
                       TaeedShodeh = st.TaeedShodeh,
                       Description = st.Description,
                       DateCreate = st.DateCreate,
                       JobID = st.JobID,
                       IDCodeHazine = st.IDCodeHazine,
                       OfficeName = o.OfficeChartName,
                       NumberDoc = st.NumberDoc,
                       SendMoavenat = st.SendMoavenat,
                       SendMoavenatText = st.SendMoavenat == 1 ? "خوانده شده" : "خوانده نشده",
                       DateSendMoavenat = st.DateSendMoavenat,
                       SendModiriatStatus = st.SendModiriatStatus,
                       SendModiriatStatusText = st.SendModiriatStatus == 1 ? "خوانده شده" : "خوانده نشده",
                       DateSendModiratStatus = st.DateSendModiratStatus,
                       SendMoavenKeshsavarzi = st.SendMoavenKeshsavarzi,
                       SendMoavenKeshsavarziText = st.SendMoavenKeshsavarzi == 1 ? "خوانده شده" : "خوانده نشده",
                       DateSendMoavenKeshavarzi = st.DateSendMoavenKeshavarzi,
                       SendMali = st.SendMali,
                       SendMaliText = st.SendMali == 1 ? "خوانده شده" : "خوانده نشده",
                       DateSendMaili = st.DateSendMaili,
                       fullnamepeymankar = p.NamePeymankar + " " + p.FamilyPeymankar,
                       firstname = c.UserFirstName,
                       family = c.UserFamily,
                       operationname = op.OpertionChartName,
                       idoperation = a.IDOpration
                   };
        }

        #endregion
    }
}
