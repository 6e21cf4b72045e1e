/*
 * Entity keyed by ReferralAbyariID that links one Abyari row, through AbyariID, to three
 * ApplicationUsers rows along with read and status fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariReferal
    {
        [Key]
        public int ReferralAbyariID { get; set; }
        public int AbyariID { get; set; }
        public string mainUserID { get; set; }
        public string ReferUserID { get; set; }
        public string RecieveReferUserID { get; set; }

        public DateTime ReferDate { get; set; }
        public byte ReadTypeRecive { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// SenderJobID and ReciveJobID are strings, unlike the int JobID on Abyari, so joining them
        /// to job rows needs a conversion.
        /// </summary>
        public string SenderJobID { get; set; }
        public string ReciveJobID { get; set; }
        public string UserSenderSignaturID { get; set; }
        public string UserReciveSignaturID { get; set; }

        public bool statusTaeedRecive { get; set; }
        public bool statusErja { get; set; }


        [ForeignKey("AbyariID")]
        public virtual Abyari Abyari_fk { get; set; }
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
