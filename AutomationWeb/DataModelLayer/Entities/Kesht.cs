using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول کشت
    /// </summary>
    public class Kesht
    {
        #region Properties

        /// <summary>
        /// آیدی کشت
        /// کلید اصلی
        /// </summary>
        [Key]
        public int KeshtID { get; set; }

        /// <summary>
        /// پیمانکار
        /// </summary>
        public int PeymankarIDKeshtDasti { get; set; }

        /// <summary>
        /// کد دستگاه
        /// </summary>
        [ForeignKey("Dastgah_FK")]
        public int IDCodeDastgah { get; set; }
        /// <summary>
        /// مساحت کشت شده
        /// </summary>
        public float HektarKeshtShodehEmroz { get; set; }
        /// <summary>
        /// مساحت کشت شده تا امروز
        /// </summary>
        public float HektarKeshtShodehTaEmroz { get; set; }
        /// <summary>
        /// مساحت کشت شده ماشینی
        /// </summary>
        public float HektarKeshtShodehEmrozMashini { get; set; }
        /// <summary>
        /// مبلغ پاداش
        /// </summary>
        public float Padash { get; set; }
        /// <summary>
        /// مبلغ پاک سازی تریلی
        /// </summary>
        public float PaksaziTreili { get; set; }
        /// <summary>
        /// مساحت کشت شده دستی و ماشینی
        /// </summary>
        public float SumHektarDastiMashiniEmroz { get; set; }
        /// <summary>
        /// مساحت کل کشت شده دستی و ماشینی
        /// </summary>
        public float SumHektarDastiMashiniiTaEmroz { get; set; }
        /// <summary>
        /// جریمه
        /// </summary>
        public float jarimeh { get; set; }

        /// <summary>
        /// مساحت کشت شده ماشینی تا امروز
        /// </summary>
        public float HektarKeshtShodehTaEmrozMashini { get; set; }

        #region مبالغ فراوردهای زراعی
        // کشت دستی تریلی 5 تن کشت شده امروز
        /// <summary>
        /// تعداد تریلی
        /// </summary>
        public int CountTreili5TonGhalameDasti_KestShodeEmroz { get; set; }

        /// <summary>
        /// تریلی 5 تن کشت شده ماشینی امروز
        /// </summary>
        public int CountTreili5TonGhalameMashini_KestShodeEmroz { get; set; }

        // کشت
        /// <summary>
        /// تعداد تریلی
        /// </summary>
        public int CountTreili10TonGhalameDasti_KestShodeEmroz { get; set; }

        /// <summary>
        /// تریلی 10 تن کشت شده ماشینی امروز
        /// </summary>
        public int CountTreili10TonGhalameMashini_KestShodeEmroz { get; set; }

        //کشت
        /// <summary>
        /// تعداد تریلی
        /// </summary>
        public int CountTreili5TonGhalameDasti_KestShodeTaEmroz { get; set; }

        /// <summary>
        /// تریلی 5 تن کشت دستی ماشینی
        /// </summary>
        public int CountTreili5TonGhalameMashini_KestShodeTaEmroz { get; set; }

        // کشت دستی تریلی 10 تن کشت شده تا امروز
        /// <summary>
        /// تعداد تریلی دستی
        /// </summary>
        public int CountTreili10TonGhalameDasti_KestShodeTaEmroz { get; set; }

        /// <summary>
        /// کشت دستی تریلی 10 تن ماشینی
        /// </summary>
        public int CountTreili10TonGhalameMashini_KestShodeTaEmroz { get; set; }

        // کشت
        /// <summary>
        /// تعداد قلمه ماشینی
        /// </summary>
        public int CountGhalamehMashiniFaroEmroz { get; set; }
        /// <summary>
        /// کشت ماشینی فرو
        /// </summary>
        public int CountGhalamehMashiniFaroTaEmroz { get; set; }

        //کشت
        /// <summary>
        /// تعداد قلمه دستی
        /// </summary>
        public int CountGhalamehDastiFaroEmroz { get; set; }
        /// <summary>
        /// کشت دستی فرو
        /// </summary>
        public int CountGhalamehDastiFaroTaEmroz { get; set; }

        /// <summary>
        /// تعداد بندل
        /// </summary>
        public int CountBandelKeshtShodeEmroz { get; set; }

        /// <summary>
        /// تعداد بندل تا امروز
        /// </summary>
        public int CountBandelKeshtShodeTaEmroz { get; set; }

        #endregion
        /// <summary>
        /// کیلومتر
        /// </summary>
        public float EjareeBahaTraktor { get; set; }
        /// <summary>
        /// هکتار
        /// </summary>
        public float HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { get; set; }
        /// <summary>
        /// هکتار
        /// </summary>
        public float HamlTreiliDaronMazraeeKeshtBatraktor { get; set; }

        /// <summary>
        /// نام پیمانکار تهیه غلاقه
        /// </summary>
        public int PeymankarNameTaheeGhalameh { get; set; }

        /// <summary>
        /// شماره مزرعه تهیه غلاقه
        /// </summary>
        public int NumberMazraeeTaheeGhalameh { get; set; }

        /// <summary>
        /// نام واحد هزینه پاک سازی تریلی
        /// </summary>
        public string? NameVahedPaksaziTreili { get; set; }
        /// <summary>
        /// واحد هزینه حمل تریلی از مزرعه تهیه غلاقه به مزرعه کشت با تراکتور
        /// </summary>
        public string? NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { get; set; }
        /// <summary>
        /// واحد هزینه حمل تریلی داخل مزرعه کشت با تراکتور
        /// </summary>
        public string? NameVahedHamlTreiliDaronMazraeeKeshtBatraktor { get; set; }
        /// <summary>
        /// واحد هزینه اجاره بهای تراکتور
        /// </summary>
        public string? NameVahedEjareeBahaTraktor { get; set; }


        /// <summary>
        /// آیدی کاربر
        /// </summary>
        [ForeignKey("UsersFK")]
        public string? UserID { get; set; }

        /// <summary>
        /// آیدی مزرعه
        /// کلید خارجی از جدول مزارع
        /// </summary>
        [ForeignKey("MazareeBankDashtAndAyeshFK")]
        public int IDMazraee { get; set; }

        /// <summary>
        /// آیدی شغلی کاربر
        /// کلید خارجی از جدول نقشه شغلی
        /// </summary>
        [ForeignKey("JobsChartFK")]
        public int JobID { get; set; }
        /// <summary>
        /// عملیات کشت
        /// گروه هدف اجرایی
        /// </summary>
        public int OperitionID { get; set; }
        /// <summary>
        /// مبلغ قرارداد کشت
        /// </summary>
        public int IDMonyGharadad { get; set; }

        /// <summary>
        /// ارسال مدیریت
        /// </summary>
        public byte SendModiriyat { get; set; }

        /// <summary>
        /// تاریخ ارسال
        /// </summary>
        public DateTime SendSanadDate { get; set; }
        /// <summary>
        /// پیش نویس جدول
        /// </summary>
        public byte DraftType { get; set; }

        /// <summary>
        /// سال کشت
        /// </summary>
        public string? Year { get; set; }
        /// <summary>
        /// ماه کشت
        /// </summary>
        public string? Manth { get; set; }

        /// <summary>
        /// تاریخ ایجاد جدول
        /// </summary>
        public string? CreateDate { get; set; }
        #endregion

        #region FK
        /// <summary>
        /// مسئول
        /// </summary>
        public virtual ApplicationUsers UsersFK { get; set; }


        /// <summary>
        /// مزارع
        /// </summary>
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { get; set; }
        /// <summary>
        /// نمایش مشخصات دستگاه
        /// </summary>
        public virtual Dastgah Dastgah_FK { get; set; }
        /// <summary>
        /// نمایش نقشه شغلی
        /// </summary>
        public virtual JobsChart JobsChartFK { get; set; }

        #endregion
    }

}
