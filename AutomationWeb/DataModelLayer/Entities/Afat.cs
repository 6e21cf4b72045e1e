using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// Pest-control operation record for a farm. Each pesticide is a nullable ID, so a null means
    /// that pesticide was not used.
    /// </summary>
    public class Afat
    {
        [Key]
        public int AfatID { get; set; }
        public int IDMazraee { get; set; }
        /// <summary>
        ///عملیات جدید
        /// </summary>
        public int? OperitionID { get; set; }
        public string Month { get; set; }
        public string Year { get; set; }
        /// <summary>
        /// Kept as a string, unlike SendSanadDate, which is a DateTime.
        /// </summary>
        public string CreateDate { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        ///نوع پیش نویس یا قطعی بودن صورتجلسه
        /// </summary>
        public byte DraftType { get; set; }
        public DateTime SendSanadDate { get; set; }
        public string UserID { get; set; }
        public int JobID { get; set; }
        public byte SendModiriyat { get; set; }
        public DateTime DateSendModiriyat { get; set; }
        public int IDMonyGharadad { get; set; }
        /// <summary>
        /// One nullable column per pesticide. Adding a new pesticide therefore needs a new property
        /// and a migration, not just a new row.
        /// </summary>
        public int? IDSamTofordi { get; set; }
        public int? IDSamSankor { get; set; }
        public int? IDSamGezabox { get; set; }
        public int? IDSamRandap { get; set; }
        public int? IDSamGeramaxon { get; set; }
        public int? IDSamAtrazin { get; set; }
        public int? IDSamAradikan { get; set; }
        public int? IDSamTabosan { get; set; }
        public int? IDSamGiyahGit { get; set; }
        public int? IDSamGiyahVit { get; set; }
        public int? IDSamTerflan { get; set; }
        public int? IDSamNisron { get; set; }
        public int? IDSamBoroDifakom { get; set; }
        public int? IDSamDiyazanbon { get; set; }
        public int? IDSamGalantSuper { get; set; }
        public int? IDSamLontral { get; set; }
        public int? IDSamTilet { get; set; }
        public int? IDSamFolikor { get; set; }
        public int? IDSamDeltaMetrin { get; set; }
        public int? IDSamStokler { get; set; }
        public int? IDSamParakvit { get; set; }
        public int? IDSamAmatrin { get; set; }
        public int? IDSamSitovit { get; set; }
        public int? IDSamFreeGit { get; set; }
        public int? IDSamAbamektin { get; set; }
        /// <summary>
        /// These numbered slots come in groups of four, such as AlafHarz1 to AlafHarz4, so code
        /// that reads them has to handle all four consistently.
        /// </summary>
        public int? AlafHarz1 { get; set; }
        public int? Royeshi1 { get; set; }
        public int? AlafHarz2 { get; set; }
        public int? Royeshi2 { get; set; }
        public int? AlafHarz3 { get; set; }
        public int? Royeshi3 { get; set; }
        public int? AlafHarz4 { get; set; }
        public int? Royeshi4 { get; set; }
        public int? OprationName1 { get; set; }
        public int? OprationName2 { get; set; }
        public int? OprationName3 { get; set; }
        public int? OprationName4 { get; set; }
        //نوع کنترل : عملیات علیه لارو یا حشره بالغ می باشد . نوع افت : عنکبوت قرمز و یا بدون عنوان
        public string NoeeKontrol { get; set; }
        //نوع عملیات : هوایی یا زمینی بودن عملیات . در صورت بدون عنوان بودن نوع افت مانند قیچی یا تیغ زن و یا فیزیکی . و نوع کنترل : علف هرز
        public string NoeeAdavat { get; set; }
        public int TedadaKartZanbor { get; set; }
        //لوله زنبور سواره
        public int TedadaLolehZanbor { get; set; }
        /// <summary>
        /// The figure for the day and the running total are both stored, so the total must be kept
        /// in step when the day's value changes.
        /// </summary>
        public float HektarAnjamEmroz { get; set; }
        public float HektarAnjamTaEmroz { get; set; }
        public float jarimeh { get; set; }
        /// <summary>
        /// Required int foreign key, so every record must point at an existing Dastgah row.
        /// </summary>
        public int IDCodeDastgah { get; set; }
        public string SenJadid { get; set; }
        //توصیه شده توسط شرکت تولیدی پر کننده
        public string TolidMarbotFillZehkesh { get; set; }
        //توصیه شده توسط شرکت و اداره تحویل گیرنده پر کننده
        /// <summary>
        /// Ofice
        /// توصیه شده توسط شرکت و اداره تحویل گیرنده پر کننده
        /// </summary>
        public string OfficeMarbotFillZehkesh { get; set; }
        //زهکش
        public string Zekesh { get; set; }
        /// <summary>
        /// NameBlook
        /// </summary>
        public string NameBlookMarbotZehkesh { get; set; }
        /// <summary>
        /// AfatType: َآفت زمینی یا پرنده
        /// 0->Zaminie
        /// 1->parande
        /// </summary>
        public byte AfatType { get; set; }
        /// <summary>
        /// MainLetterID:
        /// شماره نامه ثبت شده برای کاربر
        /// </summary>
        public int MainLetterID { get; set; }
        public string YearZeraee { get; set; }



        [ForeignKey("IDMazraee")]
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { get; set; }

        [ForeignKey("JobID")]
        public virtual JobsChart JobsChartFK { get; set; }

        [ForeignKey("UserID")]
        public virtual ApplicationUsers UsersFK { get; set; }

        [ForeignKey("IDCodeDastgah")]
        public virtual Dastgah Dastgah_FK { get; set; }


    }
}
