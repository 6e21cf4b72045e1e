/*
 * Entity keyed by ReferralAfatID that links one Afat row, through AfatID, to three
 * ApplicationUsers rows along with read and status fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AfatReferal
    {
        [Key]
        public int ReferralAfatID { get; set; }
        public int AfatID { get; set; }
        public string mainUserID { get; set; }
        public string ReferUserID { get; set; }
        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }
        public byte ReadTypeRecive { get; set; }
        public string Description { get; set; }
        public string SenderJobID { get; set; }
        public string ReciveJobID { get; set; }
        public string UserSenderSignaturID { get; set; }
        public string UserReciveSignaturID { get; set; }

        /// <summary>
        /// statusTaeedRecive and statusErja are bools and are false on a new object until set.
        /// </summary>
        public bool statusTaeedRecive { get; set; }
        public bool statusErja { get; set; }


        [ForeignKey("AfatID")]
        public virtual Afat Afat_fk { get; set; }
        /// <summary>
        /// Each [ForeignKey] names its own string column, so the three ApplicationUsers links map
        /// onto mainUserID, ReferUserID and RecieveReferUserID rather than onto shadow keys EF Core
        /// would otherwise add.
        /// </summary>
        [ForeignKey("mainUserID")]
        public virtual ApplicationUsers users_main_fk { get; set; }
        [ForeignKey("ReferUserID")]
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }
        [ForeignKey("RecieveReferUserID")]
        public virtual ApplicationUsers users_ReciveUserId_fk { get; set; }


    }
}
