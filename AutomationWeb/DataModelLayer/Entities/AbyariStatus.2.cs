/*
 * Entity keyed by IDStatusAbyari that belongs to one Abyari row through AbyariID and to a user
 * through UserID. Its stage fields come in pairs of a byte flag and a string date: SendMoavenat
 * with DateSendMoavenat, SendModiriatStatus with DateSendModiratStatus, SendMoavenKeshsavarzi with
 * DateSendMoavenKeshavarzi, and SendMali with DateSendMaili.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariStatus
    {
        [Key]
        public int IDStatusAbyari { get; set; }
        public int IDPeymankar { get; set; }
        public string  NumberStatus { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// DateAz, DateTa and SendSanadDate are strings here, while Abyari keeps SendSanadDate as
        /// DateTime, so moving a value between them needs formatting or parsing.
        /// </summary>
        public string DateAz { get; set; }
        public string DateTa { get; set; }
        public int AbyariID { get; set; }
        public string UserID { get; set; }

        /// <summary>
        ///نوع پیش نویس یا قطعی بودن صورتجلسه
        /// </summary>
        public byte DraftType { get; set; }
        public string SendSanadDate { get; set; }
        /// <summary>
        /// AnjamShode, Jarimeh and TaeedShodeh are double while Abyari's measures are float, so
        /// assigning one of these to a float needs an explicit cast and keeps only about seven
        /// significant digits.
        /// </summary>
        public double AnjamShode { get; set; }
        public double Jarimeh { get; set; }
        public double TaeedShodeh { get; set; }
        public string Description { get; set; }
        public DateTime DateCreate { get; set; }
        public int JobID { get; set; }
        public int IDCodeHazine { get; set; }
        public string NumberDoc { get; set; }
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
        [ForeignKey("AbyariID")]
        public virtual Abyari AbyariFK { get; set; }

    }
}
