/*
 * Record of a KeshtStatus row sent between users, with a send date, read, send and confirmation
 * flags, and a description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class KeshtStatusSend
    {
        [Key]
        public int SendStatusKeshtID { set; get; }

        public int IDStatusKesht { set; get; }

        public DateTime SendKeshtStatusDate { set; get; }

        public string userId_sender { set; get; }

        public string userId_reciver { set; get; }

        public bool ReadType { set; get; }

        public bool statusErsal { set; get; }
        public bool statusTaeed { set; get; }
        public string Description { set; get; }
        /// <summary>
        /// UserId is a further string alongside userId_sender and userId_reciver, with no
        /// relationship declared for it.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// Only the receiver id has a navigation property.
        /// </summary>
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { set; get; }

        [ForeignKey("IDStatusKesht")]
        public virtual KeshtStatus KeshtStatus_FK { set; get; }
    }
}
