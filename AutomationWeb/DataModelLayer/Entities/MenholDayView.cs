/*
 * Holds one dated reading entry for a MenholManage row made by a user. Year, Month and YearZeraee
 * are kept as strings beside the DateTime CreateDate, and the referral and send entities point
 * back here through IDMenholDayView.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region Menhol Day view

    public class MenholDayView
    {
        [Key]
        public int IDMenholDayView { get; set; }

        public int IDMenholManage { get; set; }

        public string UserID { get; set; }

        public int GheraatManholDay { get; set; }

        public int Ab_Manhol { get; set; }

        public int Omgh_Ab { get; set; }

        public int Latral { get; set; }

        public DateTime CreateDate { get; set; }

        public string Year { get; set; }

        public string Month { get; set; }

        /// <summary>
        /// DraftType and SendModiriat are byte codes from 0 to 255 rather than flags, and the
        /// entity does not restrict which codes are stored.
        /// </summary>
        public byte DraftType { get; set; }

        /// <summary>
        /// JobID is a plain int with no navigation property, so no relationship is mapped for it.
        /// </summary>
        public int JobID { get; set; }

        public byte SendModiriat { get; set; }

        /// <summary>
        /// Both send dates are non-nullable, so a row that has not been sent still stores
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DateSendModiriat { get; set; }

        public DateTime SendSanadDate { get; set; }

        public string YearZeraee { get; set; }

        #region Navigation Property

        [ForeignKey("IDMenholManage")]
        public virtual MenholManage MenholManage_FK { get; set; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers Users { get; set; }
        #endregion
    }

    #endregion
}
