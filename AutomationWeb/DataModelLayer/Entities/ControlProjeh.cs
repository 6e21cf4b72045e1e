using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت کنترل پروژه در واحد آبیاری
    /// </summary>
    public class ControlProjeh
    {

        #region properties
        /// <summary>
        /// آیدی پروژه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDProjeh { get; set; }

        /// <summary>
        /// آیدی نقشه شغلی
        /// سمت ستاد
        /// کلید خارجی از جدول نقشه شغلی
        /// </summary>
        [ForeignKey("Offices")]
        public int OfficeChartID { get; set; }

        /// <summary>
        /// آیدی نقشه شغلی
        /// سمت گروه هدف اجرایی
        /// کلید خارجی از جدول نقشه شغلی
        /// </summary>
        [ForeignKey("Operations")]
        public int OpertionChartID { get; set; }
        
        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>  
        [ForeignKey("ApplicationUsers_Fk")]
        public string? UserID { get; set; }
        /// <summary>
        /// تاریخ شروع پروژه
        /// </summary>
        public DateTime StartDateProjeh { get; set; }
        /// <summary>
        /// تاریخ پایان پروژه
        /// </summary>
        public DateTime EndDateProjeh { get; set; }
        /// <summary>
        /// تعداد روز پروژه
        /// </summary>
        public int CountDayProjeh { get; set; }
        /// <summary>
        /// حجم کل زیر نظر
        /// </summary>
        public float HajmAmaliyat { get; set; }
        /// <summary>
        /// سال ایجاد
        /// </summary>
        public string? YearCreate { get; set; }

        #endregion

        #region FK
        /// <summary>
        /// نمایش مشخصات کاربر ستاد گروه هدف اجرایی
        /// </summary>
        public virtual Office Offices { get; set; }
        /// <summary>
        /// نمایش مشخصات کاربر گروه هدف اجرایی
        /// </summary>
        public virtual Operation Operations { get; set; }

        /// <summary>
        /// مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers ApplicationUsers_Fk { get; set; }
        #endregion
    }
}
