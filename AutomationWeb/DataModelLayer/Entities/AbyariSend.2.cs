/*
 * Entity keyed by SentAbyariID that ties an Abyari row to a sender and a receiver user id, with
 * read and status flags.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariSend
    {
        [Key]
        public int SentAbyariID { get; set; }
        public int AbyariID { get; set; }
        public DateTime SentAbyariDate { get; set; }
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Only userId_reciver has a navigation property; userId_sender is a plain string column
        /// with no foreign key here.
        /// </summary>
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("AbyariID")]
        public virtual Abyari Abyari_FK { get; set; }


    }
}
