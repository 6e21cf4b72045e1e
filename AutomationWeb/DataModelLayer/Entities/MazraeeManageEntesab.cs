using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول واگذاری مزارع به کاربران
    /// </summary>

    public class MazraeeManageEntesab
    {
        /// <summary>
        /// کد واگذاری مزرعه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int UserEntesabMazraeeID { get; set; }

        /// <summary>
        /// آیدی مزرعه
        /// </summary>
        public int IDMazraeeManage { get; set; }


        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>
        [ForeignKey("Users")]
        public string? UserID { get; set; }

        /// <summary>
        /// وضعیت واگذاری مزرعه
        /// فعال یا غیر فعال 
        /// True = فعال
        /// Flase = غیر فعال
        /// </summary>
        public bool StstusEntesabMazareeManage { get; set; }

        /// <summary>
        /// تاریخ شروع واگذاری مزرعه
        /// </summary>
        public DateTime StartEntesabMazareeManageDate { get; set; }

        /// <summary>
        /// تاریخ پایان واگذاری مزرعه
        /// </summary>
        public DateTime EndEntesabMazareeManageDate { get; set; }

        /// <summary>
        /// نمایش مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers? Users { get; set; }
    }
}
