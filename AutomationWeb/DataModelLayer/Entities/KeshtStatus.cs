/*
 * Status record for a Kesht row, carrying three double amounts, a description, document and
 * IDCodeHazine values, and a chain of byte send flags each paired with a date string. It links to
 * the creating Identity user and the Kesht row; KeshtStatusSend and KeshtStatusReferall rows refer
 * back through IDStatusKesht.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class KeshtStatus
    {
        [Key]
        public int IDStatusKesht { set; get; }
        public int IDPeymankar { set; get; }
        public string NumberStatus { set; get; }
        public string Month { set; get; }
        public string Year { set; get; }
        public string DateAz { set; get; }
        public string DateTa { set; get; }

        public int KeshtID { set; get; }
        public string UserID { set; get; }
        public byte DraftType { set; get; }
        public string SendSanadDate { set; get; }
        /// <summary>
        /// Three independent double columns; nothing in this class ties TaeedShodeh to AnjamShode
        /// or Jarimeh.
        /// </summary>
        public double AnjamShode { set; get; }
        public double Jarimeh { set; get; }
        public double TaeedShodeh { set; get; }
        public string Description { set; get; }
        public DateTime DateCreate { set; get; }
        public int JobID { get; set; }
        /// <summary>
        /// Shares its name with HazineFarayand's key but has no navigation or ForeignKey attribute
        /// here.
        /// </summary>
        public int IDCodeHazine { set; get; }
        public string NumberDoc { set; get; }

        /// <summary>
        /// Each Send byte is paired with a string date column rather than a DateTime, so ordering
        /// by these dates depends on the string format.
        /// </summary>
        public byte SendMoavenat { get; set; }
        public string DateSendMoavenat { get; set; }

        public byte SendModiriatStatus { get; set; }
        public string DateSendModiratStatus { get; set; }

        public byte SendMoavenKeshsavarzi { get; set; }
        public string DateSendMoavenKeshavarzi { get; set; }

        public byte SendMali { get; set; }
        public string DateSendMaili { get; set; }
        /// <summary>
        /// A separate bool alongside the DraftType byte; nothing here keeps the two consistent.
        /// </summary>
        public bool IsInDraft { get; set; }
        public int MainLetterID { set; get; }
        public string ConvertToHororf { set; get; }
        public string YearZeraee { set; get; }
       
        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { set; get; }

        [ForeignKey("KeshtID")]
        public virtual Kesht KeshtFK { set; get; }
    }
}
