using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// ارجاعات نامه های ارسال شده
    /// </summary>
    public class LetterRefereal
    {
        /// <summary>
        /// شماره ارجاع نامه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int ReferralLetterID { get; set; }

        /// <summary>
        /// آیدی نامه
        /// </summary>
        [ForeignKey("Letter_fk")]
        public int LetterID { get; set; }
        /// <summary>
        /// آیدی کاربری که نامه ارجاع داده
        /// </summary>
        [ForeignKey("users_ReferUserId_fk")]
        public string? ReferUserID { get; set; }

        /// <summary>
        /// آیدی کاربری که نامه را دریافت کرده
        /// </summary>
        [ForeignKey("users_ReciveUserId_fk")]
        public string? RecieveReferUserID { get; set; }
        /// <summary>
        /// تاریخ ارسال
        /// </summary>
        public DateTime ReferDate { get; set; }

        /// <summary>
        /// نوع ارجاع
        /// ارجاع داده شده
        /// بدون ارجاع
        /// 1 = نامه ارجاع داده شده
        /// 2 = نامه بدون ارجاع 
        /// 3 = نامه عادی
        /// </summary>
        public byte ReadType { get; set; }

        /// <summary>
        /// توضیحات ارجاع
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// آیدی کاربری که ارجاع صورت گرفته
        /// </summary>
        [ForeignKey("users_main_fk")]
        public string? mainUserID { get; set; }

        /// <summary>
        /// کاربری که نامه را ارجاع میدهد
        /// </summary>
        public virtual ApplicationUsers? users_ReferUserId_fk { get; set; }
        /// <summary>
        /// کاربری که ارجاع را دریافت کرده است
        /// </summary>
        public virtual ApplicationUsers? users_ReciveUserId_fk { get; set; }

        /// <summary>
        /// یوزری که الان نامه ارجاع نزد اوست در حال حاضر
        /// </summary>

        public virtual ApplicationUsers? users_main_fk { get; set; }

        /// <summary>
        /// نامه ای که ارجاع داده شده
        /// </summary>
        public virtual Letter Letter_fk { get; set; }

    }
}
