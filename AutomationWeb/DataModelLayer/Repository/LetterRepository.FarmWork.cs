/*
 * Builds the rows the farm-work list and report screens show, for five record families that all
 * follow one pattern. A public entry point picks either records directly or the send and referral
 * rows that point at records; the ...Links helpers flatten either kind of row into a FarmWorkLink,
 * and the family's ...ViewModels method loads the matching records and calls FarmWorkLookupsFor
 * once to fetch every farm, contractor, operation, machine and user they name. Each row is then
 * assembled in memory by copying same-named properties in a fixed order, so later sources
 * overwrite earlier ones, followed by explicit assignments. The search entry points finally pass
 * the rows through SearchFarmWork, which filters by the link date and an optional text field.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// The farm-work records (pest control, planting, land preparation, cutting preparation and
    /// manhole readings). Each family is listed three ways: the records a user wrote (Vw_...), the
    /// records sent to a user (the *Send table: My..., Vw_Menhol), and the records referred onward
    /// (the *Referal table: ...Recive for the receiver, ...Referall for the referrer). Every list
    /// row is one record, or one send or referral row of a record, filled from its farm,
    /// operation, contractor, creator, sender and receiver.
    /// </summary>
    public partial class LetterRepository : ILetterRepository
    {
        #region Pest control (Afat)

        /// <summary>
        /// The user's own records with no link, so only the creator is filled and every sender,
        /// receiver and link-status member of each row stays at its default.
        /// </summary>
        public List<AfatViewModel> Vw_AfatViewModel(string userid)
        {
            return AfatViewModels(_context.Tbl_Afat.Where(a => a.UserID == userid), null);
        }

        public AfatViewModel Vw_AfatReportViewModel(int AfatID)
        {
            // FirstOrDefault runs on the built list, so an id with no record returns null rather
            // than throwing.
            return AfatViewModels(_context.Tbl_Afat.Where(a => a.AfatID == AfatID), null).FirstOrDefault();
        }

        public List<AfatViewModel> Vw_AfatReportViewModelMenu()
        {
            // Every record of every user is read into memory and named in one pass; the lookups
            // grow with the whole table.
            return AfatViewModels(_context.Tbl_Afat, null);
        }

        /// <summary>
        /// Search types as AfatSearchTypeModel numbers them: 1 operation, 2 farm, 3 sender.
        /// </summary>
        public List<AfatViewModel> MyAfat(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Send rows from Tbl_AfatSend addressed to the user, one row per send, so a record
            // sent to the same user twice appears twice. The three getters passed last give search
            // types 1, 2 and 3 their fields in that order.
            return SearchFarmWork(AfatViewModels_ReciveLetter(userId_Recive), r => r.SentAfatDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<AfatViewModel> MyAfatRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The receiving side of referrals: referral rows whose receiver is the user. Their
            // SentAfatDate holds the referral date, so the date range selects by when the record
            // was referred to this user.
            return SearchFarmWork(AfatViewModels(AfatReferalLinks(r => r.RecieveReferUserID == userId_Recive)), r => r.SentAfatDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<AfatViewModel> MyAfatReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The referring side reads the same Tbl_AfatReferal rows but picks them by who
            // referred them, so one referral row appears in the referrer's list and in the
            // receiver's.
            return SearchFarmWork(AfatViewModels(AfatReferalLinks(r => r.ReferUserID == userId)), r => r.SentAfatDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        /// <summary>
        /// Send rows addressed to the user, without the date and text filter that MyAfat applies on
        /// top.
        /// </summary>
        List<AfatViewModel> AfatViewModels_ReciveLetter(string userId_Recive)
        {
            return AfatViewModels(AfatSendLinks(s => s.userId_reciver == userId_Recive));
        }

        /// <summary>
        /// The mirror of the receiving list, picking the same send rows by their sender instead.
        /// </summary>
        List<AfatViewModel> AfatViewModels_SentLetter(string userId_Sender)
        {
            return AfatViewModels(AfatSendLinks(s => s.userId_sender == userId_Sender));
        }

        /// <summary>
        /// EF Core turns the which predicate and the projection into one query, so only the listed
        /// columns are read. ToList ends the query here so the links can serve both for the id list
        /// and for the join back to records.
        /// </summary>
        private List<FarmWorkLink> AfatSendLinks(Expression<Func<AfatSend, bool>> which)
        {
            return _context.Tbl_AfatSend.Where(which).Select(s => new FarmWorkLink
            {
                RecordID = s.AfatID,
                LinkID = s.SendAfatID,
                Date = s.SentAfatDate,
                SenderID = s.userId_sender,
                ReciverID = s.userId_reciver,
                SenderSignatureID = s.userId_sender,
                ReciveSignatureID = s.statusTaeed ? s.userId_reciver : null,
                ReadType = s.ReadType,
                statusErsal = s.statusErsal,
                statusTaeed = s.statusTaeed,
                Description = s.Description
            }).ToList();
        }

        /// <summary>
        /// Referral rows set IsReferal, which makes the row builder zero the send id and makes
        /// People fill the referral statuses; send rows leave it false and MainUserID null.
        /// </summary>
        private List<FarmWorkLink> AfatReferalLinks(Expression<Func<AfatReferal, bool>> which)
        {
            return _context.Tbl_AfatReferal.Where(which).Select(r => new FarmWorkLink
            {
                IsReferal = true,
                RecordID = r.AfatID,
                LinkID = r.ReferralAfatID,
                Date = r.ReferDate,
                SenderID = r.ReferUserID,
                ReciverID = r.RecieveReferUserID,
                MainUserID = r.mainUserID,
                SenderSignatureID = r.UserSenderSignaturID,
                ReciveSignatureID = r.UserReciveSignaturID,
                ReadTypeRecive = r.ReadTypeRecive,
                statusTaeedRecive = r.statusTaeedRecive,
                statusErja = r.statusErja,
                Description = r.Description
            }).ToList();
        }

        private List<AfatViewModel> AfatViewModels(List<FarmWorkLink> links)
        {
            // Distinct keeps the id list short when several links share a record; the links
            // themselves keep their duplicates and are matched back one to one when the rows are
            // built.
            var ids = links.Select(l => l.RecordID).Distinct().ToList();
            // Contains on a local list is sent to the database as an IN over the ids, so only
            // linked records are loaded.
            return AfatViewModels(_context.Tbl_Afat.Where(a => ids.Contains(a.AfatID)), links);
        }

        /// <summary>
        /// One row per record when links is null, else one row per link. The pesticide doses are
        /// the AfatDozSemom rows the record's IDSam... columns point to, and the weed names the
        /// AlafHarz rows of its AlafHarz and Royeshi columns.
        /// </summary>
        private List<AfatViewModel> AfatViewModels(IQueryable<Afat> afats, List<FarmWorkLink> links)
        {
            // Loads the records first, because the dose, weed-name and lookup queries below all
            // key off their values; each of those runs once per call however many records there
            // are.
            var records = afats.ToList();
            // Every public property whose name starts with IDSam counts as a pesticide column, so
            // a new such column on Afat joins the dose lookup with no other change here, provided
            // the view model declares the five matching members set below.
            var samColumns = typeof(Afat).GetProperties().Where(p => p.Name.StartsWith("IDSam")).ToList();
            // Collects every non-null dose id across all records and all IDSam columns; the int?
            // cast accepts both int and int? properties, since a boxed int unboxes to either and a
            // null reads as null.
            var doseIds = records.SelectMany(a => samColumns.Select(p => (int?)p.GetValue(a))).Where(i => i != null).ToList();
            // Keyed by dose id so each column below is one dictionary probe; an id with no row in
            // Tbl_AfatDozSemom is simply absent and leaves that column's members unset.
            var doses = _context.Tbl_AfatDozSemom.Where(d => doseIds.Contains(d.IDDozSemoom)).ToDictionary(d => d.IDDozSemoom);
            // The four AlafHarz and four Royeshi columns share one name table, so their ids are
            // pooled into a single query.
            var alafIds = records.SelectMany(a => new[] { a.AlafHarz1, a.AlafHarz2, a.AlafHarz3, a.AlafHarz4, a.Royeshi1, a.Royeshi2, a.Royeshi3, a.Royeshi4 }).Where(i => i != null).ToList();
            var alafNames = _context.Tbl_AlafHarz.Where(a => alafIds.Contains(a.AlafID)).ToDictionary(a => a.AlafID, a => a.AlafName);
            // The main operation and the four extra operation columns are pooled into one
            // operation list, so one dictionary serves all five operation names set below.
            var look = FarmWorkLookupsFor(records.Select(a => a.IDMazraee), records.Select(a => a.IDPeymankar),
                records.SelectMany(a => new[] { a.OperitionID, a.OprationName1, a.OprationName2, a.OprationName3, a.OprationName4 }),
                records.Select(a => a.IDCodeDastgah), records.Select(a => a.UserID), links);

            // Builds one row; link is null for plain record lists. It is called once per record,
            // or once per link by the join at the end.
            Func<Afat, FarmWorkLink, AfatViewModel> row = (afat, link) =>
            {
                var model = new AfatViewModel();
                // The copies run record, farm, contractor, then people, so a member present in
                // more than one source keeps the last one's value; MainUserID from the record, for
                // example, is overwritten by People. A missing farm or contractor yields an empty
                // object, and copying it still writes null strings and zero into the same-named
                // members.
                CopySameNamed(afat, model);
                CopySameNamed(look.Farm(afat.IDMazraee), model);
                CopySameNamed(look.Contractor(afat.IDPeymankar), model);
                CopySameNamed(look.People(afat.UserID, link), model);
                // The view model keeps the farm id under the farm table's key name, which
                // CopySameNamed cannot match from IDMazraee, so it is set by hand.
                model.IDMazareeKshtShodeh = afat.IDMazraee;
                // Each operation id becomes its name, or null when the column is empty or the id
                // has no row in Tbl_Opertion.
                model.OpertionName = look.OperationName(afat.OperitionID);
                model.OpertionNameAmaliyat1 = look.OperationName(afat.OprationName1);
                model.OpertionNoeeAmaliyat2 = look.OperationName(afat.OprationName2);
                model.OpertionSharhAmaliyat3 = look.OperationName(afat.OprationName3);
                model.OpertionSharhAmaliyat4 = look.OperationName(afat.OprationName4);
                // NameOf gives null for an empty column or an id missing from Tbl_AlafHarz, so a
                // deleted weed shows blank rather than failing.
                model.NameAlafHarz1 = NameOf(alafNames, afat.AlafHarz1);
                model.NameAlafHarz2 = NameOf(alafNames, afat.AlafHarz2);
                model.NameAlafHarz3 = NameOf(alafNames, afat.AlafHarz3);
                model.NameAlafHarz4 = NameOf(alafNames, afat.AlafHarz4);
                model.NameRoyeshi1 = NameOf(alafNames, afat.Royeshi1);
                model.NameRoyeshi2 = NameOf(alafNames, afat.Royeshi2);
                model.NameRoyeshi3 = NameOf(alafNames, afat.Royeshi3);
                model.NameRoyeshi4 = NameOf(alafNames, afat.Royeshi4);
                // Machine returns an empty Dastgah for an unknown id, so both members read as that
                // object's defaults instead of throwing.
                model.NameDastgah = look.Machine(afat.IDCodeDastgah).NameDastgah;
                model.CodeDastgah = look.Machine(afat.IDCodeDastgah).CodeDastgah;
                model.SendModiriatText = ModiriyatText(afat.SendModiriyat);
                // The creator's details are copied by name from the user lookup into the family's
                // own info type.
                model.UserInfo_CreatorLetter = UserInfoOf<ReferAfatUserInfo>(look.User(afat.UserID));
                foreach (var column in samColumns)
                {
                    // IDSamTofordi points to the dose of Tofordi, read into MeghdarSamTofordi,
                    // MasahatSamTofordi, DozSamTofordi, DarsadSamTofordi and NoeeMohasbehSamTofordi.
                    var doseId = (int?)column.GetValue(afat);
                    // A column with no value, or whose dose row is missing, leaves its five dose
                    // members at their defaults.
                    if (doseId != null && doses.TryGetValue(doseId.Value, out AfatDozSemom dose))
                    {
                        // Strips the leading ID so the rest names the five target members.
                        // GetProperty returns null for a name the view model lacks, and SetValue
                        // on it then throws, so every IDSam column needs all five members on
                        // AfatViewModel.
                        string sam = column.Name.Substring("ID".Length);
                        typeof(AfatViewModel).GetProperty("Meghdar" + sam).SetValue(model, dose.MeghdarSam);
                        typeof(AfatViewModel).GetProperty("Masahat" + sam).SetValue(model, dose.MasahatSampashi);
                        typeof(AfatViewModel).GetProperty("Doz" + sam).SetValue(model, dose.DozSam);
                        typeof(AfatViewModel).GetProperty("Darsad" + sam).SetValue(model, dose.DarsadSam);
                        typeof(AfatViewModel).GetProperty("NoeeMohasbeh" + sam).SetValue(model, dose.NoeeMohasbeh);
                    }
                }
                // Link members are set last so they replace whatever the record copy put in the
                // same members.
                if (link != null)
                {
                    // Referral rows carry no send id, so they get 0; a send row gives its own id,
                    // e.g. a send with id 37 yields 37, while a referral whose ReferralAfatID is
                    // 37 yields 0.
                    model.SendAfatID = link.IsReferal ? 0 : link.LinkID;
                    // SentAfatDate takes the send or referral date, which is the date
                    // SearchFarmWork filters on.
                    model.SentAfatDate = link.Date;
                    // The link's note replaces the record's own Description copied earlier.
                    model.Description = link.Description;
                    model.UserInfo_ReceiveReferLetter = UserInfoOf<ReferAfatUserInfo>(look.User(link.ReciverID));
                }
                return model;
            };
            // Without links the rows follow the order in which the query returned the records.
            if (links == null)
            {
                return records.Select(a => row(a, null)).ToList();
            }
            // An inner join in link order: one row per link, a link whose record no longer exists
            // gives no row, and a record linked three times gives three rows, each with its own
            // link data.
            return (from l in links join a in records on l.RecordID equals a.AfatID select row(a, l)).ToList();
        }

        #endregion

        #region Planting (Kesht)

        public List<KeshtViewModel> Vw_KeshtViewModel(string userid)
        {
            return KeshtViewModels(_context.Tbl_Kesht.Where(k => k.UserID == userid), null);
        }

        public KeshtViewModel Vw_ReportKeshtViewModel(int keshtid)
        {
            // Null when no planting record has that id.
            return KeshtViewModels(_context.Tbl_Kesht.Where(k => k.KeshtID == keshtid), null).FirstOrDefault();
        }

        /// <summary>
        /// Search types as KeshtSearchTypeModel numbers them: 1 operation, 2 farm, 3 sender.
        /// </summary>
        public List<KeshtViewModel> MyKesht(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Send rows from Tbl_KeshtSend addressed to the user, filtered on SentKeshtDate;
            // search type 2 matches the planted farm's number, not the cutting-source farm's.
            return SearchFarmWork(KeshtViewModels(KeshtSendLinks(s => s.userId_reciver == userId_Recive)), r => r.SentKeshtDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<KeshtViewModel> MyKeshtRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Referral rows received by the user; their SentKeshtDate is the referral date.
            return SearchFarmWork(KeshtViewModels(KeshtReferalLinks(r => r.RecieveReferUserID == userId_Recive)), r => r.SentKeshtDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<KeshtViewModel> MyKeshtReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The same referral rows as the receiving list, chosen by the user who referred them.
            return SearchFarmWork(KeshtViewModels(KeshtReferalLinks(r => r.ReferUserID == userId)), r => r.SentKeshtDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        private List<FarmWorkLink> KeshtSendLinks(Expression<Func<KeshtSend, bool>> which)
        {
            return _context.Tbl_KeshtSend.Where(which).Select(s => new FarmWorkLink
            {
                RecordID = s.KeshtID,
                LinkID = s.SendKeshtID,
                Date = s.SentKeshtDate,
                SenderID = s.userId_sender,
                ReciverID = s.userId_reciver,
                SenderSignatureID = s.userId_sender,
                ReciveSignatureID = s.statusTaeed ? s.userId_reciver : null,
                ReadType = s.ReadType,
                statusErsal = s.statusErsal,
                statusTaeed = s.statusTaeed,
                Description = s.Description
            }).ToList();
        }

        /// <summary>
        /// Fills the same FarmWorkLink shape as the other families' referral readers, so the shared
        /// row and people code needs no per-family branch.
        /// </summary>
        private List<FarmWorkLink> KeshtReferalLinks(Expression<Func<KeshtReferal, bool>> which)
        {
            return _context.Tbl_KeshtReferal.Where(which).Select(r => new FarmWorkLink
            {
                IsReferal = true,
                RecordID = r.KeshtID,
                LinkID = r.ReferralKeshtID,
                Date = r.ReferDate,
                SenderID = r.ReferUserID,
                ReciverID = r.RecieveReferUserID,
                MainUserID = r.mainUserID,
                SenderSignatureID = r.UserSenderSignaturID,
                ReciveSignatureID = r.UserReciveSignaturID,
                ReadTypeRecive = r.ReadTypeRecive,
                statusTaeedRecive = r.statusTaeedRecive,
                statusErja = r.statusErja,
                Description = r.Description
            }).ToList();
        }

        private List<KeshtViewModel> KeshtViewModels(List<FarmWorkLink> links)
        {
            var ids = links.Select(l => l.RecordID).Distinct().ToList();
            return KeshtViewModels(_context.Tbl_Kesht.Where(k => ids.Contains(k.KeshtID)), links);
        }

        /// <summary>
        /// The hand-planting contractor (PeymankarIDKeshtDasti) is the record's contractor; the
        /// cutting contractor (PeymankarNameTaheeGhalameh) and the farm the cuttings came from
        /// (NumberMazraeeTaheeGhalameh) are ids too and are named here.
        /// </summary>
        private List<KeshtViewModel> KeshtViewModels(IQueryable<Kesht> keshts, List<FarmWorkLink> links)
        {
            var records = keshts.ToList();
            // Farm ids pool the planted farm and the cutting-source farm, and contractor ids pool
            // both contractor columns, so each table is still queried once per call.
            var look = FarmWorkLookupsFor(records.Select(k => k.IDMazraee).Concat(records.Select(k => k.NumberMazraeeTaheeGhalameh)),
                records.Select(k => k.PeymankarIDKeshtDasti).Concat(records.Select(k => k.PeymankarNameTaheeGhalameh)),
                records.Select(k => (int?)k.OperitionID), records.Select(k => k.IDCodeDastgah), records.Select(k => k.UserID), links);

            Func<Kesht, FarmWorkLink, KeshtViewModel> row = (kesht, link) =>
            {
                var model = new KeshtViewModel();
                // Same copy order as the other families: record, planted farm, hand-planting
                // contractor, then people, each later copy winning on shared names.
                CopySameNamed(kesht, model);
                CopySameNamed(look.Farm(kesht.IDMazraee), model);
                CopySameNamed(look.Contractor(kesht.PeymankarIDKeshtDasti), model);
                CopySameNamed(look.People(kesht.UserID, link), model);
                model.IDMazareeKshtShodeh = kesht.IDMazraee;
                // The contractor id is set explicitly from the hand-planting column.
                model.IDPeymankar = kesht.PeymankarIDKeshtDasti;
                // Both contractor names are set into their own members, so the cutting contractor
                // does not overwrite the hand-planting one that the contractor copy already
                // filled.
                model.FullNamePeymankarKeshtDasti = look.Contractor(kesht.PeymankarIDKeshtDasti).FullNamePey;
                model.PeymankarIDTaheeGhalamehtDasti = kesht.PeymankarNameTaheeGhalameh;
                model.FullNamePeymankarTaheeGhalamehDasti = look.Contractor(kesht.PeymankarNameTaheeGhalameh).FullNamePey;
                // The cutting-source farm is shown by its farm number only; an unknown farm gives
                // null.
                model.NumberMazraeeTaheeGhalamehConvert = look.Farm(kesht.NumberMazraeeTaheeGhalameh).NumberMazraee;
                model.OpertionName = look.OperationName(kesht.OperitionID);
                model.NameDastgah = look.Machine(kesht.IDCodeDastgah).NameDastgah;
                model.CodeDastgah = look.Machine(kesht.IDCodeDastgah).CodeDastgah;
                model.SendModiriatText = ModiriyatText(kesht.SendModiriyat);
                model.UserInfo_CreatorLetter = UserInfoOf<ReferKeshtUserInfo>(look.User(kesht.UserID));
                if (link != null)
                {
                    model.SendKeshtID = link.IsReferal ? 0 : link.LinkID;
                    model.SentKeshtDate = link.Date;
                    // Only referral rows get a refer date; send rows get default(DateTime), which
                    // is DateTime.MinValue.
                    model.KeshtDateRefer = link.IsReferal ? link.Date : default(DateTime);
                    // A referral row stores one date, so the received refer date is the same
                    // value.
                    model.KeshtRecivedDateRefer = model.KeshtDateRefer;
                    // The view model takes the receiver's post as a number, so it is set here from
                    // JobChartID rather than copied as text; 0 when the receiver has no active
                    // post or is unknown.
                    model.jobid_recive = look.User(link.ReciverID).JobChartID ?? 0;
                    model.Description = link.Description;
                    model.UserInfo_ReceiveReferLetter = UserInfoOf<ReferKeshtUserInfo>(look.User(link.ReciverID));
                }
                return model;
            };
            if (links == null)
            {
                return records.Select(k => row(k, null)).ToList();
            }
            // Inner join in link order; links to missing records give no row and repeated links
            // repeat the record.
            return (from l in links join k in records on l.RecordID equals k.KeshtID select row(k, l)).ToList();
        }

        #endregion

        #region Land preparation (TBazooee)

        public List<TBazooeeViewModel> Vw_TBazooeeViewModel(string userid)
        {
            // The user's own records, with only the creator filled.
            return TBazooeeViewModels(_context.Tbl_TBazooee.Where(t => t.UserID == userid), null);
        }

        /// <summary>
        /// Every user's records, for the referral-management post (job 51) that oversees them all.
        /// </summary>
        public List<TBazooeeViewModel> Vw_TBazooeeViewModelAll()
        {
            return TBazooeeViewModels(_context.Tbl_TBazooee, null);
        }

        public TBazooeeViewModel Vw_ReportTBazooeeViewModel(int TBazoeeID)
        {
            // Null when no land-preparation record has that id.
            return TBazooeeViewModels(_context.Tbl_TBazooee.Where(t => t.TBazoeeID == TBazoeeID), null).FirstOrDefault();
        }

        /// <summary>
        /// Search types as TZBazoeeSearchTypeModel numbers them: 1 operation, 2 farm, 3 sender.
        /// </summary>
        public List<TBazooeeViewModel> MyTBazoee(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // SearchTBazooee fixes the date getter and search fields once for all six lists.
            return SearchTBazooee(TBazooeeViewModels(TBazooeeSendLinks(s => s.userId_reciver == userId_Recive)), fromdate, todate, searchTypeselected, inputsearch);
        }

        /// <summary>
        /// The ...All lists serve job 51, which oversees the referrals of every user: every send
        /// row, and every referral row (the same rows received and referred).
        /// </summary>
        public List<TBazooeeViewModel> MyTBazoeeAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // s => true takes every send row of every user, so the whole send table is loaded and
            // named before the date filter narrows it.
            return SearchTBazooee(TBazooeeViewModels(TBazooeeSendLinks(s => true)), fromdate, todate, searchTypeselected, inputsearch);
        }

        public List<TBazooeeViewModel> MyTBazoeeRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Referral rows received by the user, filtered on the referral date carried in
            // SentTBazoeeDate.
            return SearchTBazooee(TBazooeeViewModels(TBazooeeReferalLinks(r => r.RecieveReferUserID == userId_Recive)), fromdate, todate, searchTypeselected, inputsearch);
        }

        public List<TBazooeeViewModel> MyTBazoeeReciveAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            return SearchTBazooee(TBazooeeViewModels(TBazooeeReferalLinks(r => true)), fromdate, todate, searchTypeselected, inputsearch);
        }

        public List<TBazooeeViewModel> MyTBazoeeReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The same referral rows, picked by who referred them.
            return SearchTBazooee(TBazooeeViewModels(TBazooeeReferalLinks(r => r.ReferUserID == userId)), fromdate, todate, searchTypeselected, inputsearch);
        }

        public List<TBazooeeViewModel> MyTBazoeeReferallAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            return SearchTBazooee(TBazooeeViewModels(TBazooeeReferalLinks(r => true)), fromdate, todate, searchTypeselected, inputsearch);
        }

        /// <summary>
        /// Static because it only reshapes rows already built; all database work is done before it
        /// runs.
        /// </summary>
        private static List<TBazooeeViewModel> SearchTBazooee(List<TBazooeeViewModel> rows, DateTime fromdate, DateTime todate, byte searchTypeselected, string inputsearch)
        {
            return SearchFarmWork(rows, r => r.SentTBazoeeDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        private List<FarmWorkLink> TBazooeeSendLinks(Expression<Func<TBazooeeSend, bool>> which)
        {
            return _context.Tbl_TBazooeeSend.Where(which).Select(s => new FarmWorkLink
            {
                RecordID = s.TBazoeeID,
                LinkID = s.SendTBazoeeID,
                Date = s.SentTBazoeeDate,
                SenderID = s.userId_sender,
                ReciverID = s.userId_reciver,
                SenderSignatureID = s.userId_sender,
                ReciveSignatureID = s.statusTaeed ? s.userId_reciver : null,
                ReadType = s.ReadType,
                statusErsal = s.statusErsal,
                statusTaeed = s.statusTaeed,
                Description = s.Description
            }).ToList();
        }

        /// <summary>
        /// Referral rows are read into the shared link shape so the row builder can treat them like
        /// sends apart from IsReferal.
        /// </summary>
        private List<FarmWorkLink> TBazooeeReferalLinks(Expression<Func<TBazooeeReferal, bool>> which)
        {
            return _context.Tbl_TBazooeeReferal.Where(which).Select(r => new FarmWorkLink
            {
                IsReferal = true,
                RecordID = r.TBazoeeID,
                LinkID = r.ReferralTBazoeeID,
                Date = r.ReferDate,
                SenderID = r.ReferUserID,
                ReciverID = r.RecieveReferUserID,
                MainUserID = r.mainUserID,
                SenderSignatureID = r.UserSenderSignaturID,
                ReciveSignatureID = r.UserReciveSignaturID,
                ReadTypeRecive = r.ReadTypeRecive,
                statusTaeedRecive = r.statusTaeedRecive,
                statusErja = r.statusErja,
                Description = r.Description
            }).ToList();
        }

        private List<TBazooeeViewModel> TBazooeeViewModels(List<FarmWorkLink> links)
        {
            var ids = links.Select(l => l.RecordID).Distinct().ToList();
            return TBazooeeViewModels(_context.Tbl_TBazooee.Where(t => ids.Contains(t.TBazoeeID)), links);
        }

        private List<TBazooeeViewModel> TBazooeeViewModels(IQueryable<TBazooee> tbazooees, List<FarmWorkLink> links)
        {
            // Loads the records, then names their units from Tbl_Vahed in one query keyed by
            // IDVahed.
            var records = tbazooees.ToList();
            var vahedIds = records.Select(t => t.IDVahed).ToList();
            var vahedNames = _context.Tbl_Vahed.Where(v => vahedIds.Contains(v.IDVahed)).ToDictionary(v => v.IDVahed, v => v.NameVahed);
            // The single operation column is cast to int? to fit the shared operation list.
            var look = FarmWorkLookupsFor(records.Select(t => t.IDMazraee), records.Select(t => t.IDPeymankar), records.Select(t => (int?)t.OperitionID),
                records.Select(t => t.IDCodeDastgah), records.Select(t => t.UserID), links);

            Func<TBazooee, FarmWorkLink, TBazooeeViewModel> row = (tbazooee, link) =>
            {
                var model = new TBazooeeViewModel();
                // Copy order record, farm, contractor, people; later copies win on shared member
                // names.
                CopySameNamed(tbazooee, model);
                CopySameNamed(look.Farm(tbazooee.IDMazraee), model);
                CopySameNamed(look.Contractor(tbazooee.IDPeymankar), model);
                CopySameNamed(look.People(tbazooee.UserID, link), model);
                model.IDMazareeKshtShodeh = tbazooee.IDMazraee;
                model.OpertionName = look.OperationName(tbazooee.OperitionID);
                model.NameDastgah = look.Machine(tbazooee.IDCodeDastgah).NameDastgah;
                model.CodeDastgah = look.Machine(tbazooee.IDCodeDastgah).CodeDastgah;
                // Unit name, or null when the unit row is missing.
                model.NameVahed = NameOf(vahedNames, tbazooee.IDVahed);
                // DraftType 1 and 2 get their Persian labels; any other value leaves the text
                // null.
                model.DraftTypeText = tbazooee.DraftType == 1 ? "پیش نویس" : tbazooee.DraftType == 2 ? "ارسال شده" : null;
                // The record spells it DateSendModiriat and the view model DateSendModiriyat, so
                // CopySameNamed cannot match them and the value is copied by hand; SendModiriat
                // below is named from the same spelling.
                model.DateSendModiriyat = tbazooee.DateSendModiriat;
                model.SendModiriatText = ModiriyatText(tbazooee.SendModiriat);
                model.UserInfo_CreatorLetter = UserInfoOf<ReferTBazoeeUserInfo>(look.User(tbazooee.UserID));
                if (link != null)
                {
                    model.SendTBazoeeID = link.IsReferal ? 0 : link.LinkID;
                    model.SentTBazoeeDate = link.Date;
                    // Ferstandeh and girandeh repeat the names that the People copy put in
                    // FullNameSender and FullNameRecive, so these assignments must stay after that
                    // copy.
                    model.Ferstandeh = model.FullNameSender;
                    model.girandeh = model.FullNameRecive;
                    // The link's note replaces the record's Description copied earlier.
                    model.Description = link.Description;
                    model.UserInfo_ReceiveReferLetter = UserInfoOf<ReferTBazoeeUserInfo>(look.User(link.ReciverID));
                }
                return model;
            };
            if (links == null)
            {
                return records.Select(t => row(t, null)).ToList();
            }
            return (from l in links join t in records on l.RecordID equals t.TBazoeeID select row(t, l)).ToList();
        }

        #endregion

        #region Cutting preparation (TahieeGhalameh)

        public List<TahieeGhalamehViewModel> Vw_TahieeGhalamehView(string userid)
        {
            // The user's own cutting-preparation records, with only the creator filled.
            return TahieeGhalamehViewModels(_context.Tbl_TahieeGhalameh.Where(g => g.UserID == userid), null);
        }

        public TahieeGhalamehViewModel Vw_ReportTahieeGhalamehView(int GalamehID)
        {
            // Null when no record has that id.
            return TahieeGhalamehViewModels(_context.Tbl_TahieeGhalameh.Where(g => g.GalamehID == GalamehID), null).FirstOrDefault();
        }

        /// <summary>
        /// Search types as GhalamehSearchTypeModel numbers them: 1 operation, 2 farm, 3 sender.
        /// </summary>
        public List<TahieeGhalamehViewModel> MyTaheeGhalameh(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Send rows addressed to the user, filtered on SentGalamehDate and then by operation,
            // farm or sender.
            return SearchFarmWork(TahieeGhalamehViewModel_ReciveLetter(userId_Recive), r => r.SentGalamehDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<TahieeGhalamehViewModel> MyTaheeGhalamehRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Referral rows received by the user; SentGalamehDate carries the referral date.
            return SearchFarmWork(TahieeGhalamehViewModels(TahieeGhalamehReferalLinks(r => r.RecieveReferUserID == userId_Recive)), r => r.SentGalamehDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        public List<TahieeGhalamehViewModel> MyTaheeGhalamehReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The same referral rows, picked by the referring user.
            return SearchFarmWork(TahieeGhalamehViewModels(TahieeGhalamehReferalLinks(r => r.ReferUserID == userId)), r => r.SentGalamehDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.OpertionName, r => r.NumberMazraee, r => r.FullNameSender);
        }

        List<TahieeGhalamehViewModel> TahieeGhalamehViewModel_ReciveLetter(string userId_Recive)
        {
            return TahieeGhalamehViewModels(TahieeGhalamehSendLinks(s => s.userId_reciver == userId_Recive));
        }

        List<TahieeGhalamehViewModel> TahieeGhalamehViewModel_SentLetter(string userId_Sender)
        {
            return TahieeGhalamehViewModels(TahieeGhalamehSendLinks(s => s.userId_sender == userId_Sender));
        }

        private List<FarmWorkLink> TahieeGhalamehSendLinks(Expression<Func<TahieeGhalamehSend, bool>> which)
        {
            return _context.Tbl_TahieeGhalamehSend.Where(which).Select(s => new FarmWorkLink
            {
                RecordID = s.GalamehID,
                LinkID = s.SendTahieeGhalamehID,
                Date = s.SentGalamehDate,
                SenderID = s.userId_sender,
                ReciverID = s.userId_reciver,
                SenderSignatureID = s.userId_sender,
                ReciveSignatureID = s.statusTaeed ? s.userId_reciver : null,
                ReadType = s.ReadType,
                statusErsal = s.statusErsal,
                statusTaeed = s.statusTaeed,
                Description = s.Description
            }).ToList();
        }

        private List<FarmWorkLink> TahieeGhalamehReferalLinks(Expression<Func<TahieeGhalamehReferal, bool>> which)
        {
            return _context.Tbl_TahieeGhalamehReferal.Where(which).Select(r => new FarmWorkLink
            {
                IsReferal = true,
                RecordID = r.GalamehID,
                LinkID = r.ReferralGalamehID,
                Date = r.ReferDate,
                SenderID = r.ReferUserID,
                ReciverID = r.RecieveReferUserID,
                MainUserID = r.mainUserID,
                SenderSignatureID = r.UserSenderSignaturID,
                ReciveSignatureID = r.UserReciveSignaturID,
                ReadTypeRecive = r.ReadTypeRecive,
                statusTaeedRecive = r.statusTaeedRecive,
                statusErja = r.statusErja,
                Description = r.Description
            }).ToList();
        }

        private List<TahieeGhalamehViewModel> TahieeGhalamehViewModels(List<FarmWorkLink> links)
        {
            var ids = links.Select(l => l.RecordID).Distinct().ToList();
            return TahieeGhalamehViewModels(_context.Tbl_TahieeGhalameh.Where(g => ids.Contains(g.GalamehID)), links);
        }

        /// <summary>
        /// MahalErsal is the id of the farm the cuttings are sent to, named in MahalErsalConvert.
        /// The record keeps its own Description; the send or referral note goes to PaNevesht.
        /// </summary>
        private List<TahieeGhalamehViewModel> TahieeGhalamehViewModels(IQueryable<TahieeGhalameh> ghalamehs, List<FarmWorkLink> links)
        {
            var records = ghalamehs.ToList();
            // MahalErsal farm ids join the record farms in one farm lookup; no machine ids are
            // passed, so the machine dictionary comes back empty.
            var look = FarmWorkLookupsFor(records.Select(g => g.IDMazraee).Concat(records.Select(g => g.MahalErsal)), records.Select(g => g.IDPeymankar),
                records.Select(g => (int?)g.OperitionID), new int[0], records.Select(g => g.UserID), links);

            Func<TahieeGhalameh, FarmWorkLink, TahieeGhalamehViewModel> row = (ghalameh, link) =>
            {
                var model = new TahieeGhalamehViewModel();
                // Copy order record, farm, contractor, people; later copies win on shared member
                // names.
                CopySameNamed(ghalameh, model);
                CopySameNamed(look.Farm(ghalameh.IDMazraee), model);
                CopySameNamed(look.Contractor(ghalameh.IDPeymankar), model);
                CopySameNamed(look.People(ghalameh.UserID, link), model);
                model.IDMazareeKshtShodeh = ghalameh.IDMazraee;
                // The destination farm is shown by its number; null if MahalErsal names no known
                // farm.
                model.MahalErsalConvert = look.Farm(ghalameh.MahalErsal).NumberMazraee;
                model.OpertionName = look.OperationName(ghalameh.OperitionID);
                model.SendModiriatText = ModiriyatText(ghalameh.SendModiriyat);
                model.UserInfo_CreatorLetter = UserInfoOf<ReferTahieeGhalamehUserInfo>(look.User(ghalameh.UserID));
                if (link != null)
                {
                    // Referral rows get 0 in place of a send id.
                    model.SendGalamehID = link.IsReferal ? 0 : link.LinkID;
                    model.SentGalamehDate = link.Date;
                    // Only referrals have a refer date; send rows get DateTime.MinValue, and the
                    // received refer date mirrors it.
                    model.GhalamehDateRefer = link.IsReferal ? link.Date : default(DateTime);
                    model.GhalamehRecivedDateRefer = model.GhalamehDateRefer;
                    // Receiver info comes from the same user lookup as the creator's.
                    model.UserInfo_ReceiveReferLetter = UserInfoOf<ReferTahieeGhalamehUserInfo>(look.User(link.ReciverID));
                }
                return model;
            };
            if (links == null)
            {
                return records.Select(g => row(g, null)).ToList();
            }
            return (from l in links join g in records on l.RecordID equals g.GalamehID select row(g, l)).ToList();
        }

        #endregion

        #region Manhole readings (MenholDayView)

        public List<MenholDayViewModel> Vw_MenholViewModel(string userid)
        {
            // The user's own readings, with only the creator filled.
            return MenholDayViewModels(_context.Tbl_MenholDayView.Where(m => m.UserID == userid), null);
        }

        public MenholDayViewModel Vw_ReportMenholViewModel(int IDMenholDayView)
        {
            // Null when no reading has that id.
            return MenholDayViewModels(_context.Tbl_MenholDayView.Where(m => m.IDMenholDayView == IDMenholDayView), null).FirstOrDefault();
        }

        public List<MenholDayViewModel> Vw_ReportAllMenholViewModel()
        {
            // Every reading of every user, loaded and named in one pass.
            return MenholDayViewModels(_context.Tbl_MenholDayView, null);
        }

        /// <summary>
        /// Search types as MenholSearchTypeModel numbers them: 1 manhole name, 2 sender.
        /// </summary>
        public List<MenholDayViewModel> Vw_Menhol(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Manhole lists pass only two search fields, so any search type above 2 finds no field
            // and only the date range applies.
            return SearchFarmWork(MenholDayViewModel_ReciveLetter(userId_Recive), r => r.SendMenholDayViewDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.NameManhol, r => r.FullNameSender);
        }

        public List<MenholDayViewModel> Vw_MenholRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // Referral rows received by the user; SendMenholDayViewDate carries the referral date.
            return SearchFarmWork(MenholDayViewModels(MenholReferalLinks(r => r.RecieveReferUserID == userId_Recive)), r => r.SendMenholDayViewDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.NameManhol, r => r.FullNameSender);
        }

        public List<MenholDayViewModel> Vw_MenholRferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "")
        {
            // The same referral rows, picked by the referring user.
            return SearchFarmWork(MenholDayViewModels(MenholReferalLinks(r => r.ReferUserID == userId)), r => r.SendMenholDayViewDate, fromdate, todate, searchTypeselected, inputsearch,
                r => r.NameManhol, r => r.FullNameSender);
        }

        List<MenholDayViewModel> MenholDayViewModel_ReciveLetter(string userId_Recive)
        {
            return MenholDayViewModels(MenholSendLinks(s => s.userId_reciver == userId_Recive));
        }

        private List<FarmWorkLink> MenholSendLinks(Expression<Func<MenholDayViewSend, bool>> which)
        {
            // Send rows flattened into the shared link shape, with the receiver's signature only
            // once the send is approved.
            return _context.Tbl_MenholDayViewSend.Where(which).Select(s => new FarmWorkLink
            {
                RecordID = s.IDMenholDayView,
                LinkID = s.SendMenholDayViewID,
                Date = s.SendMenholDayViewDate,
                SenderID = s.userId_sender,
                ReciverID = s.userId_reciver,
                SenderSignatureID = s.userId_sender,
                ReciveSignatureID = s.statusTaeed ? s.userId_reciver : null,
                ReadType = s.ReadType,
                statusErsal = s.statusErsal,
                statusTaeed = s.statusTaeed,
                Description = s.Description
            }).ToList();
        }

        private List<FarmWorkLink> MenholReferalLinks(Expression<Func<MenholDayViewReferal, bool>> which)
        {
            return _context.Tbl_MenholDayViewReferal.Where(which).Select(r => new FarmWorkLink
            {
                IsReferal = true,
                RecordID = r.IDMenholDayView,
                LinkID = r.ReferralMenholDayViewID,
                Date = r.ReferDate,
                SenderID = r.ReferUserID,
                ReciverID = r.RecieveReferUserID,
                MainUserID = r.mainUserID,
                SenderSignatureID = r.UserSenderSignaturID,
                ReciveSignatureID = r.UserReciveSignaturID,
                ReadTypeRecive = r.ReadTypeRecive,
                statusTaeedRecive = r.statusTaeedRecive,
                statusErja = r.statusErja,
                Description = r.Description
            }).ToList();
        }

        private List<MenholDayViewModel> MenholDayViewModels(List<FarmWorkLink> links)
        {
            var ids = links.Select(l => l.RecordID).Distinct().ToList();
            return MenholDayViewModels(_context.Tbl_MenholDayView.Where(m => ids.Contains(m.IDMenholDayView)), links);
        }

        /// <summary>
        /// A reading has no farm, operation or contractor; its manhole is named from MenholManage.
        /// </summary>
        private List<MenholDayViewModel> MenholDayViewModels(IQueryable<MenholDayView> readings, List<FarmWorkLink> links)
        {
            var records = readings.ToList();
            // Manhole names come from Tbl_MenholManage in one query; an id with no row gives a
            // null name.
            var manholeIds = records.Select(m => m.IDMenholManage).ToList();
            var manholeNames = _context.Tbl_MenholManage.Where(m => manholeIds.Contains(m.IDMenholManage)).ToDictionary(m => m.IDMenholManage, m => m.NameManhol);
            // Readings carry no farm, contractor, operation or machine, so empty id lists are
            // passed and those dictionaries come back empty; only users are looked up.
            var look = FarmWorkLookupsFor(new int[0], new int[0], new int?[0], new int[0], records.Select(m => m.UserID), links);

            Func<MenholDayView, FarmWorkLink, MenholDayViewModel> row = (reading, link) =>
            {
                var model = new MenholDayViewModel();
                CopySameNamed(reading, model);
                // Only the reading and the people are copied; a reading has no farm or contractor
                // to copy.
                CopySameNamed(look.People(reading.UserID, link), model);
                FarmWorkUser creator = look.User(reading.UserID);
                // The creator's name and post go into the plain FirstName, family, FullName and
                // JobName members, which People does not fill.
                model.FirstName = creator.FirstName;
                model.family = creator.Family;
                model.FullName = creator.FullName;
                model.JobName = creator.JobName;
                model.NameManhol = NameOf(manholeNames, reading.IDMenholManage);
                // The reading spells these SendModiriat and DateSendModiriat while the view model
                // uses the ...yat spelling, so they are copied by hand.
                model.SendModiriyat = reading.SendModiriat;
                model.DateSendModiriyat = reading.DateSendModiriat;
                model.SendModiriatText = ModiriyatText(reading.SendModiriat);
                model.UserInfo_CreatorLetter = UserInfoOf<ReferMenholUserInfo>(creator);
                if (link != null)
                {
                    model.SendMenholDayViewID = link.IsReferal ? 0 : link.LinkID;
                    model.SendMenholDayViewDate = link.Date;
                    // Both send-date members hold the link date, and the date filter reads
                    // SendMenholDayViewDate.
                    model.SendMenholDate = link.Date;
                    // ReferDate is the link date only for referrals and DateTime.MinValue for
                    // sends; the two refer-date members below copy it.
                    model.ReferDate = link.IsReferal ? link.Date : default(DateTime);
                    model.MenholDateRefer = model.ReferDate;
                    model.MenholRecivedDateRefer = model.ReferDate;
                    // The view model takes the receiver's post as a number; 0 when the receiver
                    // has no active post or is unknown.
                    model.jobid_recive = look.User(link.ReciverID).JobChartID ?? 0;
                    model.Description = link.Description;
                    model.UserInfo_ReceiveReferLetter = UserInfoOf<ReferMenholUserInfo>(look.User(link.ReciverID));
                }
                return model;
            };
            if (links == null)
            {
                return records.Select(m => row(m, null)).ToList();
            }
            return (from l in links join m in records on l.RecordID equals m.IDMenholDayView select row(m, l)).ToList();
        }

        #endregion

        #region Shared by the farm-work lists

        /// <summary>
        /// Keeps the rows whose receive date (the send or referral date) falls between fromdate
        /// and todate, both days included, whatever the search type; so the type that names the
        /// receive date (4, or 3 for manholes) adds nothing further. Search type n (1, 2, ...)
        /// then matches inputsearch as a substring of the nth field given; 0 leaves the rows as
        /// they are.
        /// </summary>
        private static List<T> SearchFarmWork<T>(List<T> rows, Func<T, DateTime> receiveDate, DateTime fromdate, DateTime todate,
            byte searchTypeselected, string inputsearch, params Func<T, string>[] searchFields)
        {
            // Compares the Date parts only, so the time of day is ignored on the bounds and the
            // rows: a row stamped late on the todate day is kept, fromdate equal to todate selects
            // one whole day, and a fromdate after todate keeps nothing.
            IEnumerable<T> found = rows.Where(r => receiveDate(r).Date >= fromdate.Date && receiveDate(r).Date <= todate.Date);
            // Search type 0, a type beyond the fields given, or a null inputsearch skip the text
            // match. An empty inputsearch passes and then keeps every row whose field is not null,
            // dropping rows where it is null.
            if (searchTypeselected >= 1 && searchTypeselected <= searchFields.Length && inputsearch != null)
            {
                // Types are one-based: with the operation, farm, sender getters, type 2 takes the
                // farm number, and an input of 12 keeps farms numbered 12, 112 or any other number
                // containing it.
                Func<T, string> field = searchFields[searchTypeselected - 1];
                // string.Contains is ordinal and case-sensitive; the null check keeps a row with
                // no value in that field from throwing.
                found = found.Where(r => field(r) != null && field(r).Contains(inputsearch));
            }
            // ToList runs the deferred filters once; the field getters are evaluated only here.
            return found.ToList();
        }

        /// <summary>
        /// Copies every property of source into the property of target with the same name and
        /// type, as the program's own maps do; navigation properties are left out.
        /// </summary>
        private static void CopySameNamed(object source, object target)
        {
            // Works from the runtime types, so a private helper object serves as source whenever
            // its member names line up with the target's.
            foreach (var sourceProperty in source.GetType().GetProperties())
            {
                var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
                // A property is copied only when the target has one of the same name, writable and
                // of exactly the same type, so an int source and an int? target are skipped.
                // Virtual getters are skipped, which keeps EF navigation properties out of the
                // copy.
                if (targetProperty != null && targetProperty.CanWrite && targetProperty.PropertyType == sourceProperty.PropertyType && !sourceProperty.GetGetMethod().IsVirtual)
                {
                    // Nulls and zeros are copied too, so a source with empty members clears what
                    // an earlier copy set.
                    targetProperty.SetValue(target, sourceProperty.GetValue(source));
                }
            }
        }

        private static T UserInfoOf<T>(FarmWorkUser user) where T : new()
        {
            // T needs a parameterless constructor; an unknown user, given as an empty
            // FarmWorkUser, yields an info object whose copied members are all null.
            var info = new T();
            CopySameNamed(user, info);
            return info;
        }

        private static string NameOf(Dictionary<int, string> names, int? id)
        {
            // A null id and an id absent from the dictionary both give null.
            return id != null && names.TryGetValue(id.Value, out string name) ? name : null;
        }

        private static string ModiriyatText(byte sendModiriyat)
        {
            // Only 1 counts as sent; 0 and every other byte give the not-sent text.
            return sendModiriyat == 1 ? "ارسال شده به مدیریت" : "ارسال نشده به مدیریت";
        }

        /// <summary>
        /// Names everything the records and links point to, in one query per table: the farms
        /// (with variety, age, status, main farm and its office), the contractors (with their
        /// executor type), the operations, the machines, and the users with their active post.
        /// </summary>
        private FarmWorkLookups FarmWorkLookupsFor(IEnumerable<int> farmIds, IEnumerable<int> contractorIds, IEnumerable<int?> operationIds,
            IEnumerable<int> dastgahIds, IEnumerable<string> creatorIds, List<FarmWorkLink> links)
        {
            // Each id list is de-duplicated before it becomes an IN list; empty lists are allowed
            // and give empty dictionaries.
            var farms = farmIds.Distinct().ToList();
            var contractors = contractorIds.Distinct().ToList();
            // Null operation ids are dropped here, which lets callers pass the optional operation
            // columns as they are.
            var operations = operationIds.Where(i => i != null).Select(i => i.Value).Distinct().ToList();
            var dastgahs = dastgahIds.Distinct().ToList();
            // Users pool the record creators with every user a link names: sender, receiver, the
            // referral's creator and both signers. links may be null for plain record lists;
            // nulls, such as a send's receiver signature before approval, are dropped.
            var users = creatorIds.Concat((links ?? new List<FarmWorkLink>()).SelectMany(l => new[] { l.SenderID, l.ReciverID, l.MainUserID, l.SenderSignatureID, l.ReciveSignatureID }))
                .Where(i => i != null).Distinct().ToList();

            return new FarmWorkLookups
            {
                Farms = (from m in _context.Tbl_MazareeBankDashtAndAyesh
                         where farms.Contains(m.IDMazareeKshtShodeh)
                         join v in _context.Tbl_Variteh on m.IDVariteh equals v.IDVariteh into vj
                         from v in vj.DefaultIfEmpty()
                         join s in _context.Tbl_Sen on m.IDSen equals s.IDSen into sj
                         from s in sj.DefaultIfEmpty()
                         join st in _context.Tbl_MazraeeStatus on m.IDStatusCurrent equals st.IDStatusMazaree into stj
                         from st in stj.DefaultIfEmpty()
                         join a in _context.Tbl_MazraeeAsli on m.IDMazraee equals a.IDMazraee into aj
                         from a in aj.DefaultIfEmpty()
                         join o in _context.Tbl_Office on a.IDOffice equals o.OfficeChartID into oj
                         from o in oj.DefaultIfEmpty()
                         select new
                         {
                             // Every join is a left join, so a farm with no variety, age, status
                             // or main farm still appears with those names null, and without a
                             // main farm its office is null too. The farm number comes from the
                             // planted-farm row and falls back to the main farm's number when that
                             // is null.
                             m.IDMazareeKshtShodeh,
                             Farm = new FarmWorkFarm
                             {
                                 NumberMazraee = m.NumberMazraee ?? a.NumberMazraee,
                                 Variteh = v.NoeeVarite,
                                 NameSen = s.NameSen,
                                 Status = st.Status,
                                 NameOffice = o.OfficeChartName,
                                 HektarKeshtShodeh = m.HektarKeshtShodeh,
                                 NameBloke = m.NameBloke,
                                 IPS = m.IPS
                             }
                         }).ToDictionary(f => f.IDMazareeKshtShodeh, f => f.Farm),
                Contractors = (from p in _context.Tbl_PeymankarUser
                               where contractors.Contains(p.IDPeymankar)
                               join n in _context.NoeeMojri on p.IDNoeeMojri equals n.IDNoeeMojri into nj
                               from n in nj.DefaultIfEmpty()
                               select new
                               {
                                   // The full name is first name, a space, then family name; the
                                   // executor type is left-joined, so a contractor without one
                                   // gets a null Mojri.
                                   p.IDPeymankar,
                                   Contractor = new FarmWorkContractor
                                   {
                                       FirstNamePey = p.NamePeymankar,
                                       FamilyPey = p.FamilyPeymankar,
                                       FullNamePey = p.NamePeymankar + " " + p.FamilyPeymankar,
                                       Mojri = n.NameNoeeMojri
                                   }
                               }).ToDictionary(p => p.IDPeymankar, p => p.Contractor),
                Operations = _context.Tbl_Opertion.Where(o => operations.Contains(o.OpertionChartID)).ToDictionary(o => o.OpertionChartID, o => o.OpertionChartName),
                Dastgahs = _context.Tbl_Dastgah.Where(d => dastgahs.Contains(d.IDNameDastgah)).ToDictionary(d => d.IDNameDastgah),
                Users = (from u in _context.Users
                         where users.Contains(u.Id)
                         join e in _context.Tbl_EntesabJobs.Where(e => e.StstusEntesabJob == true) on u.Id equals e.UserID into ej
                         from e in ej.DefaultIfEmpty()
                         join j in _context.Tbl_Jobs on e.jobsChartID equals j.jobsChartID into jj
                         from j in jj.DefaultIfEmpty()
                         select new FarmWorkUser
                         {
                             // Only active post assignments are joined. A user with no active post
                             // gets one row with JobChartID null, checked through j so the left
                             // join gives null rather than 0; a user with several gets one row per
                             // post, and the in-memory GroupBy keeps whichever the query returned
                             // first.
                             UserID = u.Id,
                             UserName = u.UserName,
                             FirstName = u.UserFirstName,
                             Family = u.UserFamily,
                             FullName = u.UserFirstName + " " + u.UserFamily,
                             Signature = u.SignatursePath,
                             JobChartID = j == null ? (int?)null : j.jobsChartID,
                             JobName = j.JobsChartName
                         }).AsEnumerable().GroupBy(u => u.UserID).ToDictionary(g => g.Key, g => g.First())
            };
        }

        /// <summary>
        /// One send row (a record sent to a user) or one referral row (a record referred onward)
        /// of any family, read as the lists need it.
        /// </summary>
        private class FarmWorkLink
        {
            /// <summary>
            /// Chooses which status members below carry data and makes the row builders give 0 in
            /// place of a send id.
            /// </summary>
            public bool IsReferal { get; set; }
            /// <summary>
            /// Id of the record the link points to, used to load the records and to join them back.
            /// </summary>
            public int RecordID { get; set; }
            /// <summary>
            /// The send or referral row's own id.
            /// </summary>
            public int LinkID { get; set; }
            /// <summary>
            /// Send date or referral date; the row builders put it in the date member the search
            /// filters on.
            /// </summary>
            public DateTime Date { get; set; }
            public string SenderID { get; set; }
            public string ReciverID { get; set; }
            /// <summary>
            /// The record's creator as the referral names it; send rows have none.
            /// </summary>
            public string MainUserID { get; set; }
            /// <summary>
            /// Whose signature each side shows: a send carries the sender's, and the receiver's
            /// once the receiver approved it; a referral names both signers itself.
            /// </summary>
            public string SenderSignatureID { get; set; }
            public string ReciveSignatureID { get; set; }
            /// <summary>
            /// Send-row statuses; referral rows leave them false.
            /// </summary>
            public bool ReadType { get; set; }
            public bool statusErsal { get; set; }
            public bool statusTaeed { get; set; }
            /// <summary>
            /// Referral-row statuses; send rows leave them at 0 or false. ReadTypeRecive is a byte,
            /// and People reads only 1 as read.
            /// </summary>
            public byte ReadTypeRecive { get; set; }
            public bool statusTaeedRecive { get; set; }
            public bool statusErja { get; set; }
            /// <summary>
            /// The send or referral note, which replaces the record's Description in most families
            /// and goes to PaNevesht in People.
            /// </summary>
            public string Description { get; set; }
        }

        /// <summary>
        /// Farm details from the farm lookup, copied into rows by member name; an unknown farm
        /// gives a fresh instance with every member null or zero.
        /// </summary>
        private class FarmWorkFarm
        {
            public string NumberMazraee { get; set; }
            public string Variteh { get; set; }
            public string NameSen { get; set; }
            public string Status { get; set; }
            public string NameOffice { get; set; }
            /// <summary>
            /// A float, so an unknown farm copies 0 hectares into the row.
            /// </summary>
            public float HektarKeshtShodeh { get; set; }
            public string NameBloke { get; set; }
            public string IPS { get; set; }
        }

        /// <summary>
        /// Contractor names from the contractor lookup, copied into rows by member name.
        /// </summary>
        private class FarmWorkContractor
        {
            public string FirstNamePey { get; set; }
            public string FamilyPey { get; set; }
            public string FullNamePey { get; set; }
            public string Mojri { get; set; }
        }

        /// <summary>
        /// One user with at most one active post, keyed by UserID in the lookup.
        /// </summary>
        private class FarmWorkUser
        {
            public string UserID { get; set; }
            public string UserName { get; set; }
            public string FirstName { get; set; }
            public string Family { get; set; }
            public string FullName { get; set; }
            public string Signature { get; set; }
            public int? JobChartID { get; set; }
            /// <summary>
            /// The post id as text for the string jobid members in People; null when the user has
            /// no active post.
            /// </summary>
            public string JobID { get { return JobChartID?.ToString(); } }
            public string JobName { get; set; }
        }

        /// <summary>
        /// The creator, sender and receiver members every farm-work view model shares, named as
        /// the view models name them so that CopySameNamed fills them.
        /// </summary>
        private class FarmWorkPeople
        {
            /// <summary>
            /// Creator id: the record's own for plain lists and sends, the referral's mainUserID
            /// for referrals.
            /// </summary>
            public string MainUserID { get; set; }
            public string FirstName_creator { get; set; }
            public string Family_creator { get; set; }
            public string FullNameCreator { get; set; }
            public string SignatureCreator { get; set; }
            public string JobNameCreator { get; set; }
            /// <summary>
            /// The three sender-id members hold the same value, as do the three receiver-id members
            /// below.
            /// </summary>
            public string userId_sender { get; set; }
            public string UserID_Sender { get; set; }
            public string GetUserID_Sender { get; set; }
            public string FirstName_Sender { get; set; }
            public string Family_Sender { get; set; }
            public string FullNameSender { get; set; }
            public string FullName_sender { get; set; }
            public string UserName_Sender { get; set; }
            public string jobid_sender { get; set; }
            public string JobNameSender { get; set; }
            public string SignatureSender { get; set; }
            public string userId_reciver { get; set; }
            public string UserID_recive { get; set; }
            public string GetUserID_recive { get; set; }
            public string FirstName_reciver { get; set; }
            public string Family_reciver { get; set; }
            public string FullNameRecive { get; set; }
            public string UserName_reciver { get; set; }
            public string jobid_recive { get; set; }
            public string JobNameRecive { get; set; }
            public string SignatureRecive { get; set; }
            public bool ReadType { get; set; }
            public string ReadTypeText { get; set; }
            public bool statusErsal { get; set; }
            public string statusErsalText { get; set; }
            public bool statusTaeed { get; set; }
            public string statusTaeedText { get; set; }
            public byte ReadTypeRecive { get; set; }
            public string ReadTypeReciveText { get; set; }
            public bool statusTaeedRecive { get; set; }
            public string statusTaeedReciveText { get; set; }
            public bool statusErja { get; set; }
            public string statusErjaText { get; set; }
            /// <summary>
            /// The link's note; stays null for plain record lists.
            /// </summary>
            public string PaNevesht { get; set; }
        }

        /// <summary>
        /// Holds the dictionaries from one FarmWorkLookupsFor call; its methods turn a missing key
        /// into an empty object or null so row building never fails on a missing partner row.
        /// </summary>
        private class FarmWorkLookups
        {
            public Dictionary<int, FarmWorkFarm> Farms { get; set; }
            public Dictionary<int, FarmWorkContractor> Contractors { get; set; }
            public Dictionary<int, string> Operations { get; set; }
            public Dictionary<int, Dastgah> Dastgahs { get; set; }
            public Dictionary<string, FarmWorkUser> Users { get; set; }

            /// <summary>
            /// A record whose partner row is missing gets empty names rather than an error.
            /// </summary>
            public FarmWorkFarm Farm(int id)
            {
                return Farms.TryGetValue(id, out FarmWorkFarm farm) ? farm : new FarmWorkFarm();
            }

            public FarmWorkContractor Contractor(int id)
            {
                // An unknown contractor gives an empty instance, so its names copy as null.
                return Contractors.TryGetValue(id, out FarmWorkContractor contractor) ? contractor : new FarmWorkContractor();
            }

            public string OperationName(int? id)
            {
                // Null for a null id or one with no operation row.
                return NameOf(Operations, id);
            }

            public Dastgah Machine(int id)
            {
                // An unknown machine gives a new Dastgah, so its name and code read as that type's
                // defaults.
                return Dastgahs.TryGetValue(id, out Dastgah dastgah) ? dastgah : new Dastgah();
            }

            public FarmWorkUser User(string id)
            {
                // The null test comes first because Dictionary.TryGetValue throws on a null key; a
                // null or unknown id gives an empty user.
                return id != null && Users.TryGetValue(id, out FarmWorkUser user) ? user : new FarmWorkUser();
            }

            /// <summary>
            /// The creator alone for a record; with a link, also its sender and receiver, their
            /// signatures and the link's status, each status with its Persian text.
            /// </summary>
            public FarmWorkPeople People(string creatorId, FarmWorkLink link)
            {
                // The creator is always filled, link or not.
                FarmWorkUser creator = User(creatorId);
                var people = new FarmWorkPeople
                {
                    MainUserID = creatorId,
                    FirstName_creator = creator.FirstName,
                    Family_creator = creator.Family,
                    FullNameCreator = creator.FullName,
                    SignatureCreator = creator.Signature,
                    JobNameCreator = creator.JobName
                };
                if (link == null)
                {
                    return people;
                }
                FarmWorkUser sender = User(link.SenderID);
                FarmWorkUser reciver = User(link.ReciverID);
                // For referrals the creator id is taken from the referral row rather than the
                // record; sends keep the record's own UserID.
                people.MainUserID = link.IsReferal ? link.MainUserID : creatorId;
                // The chained assignment gives all three sender-id members the same value.
                people.userId_sender = people.UserID_Sender = people.GetUserID_Sender = link.SenderID;
                people.FirstName_Sender = sender.FirstName;
                people.Family_Sender = sender.Family;
                people.FullNameSender = people.FullName_sender = sender.FullName;
                people.UserName_Sender = sender.UserName;
                people.jobid_sender = sender.JobID;
                people.JobNameSender = sender.JobName;
                // Signatures are looked up through their own ids: for a send the receiver
                // signature id is null until approval, so SignatureRecive stays null.
                people.SignatureSender = User(link.SenderSignatureID).Signature;
                people.userId_reciver = people.UserID_recive = people.GetUserID_recive = link.ReciverID;
                people.FirstName_reciver = reciver.FirstName;
                people.Family_reciver = reciver.Family;
                people.FullNameRecive = reciver.FullName;
                people.UserName_reciver = reciver.UserName;
                people.jobid_recive = reciver.JobID;
                people.JobNameRecive = reciver.JobName;
                people.SignatureRecive = User(link.ReciveSignatureID).Signature;
                people.PaNevesht = link.Description;
                // Only one status family is set; the other stays false, 0 or null, so only the
                // Recive and Erja members carry data on referral rows and only the send members on
                // send rows.
                if (link.IsReferal)
                {
                    people.ReadTypeRecive = link.ReadTypeRecive;
                    // Only 1 gives the read label; 0, 2 or any other value give the unread label.
                    people.ReadTypeReciveText = link.ReadTypeRecive == 1 ? "خوانده شده" : "خوانده نشده";
                    people.statusTaeedRecive = link.statusTaeedRecive;
                    people.statusTaeedReciveText = link.statusTaeedRecive ? "تایید شده" : "تایید نشده";
                    people.statusErja = link.statusErja;
                    people.statusErjaText = link.statusErja ? "ارجاع شده" : "ارجاع نشده";
                }
                else
                {
                    // Send statuses are booleans, each paired with its Persian label.
                    people.ReadType = link.ReadType;
                    people.ReadTypeText = link.ReadType ? "خوانده شده" : "خوانده نشده";
                    people.statusErsal = link.statusErsal;
                    people.statusErsalText = link.statusErsal ? "ارجاع شده" : "ارجاع نشده";
                    people.statusTaeed = link.statusTaeed;
                    people.statusTaeedText = link.statusTaeed ? "تایید شده" : "تایید نشده";
                }
                return people;
            }
        }

        #endregion
    }
}
