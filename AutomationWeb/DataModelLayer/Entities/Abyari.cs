using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول اطلاعات مربوط به آبیاری
    /// </summary>
    public class Abyari
    {
        #region Properties

        /// <summary>
        /// کد آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int AbyariID { get; set; }

        /// <summary>
        /// آیدی مزرعه
        /// کلید خارجی از جدول مزارع
        /// </summary>
        [ForeignKey("MazareeBankDashtAndAyeshFK")]
        public int IDMazraee { get; set; }

        /// <summary>
        /// آیدی شغلی کاربر (یوزر)
        /// کلید خارجی از جدول نقشه شغلی
        /// </summary>
        [ForeignKey("JobsChartFK")]
        public int JobID { get; set; }

        /// <summary>
        /// عملیات آبیاری
        /// گروه هدف اجرایی
        /// </summary>
        public int IDOpration { get; set; }
        /// <summary>
        /// پیمانکار آبیاری
        /// اگر آبیاری توسط پیمانکار صورت گرفت
        /// </summary>
        public int IDPeymankar { get; set; }
        /// <summary>
        /// تاریخ شروع آبیاری
        /// </summary>
        public DateTime StartDateAmaliyat { get; set; }
        /// <summary>
        /// تاریخ پایان آبیاری
        /// </summary>
        public DateTime EndDateAmaliyat { get; set; }
        /// <summary>
        /// تاریخ ایجاد آبیاری
        /// </summary>
        public DateTime CreateDateAmaliyat { get; set; }
        /// <summary>
        /// نوبت کد دهی
        /// </summary>
        public string NobatKodDahi { get; set; }
        /// <summary>
        /// مقدار آبیاری
        /// </summary>
        public float RandAbyari { get; set; }
        /// <summary>
        /// مقدار آببیاری کمکی
        /// در مواقعی که نوبت آبیاری به اتمام رسیده
        /// </summary>
        public float RandkodDahi { get; set; }

        /// <summary>
        /// مقدار آببیاری کمکی میزکشت
        /// در مواقعی که نوبت آبیاری به اتمام رسیده
        /// </summary>
        public int MizanKoddahi { get; set; }
        /// <summary>
        /// مقدار آببیاری تکمیلی
        /// </summary>
        public float RandTakmilyAbyari { get; set; }
        /// <summary>
        /// مقدار آببیاری تکمیلی کمکی
        /// </summary>
        public float RandTakmilyKodDahi { get; set; }
        /// <summary>
        /// آبیاری تکمیلی
        /// </summary>
        public float Abyaritakmily { get; set; }
        /// <summary>
        /// تاریخ ارسال سند
        /// </summary>
        public string SendSanadDate { get; set; }
        /// <summary>
        /// میزان جریمه آببیاری
        /// </summary>
        public float JarimehAbyari { get; set; }    
        /// <summary>
        /// میزان جریمه کد
        /// </summary>
        public float JarimehCood { get; set; }
        /// <summary>
        /// وضعیت جدول موقت
        /// </summary>
        public bool IsInDraft { get; set; }

        /// <summary>
        /// نوع جدول موقت
        /// </summary>
        public byte DraftType { get; set; }

        /// <summary>
        /// وضعیت جدول ارسالی به مدیریت
        /// </summary>
        public byte SendModiriyat { get; set; }

        
        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>
        [ForeignKey("UsersFK")]
        public string? UserID { get; set; }




        /// <summary>
        /// مساحت آبیاری شده
        /// محاسبه شده توسط سیستم
        /// </summary>
        public float VajinAlafHarz { get; set; }
        /// <summary>
        /// مساحت آببیاری شده
        /// اجرا شده توسط گروه هدف اجرایی
        /// </summary>
        public float EmrozAbyari { get; set; }
        /// <summary>
        /// کد دهی امروز
        /// </summary>
        public float EmrozCod { get; set; }
        /// <summary>
        /// مساحت آببیاری تکمیلی
        /// محاسبه شده توسط سیستم
        /// </summary>
        public float TarmimSarfaroo { get; set; }

        /// <summary>
        /// مساحت تقاضای آببیاری کل شده
        /// اجرا شده توسط گروه هدف اجرایی
        /// </summary>
        public float TaEmrozAbyari { get; set; }
        /// <summary>
        /// مساحت تقاضای آببیاری کمکی شده
        /// اجرا شده توسط گروه هدف اجرایی
        /// </summary>
        public float TaEmrozCodDahi { get; set; }

        /// <summary>
        /// باقی مانده آببیاری
        /// محاسبه شده توسط سیستم
        /// </summary>
        public float BaghiMandehAbyari { get; set; }

        /// <summary>
        /// باقی مانده آببیاری کمکی
        /// محاسبه شده توسط سیستم
        /// </summary>
        public float BaghiMandehKodDahi { get; set; }
        /// <summary>
        /// آیدی مبلغ قرارداد آببیاری
        /// </summary>
        public int IDMonyGharadad { get; set; }
        /// <summary>
        /// اختلاف مساحتی هکتار کاشت از کد
        /// </summary>
        public float KodTakmili { get; set; }
        /// <summary>
        /// شماره نامه اصلی
        /// </summary>
        public int MainLetterID { get; set; }
        /// <summary>
        /// ماه شروع آبیاری
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// سال شروع آبیاری
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// اسم شرکت
        /// </summary>
        public string OfficeName { get; set; }

        /// <summary>
        /// شماره آبیاری
        /// </summary>
        public string AbyariNumber { get; set; }

        /// <summary>
        /// نوع آبیاری
        /// </summary>
        public byte AbyariType { get; set; }

        #endregion

        /// <summary>
        /// مسئول
        /// یوزر فک
        /// </summary>
        public virtual ApplicationUsers? UsersFK { get; set; }


        /// <summary>
        /// مزارع فک
        /// </summary>
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyeshFK { get; set; }

        /// <summary>
        /// Navigation for JobID. JobID is a non-nullable int, so the relationship is required and
        /// every row must name an existing Tbl_Jobs row. Left at its default 0, JobID matches no
        /// row because identity keys start at 1, and the insert fails on the FK. The FK cascades:
        /// deleting the job row deletes this row, its AbyariReferal and AbyariSend rows, its
        /// AbyariStatus rows, and their referrals and sends. MazareeBankDashtAndAyeshFK above works
        /// the same way for IDMazraee, which takes an IDMazareeKshtShodeh value, not a MazraeeAsli
        /// key. The navigation is virtual so lazy-loading proxies can override it when they are
        /// enabled. Without proxies it stays null until it is loaded with Include or attached, and
        /// it being null says nothing about whether JobID is set.
        /// </summary>
        public virtual JobsChart JobsChartFK { get; set; }


        


    }
}
