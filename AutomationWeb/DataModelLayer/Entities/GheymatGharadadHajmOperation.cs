using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// محاسبه قیمت قرارداد بر اساس حجم
    /// </summary>
    public class GheymatGharadadHajmOperation
    {

        #region Properties
        /// <summary>
        /// آیدی قیمت محاسبه حجم
        /// </summary>
        [Key]
        public int IDMonyGharadad { get; set; }
        /// <summary>
        /// آیدی واحد
        /// </summary>
        [ForeignKey("Vahed_FK")]
        public int IDVahed { get; set; }
        /// <summary>
        /// آیدی نقشه شغلی
        /// کلید خارجی از جدول نقشه شغلی
        /// سمت گروه هدف اجرایی
        /// </summary>
         
        [ForeignKey("Operation_fk")]
        public int OpertionChartID { get; set; }

        /// <summary>
        /// آیدی پیمانکار
        /// </summary>
        [ForeignKey("Peymankar_FK")]
        public int IDPeymankar { get; set; }

        /// <summary>
        ///  پیش نویس
        /// </summary>
        public byte DroftType { get; set; }

        /// <summary>
        /// حجم قراردادی
        /// </summary>
        public string? HajmGharadad { get; set; }
        /// <summary>
        /// قیمت واحد
        /// </summary>
        public string? MonyGheymatVahed { get; set; }
        /// <summary>
        /// سال ایجاد عملیات
        /// </summary>
        public string? YearCreate { get; set; }

        #endregion

        #region FK
        /// <summary>
        /// نمایش مشخصات پیمانکار
        /// </summary>
        public virtual PeymankarUser Peymankar_FK { get; set; }
        /// <summary>
        /// مشخصات واحد
        /// </summary>
        public virtual Vahed Vahed_FK { get; set; }
        /// <summary>
        /// مشخصات عملیات
        /// </summary>
        public virtual Operation Operation_fk { get; set; }

        #endregion

    }
}
