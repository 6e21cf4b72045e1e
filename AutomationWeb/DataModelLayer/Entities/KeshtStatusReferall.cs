/*
 * One referral step of a KeshtStatus row, linking the main, referring and receiving users to
 * ApplicationUsers, with three byte read codes, confirmation and referral flags, a description,
 * and string job and signature ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class KeshtStatusReferall
    {
        [Key]
        public int ReferralKeshtStatusID { set; get; }

        public int IDStatusKesht { set; get; }

        public string mainUserID { set; get; }

        //this is RefeUserID
        public string ReferUserID { set; get; }

        //this is ReciveUserId
        public string RecieveReferUserID { set; get; }

        public DateTime ReferDate { set; get; }

        /// <summary>
        /// ReadTypeSender, ReadTypeSignature and ReadTypeRecive are bytes, not bools, so they can
        /// hold more than two states.
        /// </summary>
        public byte ReadTypeSender { set; get; }

        public byte ReadTypeSignature { set; get; }

        public string Description { set; get; }

        public byte ReadTypeRecive { set; get; }
        public string SenderJobID { set; get; }
        public string ReciveJobID { set; get; }
        public string UserSenderSignaturID { set; get; }
        public string UserReciveSignaturID { set; get; }
        public bool statusTaeedRecive { set; get; }
        public bool statusErja { set; get; }



        [ForeignKey("IDStatusKesht")]
        public virtual KeshtStatus KeshtStatus_fk { set; get; }

        /// <summary>
        /// The three ForeignKey attributes pair each ApplicationUsers navigation with its own
        /// string column, which the property names alone would not give by convention.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { set; get; }

        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { set; get; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { set; get; }
    }
}
