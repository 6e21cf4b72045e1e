/*
 * Records one referral step of a MenholDayView. The original, referring and receiving users are
 * kept as three separate links to ApplicationUsers, and because all three target the same type,
 * each navigation carries its own ForeignKey attribute to bind it to the right column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    #region menholDayView Referral

    public class MenholDayViewReferal
    {
        [Key]
        public int ReferralMenholDayViewID { get; set; }

        public int IDMenholDayView { get; set; }

        public string mainUserID { get; set; }

        public string ReferUserID { get; set; }

        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }

        public byte ReadTypeRecive { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The job and signature identifiers are strings with no navigation properties, so this
        /// mapping stores them as given and ties them to no other table.
        /// </summary>
        public string SenderJobID { get; set; }

        public string ReciveJobID { get; set; }

        public string UserSenderSignaturID { get; set; }

        public string UserReciveSignaturID { get; set; }

        /// <summary>
        /// Both flags read false on a row created without setting them.
        /// </summary>
        public bool statusTaeedRecive { get; set; }

        public bool statusErja { get; set; }

        #region Navigation Property

        [ForeignKey("IDMenholDayView")]
        public virtual MenholDayView MenholDayView_fk { get; set; }

        /// <summary>
        /// The attribute string must match the property name exactly, including its lower-case
        /// start.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }

        [ForeignKey("ReferUserID")] 
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }

        #endregion

    }

    #endregion
}
