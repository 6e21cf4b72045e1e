using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت اطلاعاتی که کاربر در چه سمت هایی قرار داده شده
    /// تاریخ فعالیت خود در سمت های مورد نظر
    /// نحوه مدیریت کاربران
    /// </summary>
    public class EntesabJabUser
    {

        /// <summary>
        /// آیدی واگذاری نقش
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int UserEntesabJobID { get; set; }

        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>
        [ForeignKey("Users")]
        public string? UserID { get; set; }

        /// <summary>
        /// آیدی نقشه شغلی
        /// کلید خارجی از نقشه شغلی
        /// </summary>
        [ForeignKey("Jobs")]
        public int jobsChartID { get; set; }

        /// <summary>
        /// وضعیت واگذاری شغلی
        /// True = فعال
        /// Flase = غیرفعال
        /// </summary>
        public bool StstusEntesabJob { get; set; }

        /// <summary>
        /// تاریخ شروع فعالیت این نقش
        /// </summary>
        public DateTime StartEntesabJabDate { get; set; }

        /// <summary>
        /// تاریخ پایان فعالیت این نقش
        /// </summary>
        public DateTime EndEntesabJobDate { get; set; }

        /// <summary>
        /// مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers? Users { get; set; }

        /// <summary>
        /// مشخصات شغلی
        /// </summary>
        public virtual JobsChart Jobs { get; set; }


    }
}
