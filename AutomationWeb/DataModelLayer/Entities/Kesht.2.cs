/*
 * Most measures come as pairs of columns whose names end in Emroz and TaEmroz, covering hand and
 * machine counts, hectares, trailers of two sizes and bundles. Further float columns each sit next
 * to an int NameVahed column. The row links to a MazareeBankDashtAndAyesh row, a JobsChart, an
 * Identity user and a Dastgah. KeshtSend, KeshtReferal and KeshtStatus rows point at it through
 * KeshtID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Kesht
    {
        [Key]
        public int KeshtID { set; get; }
        /// <summary>
        /// Each Emroz/TaEmroz pair is two independent columns; nothing in this class computes one
        /// from the other, so each is set separately by whatever writes the row.
        /// </summary>
        public int CountGhalamehDastiFaroEmroz { set; get; }
        public int CountGhalamehDastiFaroTaEmroz { set; get; }

        public int CountGhalamehMashiniFaroEmroz { set; get; }
        public int CountGhalamehMashiniFaroTaEmroz { set; get; }



        public float HektarKeshtShodehEmroz { set; get; }
        public float HektarKeshtShodehTaEmroz { set; get; }


        public int CountTreili10TonGhalameDasti_KestShodeEmroz { set; get; }
        public int CountTreili10TonGhalameDasti_KestShodeTaEmroz { set; get; }

        public int CountTreili5TonGhalameDasti_KestShodeEmroz { set; get; }
        public int CountTreili5TonGhalameDasti_KestShodeTaEmroz { set; get; }

        public int CountTreili10TonGhalameMashini_KestShodeEmroz { set; get; }
        public int CountTreili10TonGhalameMashini_KestShodeTaEmroz { set; get; }

        public int CountTreili5TonGhalameMashini_KestShodeEmroz { set; get; }
        public int CountTreili5TonGhalameMashini_KestShodeTaEmroz { set; get; }

        /// <summary>
        /// PeymankarIDKeshtDasti, OperitionID, MainLetterID and IDMonyGharadad have no navigation
        /// or ForeignKey attribute in this class, so the class itself declares no relationship for
        /// them.
        /// </summary>
        public int PeymankarIDKeshtDasti { set; get; }
        public int PeymankarNameTaheeGhalameh { set; get; }
        public int IDCodeDastgah { set; get; }
        public string Manth { set; get; }
        public string Year { set; get; }
        public string UserID { set; get; }
        /// <summary>
        /// DraftType, SendModiriyat and KeshtType below are byte codes.
        /// </summary>
        public byte DraftType { set; get; }
        /// <summary>
        /// SendSanadDate is a DateTime while CreateDate is a string, so the two cannot be compared
        /// without parsing.
        /// </summary>
        public DateTime SendSanadDate { set; get; }
        public string CreateDate { set; get; }
        public int OperitionID { set; get; }
        /// <summary>
        /// The ForeignKey attribute on MazareeBankDashtAndAyeshFK makes this hold that entity's key
        /// IDMazareeKshtShodeh, not its IDMazraee column.
        /// </summary>
        public int IDMazraee { get; set; }
        public int NumberMazraeeTaheeGhalameh { set; get; }
        public int JobID { get; set; }

        public byte SendModiriyat { get; set; }

        /*****InFaarmKeshBaTraktor*****************/
        public float HamlTreiliDaronMazraeeKeshtBatraktor { set; get; }
        /// <summary>
        /// Each NameVahed int is a separate column paired with the float just above it.
        /// </summary>
        public int NameVahedHamlTreiliDaronMazraeeKeshtBatraktor { set; get; }

        /*****InFaarmPaksazi*****************/
        public float PaksaziTreili { set; get; }
        public int NameVahedPaksaziTreili { set; get; }

        /*****MazraeeTaheeBeMazraeeKeshtBaTraktor*****************/
        public float HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { set; get; }
        public int NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { set; get; }
        public float EjareeBahaTraktor { set; get; }
        public int NameVahedEjareeBahaTraktor { set; get; }

        //{******InFaarmMashini**************
        public float Padash { set; get; }
        public float jarimeh { set; get; }
        public int IDMonyGharadad { set; get; }//oo IDPriceContract
        public float HektarKeshtShodehEmrozMashini { set; get; }
        public float HektarKeshtShodehTaEmrozMashini { set; get; }
        /// <summary>
        /// Stored, not computed here from HektarKeshtShodehEmroz and HektarKeshtShodehEmrozMashini;
        /// nothing in this class keeps it equal to their sum.
        /// </summary>
        public float SumHektarDastiMashiniEmroz { set; get; }
        public float SumHektarDastiMashiniiTaEmroz { set; get; }


        //}******Keshtbandel******************
        public int CountBandelKeshtShodeEmroz { set; get; }
        public int CountBandelKeshtShodeTaEmroz { set; get; }
        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue until a value is assigned.
        /// </summary>
        public DateTime DateSendModiriyat { set; get; }

        public byte KeshtType { set; get; }
        public int MainLetterID { set; get; }
        public string YearZeraee { set; get; }

        [ForeignKey("IDMazraee")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { set; get; }

        [ForeignKey("JobID")]
        public virtual JobsChart JobsChartFK { set; get; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { set; get; }

        [ForeignKey("IDCodeDastgah")]
        public virtual Dastgah Dastgah_FK { set; get; }
    }
}
