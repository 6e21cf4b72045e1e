/*
 * Maps a status record for a TBazooee record, tied to it through TBazoeeID and to a user through
 * UserID. Besides period fields, three double amounts and a description, it carries several byte
 * send flags, each paired with a string date, plus a draft flag and a main letter id.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class TBazooeeStatus
    {
        [Key]
        public int IDStatusTBazooee { get; set; }
        /// <summary>
        /// IDPeymankar, JobID, IDCodeHazine and MainLetterID are plain ints with no navigation
        /// here, so nothing in this class ties them to existing rows.
        /// </summary>
        public int IDPeymankar { get; set; }
        public string NumberStatus { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// Every date here except DateCreate is a string, so the model applies no date typing,
        /// parsing or validation to them.
        /// </summary>
        public string DateAz { get; set; }
        public string DateTa { get; set; }
        public int TBazoeeID { get; set; }
        public string UserID { get; set; }
        public byte DraftType { get; set; }
        public string SendSanadDate { get; set; }
        public double AnjamShode { get; set; }
        public double Jarimeh { get; set; }
        public double TaeedShodeh { get; set; }
        public string Description { get; set; }
        public DateTime DateCreate { get; set; }
        public int JobID { get; set; }
        public int IDCodeHazine { get; set; }
        public string NumberDoc { get; set; }
        /// <summary>
        /// Each Send byte has a matching Date string, but the names are not spelled alike
        /// (DateSendModiratStatus, DateSendMaili, DateSendMoavenKeshavarzi), so use them exactly as
        /// written.
        /// </summary>
        public byte SendMoavenat { get; set; }
        public string DateSendMoavenat { get; set; }
        public byte SendModiriatStatus { get; set; }
        public string DateSendModiratStatus { get; set; }
        public byte SendMoavenKeshsavarzi { get; set; }
        public string DateSendMoavenKeshavarzi { get; set; }
        public byte SendMali { get; set; }
        public string DateSendMaili { get; set; }
        public bool IsInDraft { get; set; }
        public int MainLetterID { get; set; }
        public string ConvertToHororf { get; set; }
        public string YearZeraee { get; set; }


        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { get; set; }
        [ForeignKey("TBazoeeID")]
        public virtual TBazooee TBazooeeFK { get; set; }
    }
}
