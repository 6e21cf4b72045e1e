/*
 * Ties one Office and one Operation to an Identity user, with a start and end date, a day count, a
 * float HajmAmaliyat and year strings; ControlProjehSabtAmaliyat rows point back at it through
 * IDProjeh.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class ControlProjeh
    {
        [Key]
        public int IDProjeh { set; get; }
        public int OfficeChartID { set; get; }
        public int OpertionChartID { set; get; }
        public DateTime StartDateProjeh { set; get; }
        public DateTime EndDateProjeh { set; get; }
        /// <summary>
        /// Stored on its own; nothing in this class derives it from the start and end dates.
        /// </summary>
        public int CountDayProjeh { set; get; }
        public float HajmAmaliyat { set; get; }
        public string YearCreate { set; get; }
        public string UserID { set; get; }
        public string YearZeraee { set; get; }

       /// <summary>
       /// Each ForeignKey attribute names its scalar property as a string, so renaming that
       /// property without updating the string breaks the mapping.
       /// </summary>
       [ForeignKey("UserID")]
        public virtual ApplicationUsers ApplicationUsers_Fk { set; get; }
       [ForeignKey("OfficeChartID")]
        public virtual Office Offices { set; get; }
       [ForeignKey("OpertionChartID")]
        public virtual Operation Operations { set; get; }
    }
}
