using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت عملیات در پروژه
    /// </summary>
    public class ControlProjehSabtAmaliyat
    {

        #region Properties
        /// <summary>
        /// آیدی ثبت عملیات پروژه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDCPSabtAmaliyat { get; set; }
        /// <summary>
        /// آیدی پروژه
        /// کلید خارجی از پروژه
        /// </summary>    
        [ForeignKey("ControlProjeh_fk")]  
        public int IDProjeh { get; set; }
        /// <summary>
        /// آیدی کاربر
        /// کلید خارجی از جدول کاربر
        /// </summary>
        [ForeignKey("ApplicationUsers_Fk")]
        public string? UserID { get; set; }
        /// <summary>
        /// تاریخ ثبت عملیات
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// حجم انجام شده
        /// </summary>
        public float HajmAnjamShodeh { get; set; }
        /// <summary>
        /// سال ثبت عملیت
        /// </summary>
        public string? YearCreate { get; set; }
        #endregion

        #region FK
        /// <summary>
        /// نمایش مشخصات پروژه
        /// </summary>
        public virtual ControlProjeh ControlProjeh_fk { get; set; }

        /// <summary>
        /// مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers ApplicationUsers_Fk { get; set; }
        #endregion
    }
}
