/*
 * Entity keyed by SendStatusAfatID that ties an AfatStatus row to a sender and a receiver user id,
 * with read and status flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AfatStatusSend
    {
        [Key]
        public int SendStatusAfatID { get; set; }
        public int IDStatusAfat { get; set; }
        public DateTime SendAfatStatusDate { get; set; }
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// UserId is a third user column beside userId_sender and userId_reciver and has no foreign
        /// key attribute; only the receiver has a navigation property.
        /// </summary>
        public string UserId { get; set; }

        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("IDStatusAfat")]
        public virtual AfatStatus AfatStatus_FK { get; set; }
    }
}
