/*
 * Entity class mapped through data annotations, with AbyariID as primary key and UserID, IDMazraee
 * and JobID tied to ApplicationUsers, MazareeBankDashtAndAyesh and JobsChart by [ForeignKey] on
 * virtual navigation properties. Other id fields such as IDOpration, IDPeymankar, IDMonyGharadad
 * and MainLetterID are plain ints with no navigation here. AbyariReferal, AbyariSend and
 * AbyariStatus point back to a row of this class through their AbyariID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Abyari
    {
        [Key]
        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// The measures are float, which is single precision with about seven significant digits,
        /// so a value such as 1234567.89 is kept as 1234568 and sums over many rows can drift.
        /// </summary>
        public float JarimehAbyari { get; set; }
        public float EmrozAbyari { get; set; }
        public float TaEmrozAbyari { get; set; }
        public float EmrozCod { get; set; }
        public float TaEmrozCodDahi { get; set; }
        public DateTime CreateDateAmaliyat { get; set; }
        public DateTime StartDateAmaliyat { get; set; }
        /// <summary>
        /// Only EndDateAmaliyat is nullable; the other DateTime fields are non-nullable and hold
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime? EndDateAmaliyat { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        /// <summary>
        ///نوع پیش نویس یا قطعی بودن صورتجلسه
        /// </summary>
        public byte DraftType { get; set; }
        public DateTime SendSanadDate { get; set; }
        public DateTime DateSendModiriyat { get; set; }
        public int JobID { get; set; }
        public byte SendModiriyat { get; set; }
        public float JarimehCood { get; set; }
        public int IDMonyGharadad { get; set; }
        public float Abyaritakmily { get; set; }
        public float RandAbyari { get; set; }
        public string YearZeraee { get; set; }
        public float RandTakmilyAbyari { get; set; }
        public int MizanKoddahi { get; set; }
        public string NobatKodDahi { get; set; }
        public float BaghiMandehAbyari { get; set; }
        public float BaghiMandehKodDahi { get; set; }
        public float RandkodDahi { get; set; }
        public float RandTakmilyKodDahi { get; set; }
        public float KodTakmili { get; set; }
        public float TarmimSarfaroo { get; set; }
        public float VajinAlafHarz { get; set; }
        public string OfficeName { get; set; }
        /// <summary>
        /// IsInDraft is stored beside DraftType, and nothing in this class keeps the two in step.
        /// </summary>
        public bool IsInDraft { get; set; }
        public string AbyariNumber { get; set; }
        public byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        public float RandTaEmrozAbyari { get; set; }
        public float RandTaEmrozkodDahi { get; set; }


        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { get; set; }
        [ForeignKey("IDMazraee")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { get; set; }

      
        /// <summary>
        /// JobID and IDMazraee are non-nullable ints, so EF Core treats these links as required,
        /// while the string UserID makes the user link optional.
        /// </summary>
        [ForeignKey("JobID")]
        public virtual JobsChart JobsChartFK { get; set; }
        





    }
}
