/*
 * One referral step of a Kesht row: the main, referring and receiving users each link to
 * ApplicationUsers, with a refer date, a byte read code, confirmation and referral flags, a
 * description, and job and signature ids kept as strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class KeshtReferal
    {
        [Key]
        public int ReferralKeshtID { set; get; }

        public int KeshtID { set; get; }

        public string mainUserID { set; get; }

        //this is RefeUserID
        public string ReferUserID { set; get; }

        //this is ReciveUserId
        public string RecieveReferUserID { set; get; }

        public DateTime ReferDate { set; get; }

        public byte ReadTypeRecive { set; get; }

        public string Description { set; get; }
        /// <summary>
        /// These job and signature ids are plain strings with no relationship declared here.
        /// </summary>
        public string SenderJobID { set; get; }
        public string ReciveJobID { set; get; }
        public string UserSenderSignaturID { set; get; }
        public string UserReciveSignaturID { set; get; }
        public bool statusTaeedRecive { set; get; }
        public bool statusErja { set; get; }


        [ForeignKey("KeshtID")]
        public virtual Kesht Kesht_fk { set; get; }

        /// <summary>
        /// Three navigations point at ApplicationUsers, so each ForeignKey attribute is what pairs
        /// a navigation with its own string column; the property names alone would not match them
        /// by convention.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { set; get; }

        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { set; get; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { set; get; }
    }
}
