/*
 * Record of a Kesht row sent from one user to another, with a send date, read, send and
 * confirmation flags, and a description.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class KeshtSend
    {
        [Key]
        public int SendKeshtID { set; get; }

        public int KeshtID { set; get; }

        public DateTime SentKeshtDate { set; get; }

        /// <summary>
        /// Only the receiver id has a navigation property; the sender id is a plain string column.
        /// </summary>
        public string userId_sender { set; get; }

        public string userId_reciver { set; get; }

        public bool ReadType { set; get; }

        public bool statusErsal { set; get; }
        public bool statusTaeed { set; get; }
        public string Description { set; get; }

        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { set; get; }

        [ForeignKey("KeshtID")]
        public virtual Kesht Kesht_FK { set; get; }
    }
}
