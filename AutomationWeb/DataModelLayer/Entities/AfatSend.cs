/*
 * Entity keyed by SendAfatID that ties an Afat row to a sender and a receiver user id, with read
 * and status flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AfatSend
    {
        [Key]
        public int SendAfatID { get; set; }
        public int AfatID { get; set; }
        public DateTime SentAfatDate { get; set; }
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Only the receiver has a navigation property; userId_sender is stored as a plain string
        /// with no foreign key here.
        /// </summary>
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("AfatID")]
        public virtual Afat AfatID_FK { get; set; }
    }
}
