/*
 * Maps one referral of a TBazooeeStatus record between users. The main, referring and receiving
 * users each link to ApplicationUsers, alongside read markers for sender, signature and receiver,
 * signature user ids, job ids and two status flags.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class TBazooeeStatusReferall
    {
        [Key]
        public int ReferralTBazooeeStatusID { get; set; }
        public int IDStatusTBazooee { get; set; }
        public string mainUserID { get; set; }
        public string ReferUserID { get; set; }
        public string RecieveReferUserID { get; set; }
        public DateTime ReferDate { get; set; }
        /// <summary>
        /// The read markers are bytes here, while both Send classes use a bool ReadType, so these
        /// columns can hold more than two values.
        /// </summary>
        public byte ReadTypeSender { get; set; }
        public byte ReadTypeSignature { get; set; }
        public string Description { get; set; }
        public byte ReadTypeRecive { get; set; }
        public string SenderJobID { get; set; }
        public string ReciveJobID { get; set; }
        public string UserSenderSignaturID { get; set; }
        public string UserReciveSignaturID { get; set; }
        public bool statusTaeedRecive { get; set; }
        public bool statusErja { get; set; }


        [ForeignKey("IDStatusTBazooee")]
        public virtual TBazooeeStatus TBazooeeStatus_fk { get; set; }
        /// <summary>
        /// Three navigations here target ApplicationUsers, so EF needs each ForeignKey attribute to
        /// pair a navigation with its own string column.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }
        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }
        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }
    }
}
