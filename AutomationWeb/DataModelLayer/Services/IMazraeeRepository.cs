using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.Services
{
    /// <summary>
    /// Farm, map-position and assignment queries for fields, manholes, boxes and field agents.
    /// </summary>
    public interface IMazraeeRepository
    {
        /// <summary>
        /// The position lists take no filter and return every stored position.
        /// </summary>
        List<BoxPosition> BoxPostionList();
        List<MenholePosition> MenholePostionList();
        /// <summary>
        /// Agent reports are looked up by personnel code, not by user ID.
        /// </summary>
        List<AgentReport> AgentReport(string personnelCode);
        /// <summary>
        /// Positions are keyed by user ID, while AgentReport uses a personnel code.
        /// </summary>
        List<AgentPosition> AgentPositionList(string userId);
        /// <summary>
        /// Adds a position in raw latitude and longitude doubles; the time is passed as a string.
        /// </summary>
        void AgentPositionNew(string userId, string name, double lat, double lng, string time);

        //Gardeshgaran
        //Peidayeshe 1 (با بی)
        List<MazareeMokhtasat> MazareeMokhtasatInfo(string year);

        //Peidayeshe 2 (اتصال)
        //GridShow
        List<MenholManageEntesabViewModel> MenholManageEntesabInfo(string userid);

        //AutoLoad
        List<MenholManageEntesabViewModel> MenholManageEntesabInfoSearch(string inputsearch = "");

        //Peidayeshe 1 (اطلاعات پایه)
        List<AlafHarz> AlafHarzViewModelInfo(int levelID);

        //Peidayeshe 2 (اتصال)
        List<Vm_TblMazareeBankDashtAndAyeshViewModel> EntesabMazareeBankDashtAndAyeshInfo(string userid);

        //Panel Bank
        List<Vm_TblMazareeBankDashtAndAyeshViewModel> EntesabMazareeBankDashtInfo(string userid);

        //Peidayeshe 4 Anjam Keshavarzi
        //AutoLoad
        List<Vm_TblMazareeBankDashtAndAyeshViewModel> MazareeBankDashtAndAyeshInfo(string inputsearch = "");

        //GridShow
        List<Vm_TblMazareeBankDashtAndAyeshViewModel> MazareeBankDashtAndAyeshInfoBlook(string NameBlook);

        //Sabt Anjam Amaliat (لیست تعداد پروژه - پنل گزارش ها - (گزارش عمل کردن مراقن براساس پروژه
        List<Vw_ControlProjehSabtAmaliyatViewModel> ControlProjehSabtAmaliyatViewModelInfo();

        //Find Mazraee (پورتال عملکرد)
        List<Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel> MazareeBankDashtAndAyeshOnKeshtInfo();

        //Findmazraee onKesht Entesab
        List<Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel> EntesabMazareeBankDashtAndAyeshOnKeshtInfo(string userid);
    }
}
