using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول هزینه های فرایند ثبت مصوبات
    /// کد چارت
    /// کد فرایند
    /// کد هزینه
    /// </summary>
    public class HazineFarayand
    {
        #region Properties
        /// <summary>
        /// آیدی کد هزینه
        /// کلید اصلی
        /// </summary>
        [Key]
        public int IDCodeHazine { get; set; }
        /// <summary>
        /// آیدی ستاد 
        /// کلید خارجی
        /// </summary>
        [ForeignKey("OfficeFK")]
        public int OfficeID { get; set; }
        /// <summary>
        /// شماره فرایند
        /// </summary>
        public string? CodeFarayand { get; set; }
        /// <summary>
        /// شماره هزینه
        /// </summary>
        public string? CodeHazineh { get; set; }
        /// <summary>
        /// نام فرایند
        /// </summary>
        public string? ShrahFaryand { get; set; }
        /// <summary>
        /// پیشنویس
        /// </summary>
        public byte DraftType { get; set; }
        #endregion
        #region FK
        /// <summary>
        /// نمایش دپارتمان
        /// </summary>
        public virtual Office OfficeFK { get; set; }
        #endregion
    }
}
