/*
 * Entity keyed by ReferralAfatID that links one AfatStatus row, through IDStatusAfat, to three
 * ApplicationUsers rows, with separate read markers for sender, signature and receiver.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AfatStatusReferall
    {
        /// <summary>
        /// The key is named ReferralAfatID like the key of AfatReferal, yet these rows refer to
        /// AfatStatus, so an id from one table does not identify a row in the other.
        /// </summary>
        [Key]
        public int ReferralAfatID { get; set; }
        public int IDStatusAfat { get; set; }
        public string mainUserID { get; set; }
        public string ReferUserID { get; set; }
        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }
        /// <summary>
        /// The read markers are bytes rather than bools, so each column can hold 0 to 255 instead
        /// of only two states.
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


        [ForeignKey("IDStatusAfat")]
        public virtual AfatStatus AfatStatus_fk { get; set; }
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }
        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }
        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }


    }
}
