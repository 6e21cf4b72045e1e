using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول برخی از نامه های پیشفرض موجود در سایت
    /// استفاده در صفحه خروجی آکسل شماره قبوض سایت
    /// نمایش پیتوتای ارسال نامه برای محاسبه حجم زمین و حجم آب
    /// </summary>
    public class AdminStrativeFormLetter
    {
        /// <summary>
        /// کد نامه اداری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int AdminStrativeFormLetterID { get; set; }

        /// <summary>
        /// عنوان نامه اداری
        /// </summary>
        public string AdminStrativeFormTitleLetter { get; set; }
        /// <summary>
        /// نوع نامه اداری
        /// True = شماره قبوض
        /// Flase = ارسال درخواست محاسبه آبیاری
        /// </summary>
        public bool AdminStrativeFormTypeLetter { get; set; }

        /// <summary>
        /// متن نامه اداری قبل از لیست کردن شماره ها
        /// </summary>
        public string? AdminStrativeFormContentLetter { get; set; }

        /// <summary>
        /// کد کاربری که نامه را ایجاد کرده
        /// </summary>
        [ForeignKey("User")]
        public string? UserID { get; set; }



        /// <summary>
        /// نمایش مشخصات کاربری که نامه را ایجاد کرده
        /// </summary>
        public virtual ApplicationUsers? User { get; set; }
    }
}
