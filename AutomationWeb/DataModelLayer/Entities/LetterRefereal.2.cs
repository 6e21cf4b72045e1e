/*
 * One referral step of a Letter between users: the main, referring and receiving user ids each
 * bind to ApplicationUsers, with a refer date, a byte read code and a description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class LetterRefereal
    {
        [Key]
        public int ReferralLetterID { set; get; }

        public int LetterID { set; get; }

        public string mainUserID { set; get; }

        //this is RefeUserID
        public string ReferUserID { set; get; }

        //this is ReciveUserId
        public string RecieveReferUserID { set; get; }

        public DateTime ReferDate { set; get; }

        public byte ReadType { set; get; }

        public string Description { set; get; }

        [ForeignKey("LetterID")]
        public virtual Letter Letter_fk { set; get; }

        /// <summary>
        /// The ForeignKey attributes pair each of the three ApplicationUsers navigations with its
        /// own string column, which the names would not give by convention.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { set; get; }

        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { set; get; }

        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { set; get; }
    }
}
