/*
 * Entity keyed by SentStatusAbyariID that ties an AbyariStatus row to a sender and a receiver user
 * id, with read and status flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariStatusSend
    {
        [Key]
        public int SentStatusAbyariID { get; set; }
        public int AbyariStatusID { get; set; }
        public DateTime SentAbyariDate { get; set; }
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// UserId is a third user column beside userId_sender and userId_reciver and has no foreign
        /// key attribute; only userId_reciver gets a navigation property.
        /// </summary>
        public string UserId { get; set; }

        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("AbyariStatusID")]
        public virtual AbyariStatus AbyariStatus_FK { get; set; }

    }
}
