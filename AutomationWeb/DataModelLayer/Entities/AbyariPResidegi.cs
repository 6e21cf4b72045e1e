/*
 * Entity keyed by IDPResidegiAbyari and linked only to Tax through TaxID; IDStatusAbyari,
 * PeymankarID and JobID are plain ints with no navigation property here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AbyariPResidegi
    {
        [Key]
        public int IDPResidegiAbyari { get; set; }
        public int IDStatusAbyari { get; set; }
        public string NameTo { get; set; }
        public int TaxID { get; set; }
        public float MablaghGhabelPardakht { get; set; }
        public float MablaghPlasArzeshAfzodeh { get; set; }
        /// <summary>
        /// SumKolMablagh is stored, not computed, and this class does not derive it from
        /// MablaghGhabelPardakht and MablaghPlasArzeshAfzodeh, so whoever writes a row must set all
        /// three.
        /// </summary>
        public float SumKolMablagh { get; set; }
        public string UserID { get; set; }
        /// <summary>
        /// DateCreate is a string while SendSanadDate and DateSendMoavenat are DateTime, so
        /// comparing or sorting by creation date needs parsing first.
        /// </summary>
        public String DateCreate { get; set; }
        public byte DraftType { get; set; }
        public DateTime SendSanadDate { get; set; }
        public int JobID { get; set; }
        public int PeymankarID { get; set; }
        public float KarkardRiyaliNotTax { get; set; }
        //باقنیمانده حجم قرارداد
        public float BaghimandehHajmGharadad { get; set; }

        //عملیات انجام شده تاکنون
        public float AmaliyatAnjamShodehTaKonon { get; set; }

        public string LastStatus { get; set; }
        public float MeghdarKarkard { get; set; }

        /// <summary>
        /// تاییدی
        /// </summary>
        public float AmaliyatAnjamShodehTaFeli { get; set; }

        //باقنیمانده قرارداد
        public float BaghimandehGharadad { get; set; }

        public string NumberDocPResidegi { get; set; }
        public byte SendMoavenat { get; set; }
        public DateTime DateSendMoavenat { get; set; }
        public string YearZeraee { get; set; }

        [ForeignKey("TaxID")]
        public virtual Tax TaxFK { get; set; }


    }
}
