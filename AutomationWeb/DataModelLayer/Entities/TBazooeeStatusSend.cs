/*
 * Maps one delivery of a TBazooeeStatus record from a sender to a receiver. It has the same
 * columns as TBazooeeSend but is keyed to the status record through IDStatusTBazooee.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class TBazooeeStatusSend
    {
        [Key]
        public int SendTBazooeeStatusID { get; set; }
        public int IDStatusTBazooee { get; set; }
        public DateTime SendTBazooeeStatusDate { get; set; }
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public bool statusErsal { get; set; }
        public bool statusTaeed { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// As in TBazooeeSend, only the receiver gets a navigation; userId_sender stays a bare
        /// string.
        /// </summary>
        [ForeignKey("userId_reciver")]
        public virtual ApplicationUsers Users_Reciver { get; set; }
        [ForeignKey("IDStatusTBazooee")]
        public virtual TBazooeeStatus TBazooeeStatus_FK { get; set; }
    }
}
