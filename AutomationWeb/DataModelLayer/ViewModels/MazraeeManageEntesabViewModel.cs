/*
 * Flat holder linking a string UserID to an int IDMazareeKshtShodeh, with two DateTimes, a bool
 * flag and three strings.
 */
using System;
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class MazraeeManageEntesabViewModel
    {


        public int UserEntesabMazraeeID { get; set; }
        public string UserID { get; set; }
        public int IDMazareeKshtShodeh { get; set; }
        public DateTime StartEntesabMazareeManageDate { get; set; }
        /// <summary>
        /// Non-nullable: an unset end reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime EndEntesabMazareeManageDate { get; set; }
        public bool StstusEntesabMazareeManage { get; set; }
        public string YearZearee { get; set; }
        public string NumberMazraee { get; set; }
        public string systemKesht { get; set; }


    }
}
