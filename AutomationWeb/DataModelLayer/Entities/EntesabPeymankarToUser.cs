using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت دسترسی پیمانکاران به حسابهای مدیران عملیاتی
    /// مشخص کننده این هست که پیمانکاری که اسم او در دسترسی ثبت شده باید سمت
    /// حساب متعلق به کدام مدیر عملیاتی دسترسی داشته باشد
    /// </summary>
    public class EntesabPeymankarToUser
    {
        /// <summary>
        /// آیدی واگذاری قرارداد پیمانکاری 
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int UserEntesabUserToPeymankarID { get; set; }

        /// <summary>
        /// آیدی پیمانکار
        /// کلید خارجی از جدول پیمانکار
        /// </summary>
        [ForeignKey("PeymankarUser_fk")]
        public int IDPeymankar { get; set; }

        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>
        [ForeignKey("Users")]
        public string? UserID { get; set; }

        /// <summary>
        /// وضعیت واگذاری پیمانکار به کاربر
        /// True = فعال
        /// Flase = غیر فعال
        /// </summary>
        public bool StstusEntesab { get; set; }
        /// <summary>
        /// تاریخ شروع واگذاری پیمانکار به کاربر
        /// </summary>
        public DateTime StartEntesabDate { get; set; }
        /// <summary>
        /// تاریخ پایان واگذاری پیمانکار به کاربر
        /// </summary>
        public DateTime EndEntesabDate { get; set; }
        /// <summary>
        /// نمایش مشخصات پیمانکار
        /// </summary>
        public virtual PeymankarUser PeymankarUser_fk { get; set; }
        /// <summary>
        /// نمایش مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers? Users { get; set; }
    }
}
