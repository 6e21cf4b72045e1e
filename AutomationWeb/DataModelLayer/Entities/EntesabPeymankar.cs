using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت پیمانکار و ارتباط او با عملیات
    /// </summary>
    public class EntesabPeymankar
    {
        #region Properties
        /// <summary>
        /// آیدی واگذاری قرارداد پیمانکاری 
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int EntesabPeymanKarID { get; set; }

        /// <summary>
        /// آیدی پیمانکار
        /// </summary>
        [ForeignKey("PeymankarUser_fk")]
        public int IDPeymankar { get; set; }

        /// <summary>
        /// آیدی عملیات 
        /// نوع عملیات
        /// </summary>
        [ForeignKey("Operation_fk")]
        public int OperitionID { get; set; }

        /// <summary>
        /// وضعیت قرارداد پیمانکاری
        /// True : فعال
        /// Flase : غیر فعال
        /// </summary>
        public bool StstusEntesabPeymankar { get; set; }

        /// <summary>
        /// تاریخ شروع قرارداد
        /// </summary>
        public DateTime PeymankarStartDate { get; set; }
        /// <summary>
        /// تاریخ پایان قرارداد
        /// </summary>
        public DateTime PeymankarStartEnd { get; set; }
        #endregion

        #region FK
        /// <summary>
        /// نمایش مشخصات پیمانکار
        /// </summary>
        public virtual PeymankarUser PeymankarUser_fk { get; set; }

        /// <summary>
        /// مشخصات عملیات
        /// </summary>
        public virtual Operation Operation_fk { get; set; }

        #endregion
    }
}
