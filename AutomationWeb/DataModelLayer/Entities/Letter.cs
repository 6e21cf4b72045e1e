using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// اطلاعات مربوط به جدول نامه هایی که وارد نرم افزار میشوند
    /// و نیاز هست تکمیل شوند
    /// تنها نامه هایی که در نرم افزار ثبت و ایجاد میشود در این دسترسی قرار دارد
    /// نامه های ایجاد و ارجاع ونامه های پاسخ داده شده
    /// نامه های نهایی داده شده در جدول ارسال نامه ها دسترسی دارند
    /// </summary>
    public class Letter
    {
        /// <summary>
        /// شماره نامه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int LetterID { get; set; }
        /// <summary>
        /// نوع نامه
        /// 1 = عادی
        /// 2 = وارد شده 
        /// 3 = صادره
        /// 4 = ارجاع داده شده نزد فرد دیگر
        /// </summary>
        public byte LetterType { get; set; }
        /// <summary>
        /// تعیین فوریت نامه
        /// 1 = عادی
        /// 2 = فوری
        /// 3 = بسیار فوری
        /// </summary>
        public byte ImmediatallyStatus { get; set; }
        /// <summary>
        /// تعیین محرمانگی نامه
        /// 1 = عادی
        /// 2 = محرمانه
        /// 3 = سری
        /// 4 = برای مشاهده شخصی
        /// </summary>
        public byte ClassiffaicationStatus { get; set; }
        /// <summary>
        /// آیدی نامه پایه
        /// اگر نامه ای پاسخ داده شود
        /// و این نامه پاسخ کد مشخصی داشته باشد
        /// </summary>
        public int MainLetterID { get; set; }

        /// <summary>
        /// وضعیت پاسخ نامه
        /// True = پاسخ داده شده است
        /// False = پاسخ داده نشده است
        /// </summary>
        public bool ReplyStatus { get; set; }

        /// <summary>
        /// کد کاربری که نامه را پاسخ داده است
        /// </summary>
        [ForeignKey("Users")]
        public string? UserID { get; set; }
        /// <summary>
        /// عنوان نامه
        /// </summary>
        public string? LetterSubject { get; set; }
        /// <summary>
        /// شماره نامه
        /// </summary>
        public string? LetterNumber { get; set; }
        /// <summary>
        /// تاریخ نامه
        /// </summary>
        public DateTime LetterCreateDate { get; set; }
        /// <summary>
        /// متن کامل نامه
        /// </summary>
        public string? LetterContent { get; set; }

        /// <summary>
        /// وضعیت فایل ضمیمه نامه
        /// True = فایل ضمیمه دارد
        /// False = فایل ضمیمه ندارد
        /// </summary>
        public bool AttachmentStatus { get; set; }
        /// <summary>
        /// فایل ضمیمه نامه
        /// در صورت وجود میتوان فایلها را اضافه کرد
        /// </summary>
        public string? LetterAttachmentFile { get; set; }

        /// <summary>
        /// تاریخ پاسخ نامه
        /// در صورت وجود پاسخ
        /// میتوان تاریخ دقیق پاسخ را ثبت کرد
        /// </summary>
        public DateTime? ReplyDate { get; set; }

        /// <summary>
        /// وضعیت پیش نویس نامه
        /// </summary>
        public bool IsInDraft { get; set; }

        /// <summary>
        /// کاربری که پاسخ را ثبت کرده
        /// </summary>
        public virtual ApplicationUsers? Users { get; set; }
    }
}
