/*
 * Maps one delivery of a TBazooee record from a sender user to a receiver user. It holds the send
 * time, a read flag, two status flags and a description, and links to the record through
 * TBazoeeID.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class TBazooeeSend
    {
        [Key]
        public int SendTBazoeeID { get; set; }
        public int TBazoeeID { get; set; }
        public DateTime SentTBazoeeDate { get; set; }
        /// <summary>
        /// userId_sender has no navigation property or ForeignKey attribute in this class, unlike
        /// userId_reciver, so the model links it to no user row.
        /// </summary>
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("TBazoeeID")]
        public virtual TBazooee TBazooee_FK { get; set; }
    }
}
