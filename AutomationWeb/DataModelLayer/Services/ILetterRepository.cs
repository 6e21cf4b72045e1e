/*
 * Declares queries and updates for letters, TBazooee records and the Abyari, Menhol, Afat, Kesht
 * and Ghalameh records, mostly returning view-model lists or single view models. Most list queries
 * share one shape: a user id, a fromdate–todate range, an optional search-type byte that defaults
 * to 0, and optional search text that defaults to empty. Most record kinds come in a trio of own,
 * received and referred lists. The Exit…FromDraft methods take a record id and a user id and
 * return nothing, so callers get no status back. The static using puts LetterRepository's members
 * and nested types in scope, so this interface will not compile without that class.
 */
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using System.Collections.Generic;
using static AutomationWeb.DataModelLayer.Repository.LetterRepository;

namespace AutomationWeb.DataModelLayer.Services
{
    /// <summary>
    /// Optional-parameter defaults declared here are the ones callers get when they call through
    /// this interface; an implementation's own defaults apply only when it is called as the
    /// concrete type.
    /// </summary>
    public interface ILetterRepository
    {
        /// <summary>
        /// The three …All queries mirror MyTBazoeeReferall, MyTBazoeeRecive and MyTBazoee but take
        /// no user id, so their parameters leave only the date range and search fields to narrow
        /// them.
        /// </summary>
        List<TBazooeeViewModel> MyTBazoeeReferallAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        List<TBazooeeViewModel> MyTBazoeeReciveAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        List<TBazooeeViewModel> MyTBazoeeAll(DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        /// <summary>
        /// Takes no parameters, unlike Vw_TBazooeeViewModel, which takes a user id.
        /// </summary>
        List<TBazooeeViewModel> Vw_TBazooeeViewModelAll();
        /// <summary>
        /// Takes no parameters; UserPeymankarSearchAsli returns the same view model narrowed by
        /// optional search text.
        /// </summary>
        List<PeymankarUserViewModel> UserPeymankar();
        /// <summary>
        /// Takes the year as a string, the same type TBazooeeStatus uses for YearZeraee.
        /// </summary>
        List<MazraeeManageEntesabViewModel> MazraeeHistoriUser(string YearZeraee);
        //view Report Agent and Mazraee (gardeshgari)
        List<AbyariPResidegiViewModel> Vw_AbyariSabtPResidegiView(string userid);

        //Abyari Status Advance
        List<My_VwAbyariStatusReferslViewModel> MyAbyariStatusReferal(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //AbyariSatus View Report
        List<AbyariStatusViewModel> Vw_AbyariStatusViewReport(int IDStatusAbyari);
        /// <summary>
        /// Takes no parameters, while Vw_AbyariStatusViewReport takes one status id yet still
        /// returns a list rather than a single view model.
        /// </summary>
        List<AbyariStatusViewModel> Vw_AbyariStatusViewCheck();

        //Menhol View Report
        List<MenholDayViewModel> Vw_ReportAllMenholViewModel();
        /// <summary>
        /// Returns one view model for one id, beside the parameterless list from
        /// Vw_ReportAllMenholViewModel.
        /// </summary>
        MenholDayViewModel Vw_ReportMenholViewModel(int IDMenholDayView);

        //Menhol Advance
        List<MenholDayViewModel> Vw_MenholRferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        /// <summary>
        /// In the Menhol trio, the received and plain queries name their user parameter
        /// userId_Recive, while Vw_MenholRferall names it userId; all three take the same position
        /// and type.
        /// </summary>
        List<MenholDayViewModel> Vw_MenholRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        /// <summary>
        /// Spelled Vw_Menhol with no My prefix, unlike the other record kinds' own-list queries,
        /// though the parameter shape is the same.
        /// </summary>
        List<MenholDayViewModel> Vw_Menhol(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Menhol
        List<MenholDayViewModel> Vw_MenholViewModel(string userid);

        //ShowChartUser
        IList<UserViewModel> ChartLevelUsers(string userId);

        //AutoCompelete User Manager
        List<PeymankarUserViewModel> UserPeymankarSearchAsli(string inputsearch = "");

        //Autoload User by Manager
        List<UserViewModel> UserManagerSearchAsli(string inputsearch = "");

        //Autoload User by new list
        List<UserViewModel> UserManagerSerch(string inputsearch = "");

        //Tbazoee Advance
        List<TBazooeeViewModel> MyTBazoeeReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Galameh Advance
        List<TahieeGhalamehViewModel> MyTaheeGhalamehReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Kesht Advance
        List<KeshtViewModel> MyKeshtReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Afat Advance
        List<AfatViewModel> MyAfatReferall(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        /// <summary>
        /// Same trio pattern as the Menhol queries, with MyAfatReferall taking userId and these two
        /// taking userId_Recive.
        /// </summary>
        List<AfatViewModel> MyAfatRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
        List<AfatViewModel> MyAfat(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Afat Darafat
        void ExitAfatFromDraft(int AfatID, string userid);

        /// <summary>
        /// Received TBazooee list, declared apart from MyTBazoeeReferall and MyTBazoee but with the
        /// same parameters and defaults.
        /// </summary>
        List<TBazooeeViewModel> MyTBazoeeRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //DeleteTazooeeFromDraft
        void ExitTBazoeeFromDraft(int TBazoeeID, string userid);

        //Tbazoee
        List<TBazooeeViewModel> MyTBazoee(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Tahieghalameh For Recive
        List<TahieeGhalamehViewModel> MyTaheeGhalamehRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Exit Tahiee Ghalamhefrom draft
        void ExitGalamehFromDraft(int GalamehID, string userid);

        //Tahiee Ghalameh
        List<TahieeGhalamehViewModel> MyTaheeGhalameh(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Kesht For Recive
        List<KeshtViewModel> MyKeshtRecive(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Kesht
        List<KeshtViewModel> MyKesht(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Exity Kesht from Draft
        void ExitKeshtFromDraft(int KeshtID, string userid);

        //Report Afat
        List<AfatViewModel> Vw_AfatReportViewModelMenu();
        /// <summary>
        /// Returns a single view model for one AfatID; the Menu variant takes no parameters and
        /// returns a list.
        /// </summary>
        AfatViewModel Vw_AfatReportViewModel(int AfatID);
        /// <summary>
        /// Per-user list keyed by a string user id, the same pattern as Vw_TBazooeeViewModel,
        /// Vw_KeshtViewModel and Vw_TahieeGhalamehView.
        /// </summary>
        List<AfatViewModel> Vw_AfatViewModel(string userid);

        //Report TBazooee
        TBazooeeViewModel Vw_ReportTBazooeeViewModel(int TBazoeeID);
        /// <summary>
        /// The single-record report above takes TBazoeeID as an int, the same key type used by
        /// TBazooeeSend and TBazooeeStatus.
        /// </summary>
        List<TBazooeeViewModel> Vw_TBazooeeViewModel(string userid);

        //Report Kesht
        List<KeshtViewModel> Vw_KeshtViewModel(string userid);
        /// <summary>
        /// Single-record Kesht report by an int id; the list form above is per user.
        /// </summary>
        KeshtViewModel Vw_ReportKeshtViewModel(int keshtid);

        //Report Ghalameh
        List<TahieeGhalamehViewModel> Vw_TahieeGhalamehView(string userid);
        /// <summary>
        /// Single-record Ghalameh report by GalamehID, the same int id that ExitGalamehFromDraft
        /// takes.
        /// </summary>
        TahieeGhalamehViewModel Vw_ReportTahieeGhalamehView(int GalamehID);

        //Sodor Bakhshname
        //List for Table
        List<LetterListViewModel> LettersList(string userId);

        //Chart With User info
        List<JobsChartWithUserInfoViewModel> JobsChartWithUserInfo();

        // Exit Draft
        void ExitLetterFromDraft(int LetterID, string userid);

        // Get UserID From Job ID
        string GetuserIdFromJobID(int jobid);

        /// <summary>
        /// Takes and returns a string, unlike GetuserIdFromJobID, which takes an int job id.
        /// </summary>
        string GetuserId(string Getuserid);

        //My Letter
        List<MyLetterViewModel> MyLetter(string userId_Recive, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte replyradio = 2, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "");

        //Send To Letter
        List<SendLetterViewModel> SendLetter(string userId_Sender, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte replyradio = 2, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "");

        //Refered to Letter
        List<RecievedReferLetterViewModel> RecievedReferLetter(string userId, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "");

        //Number List Letter (Control)
        List<Vw_ControlProjehSabtAmaliyatViewModel> Vw_ControlProjehSabtAmaliyatView();

        //Register Rekabet ViewModel
        List<Vw_AbyariSabtViewModel> Vw_AbyariSabtView(string userid);

        //Read My Letter
        MyLetterViewModel ReadLetter(int LetterID);
        /// <summary>
        /// ReadLetter takes only a letter id; this returns a bool for a letter id and user id pair.
        /// </summary>
        bool IsLetterOfUser(int LetterID, string userId);

        //Get Job
        string GetUserJob(string UserID);

        //Get UserSignature
        string GetUserSignature(string UserID);

        //Letter Number (Report)
        string Vw_Tbl_Letter(string UserID);

        //TeeeedLetter-Update LetterList
        void UpdateLetterListStatus(int LetterID);


        //Load Abyari Kotajomli
        AbyariSabtViewModel ReadAbyari(int AbyariID);

        //Load Abyari
        AbyariSabtViewModel ReadAbyari1(int AbyariID);

        //Get User Info
        string GetuserIdInfo(string Getuserid);

        //Get User Info (Signature)
        string GetuserIdInfoSignatur(string Getuserid);

        //Exit To Draft From Job
        void ExitAbyarFromDraft(int AbyariID, string userid);

        //MyAbyari
        List<MyVw_AbyariSabtViewModel> MyAbyari(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //MyAbyari
        List<MyVw_AbyariSabtViewModel> MyAbyari1(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Update Record End by Sender
        void GetRecordWithUpdateEndDateAbyari(int GetIDAbyari);

        //Update Record Status
        void UpdateAbyariListStatus(int AbyariID);

        //Update Record Status Read For Recive (Menhol View)
        void UpdateAbyariListStatusReciveRead(int AbyariID);

        //ReferAll
        List<ReferallAbyariSabtViewModel> ReferallAbyari(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //ReceiveAll
        List<ReciveAbyariSabtViewModel> ReciveAbyari(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");

        //Get Job
        string GetJobID(int jobid);

        //ExitFromJob
        void ExitAbyariFromJob(int AbyariID, string userid);

        //ExitFromDraftStatus
        void ExitAbyariStatusFromDraft(int AbyariStatusID, string userid);

        //Report Everything
        AbyariSabtViewModel ReadAbyariReport(int AbyariID);

        //Refered Letter
        List<ReferLetterViewModel> ReferLetter(string userId, DateTime fromdate, DateTime todate, byte classificationradio = 0, byte attachmentradio = 2, byte readradio = 2, byte searchTypeselected = 0, byte immediatelytype = 0, string inputsearch = "");


        /// <summary>
        /// Per-user Abyari status list; Vw_AbyariStatusViewCheck returns the same view model with
        /// no parameters.
        /// </summary>
        List<AbyariStatusViewModel> Vw_AbyariStatusView(string userid);
        /// <summary>
        /// The term parameter has no default, unlike the inputsearch parameters elsewhere, so
        /// callers must always pass it.
        /// </summary>
        List<MarkazHazinehViewModel> GetForSerchMarkazHazinehViewModel(string term);
        //////////My_VwAbyariStatus

        //My
        List<My_VwAbyariStatusViewModel> MyAbyariStatus(string userId_Recive, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");


        //MyReceived
        List<My_VwAbyariStatusReciveViewModel> MyAbyariStatusRecive(string userId, DateTime fromdate, DateTime todate, byte searchTypeselected = 0, string inputsearch = "");
    }
}
