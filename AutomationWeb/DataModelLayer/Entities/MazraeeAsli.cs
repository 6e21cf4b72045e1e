using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول مزرعه اصلی برای ثبت مزارع موجود در بانک مزارع
    /// </summary>
    public class MazraeeAsli
    {
        #region Properties

        /// <summary>
        /// آیدی مزرعه اصلی
        /// کلید اصلی این جدول
        /// </summary>
        [Key]
        public int IDMazraee { get; set; }

        /// <summary>
        /// آیدی دپارتمان مالک مزرعه
        /// کلید خارجی از جدول دپارتمان
        /// </summary>
        [ForeignKey("Office_FK")]
        public int IDOffice { get; set; }

        /// <summary>
        /// شماره مزرعه اصلی
        /// مثال 1.1.1.1
        /// </summary>
        public string? NumberMazraee { get; set; }

        /// <summary>
        /// مساحت مزرعه اصلی
        /// </summary>
        public float Hektar { get; set; }

        /// <summary>
        /// پرچم مزرعه
        /// </summary>
        public string? Parcham { get; set; }

        /// <summary>
        /// وضعیت تولید محصول مزرعه
        /// </summary>
        public string? Tolid { get; set; }

        /// <summary>
        /// IPS مزرعه
        /// شماره شبکه آبیاری مزرعه
        /// </summary>
        public string? Ips { get; set; }

        /// <summary>
        /// نام بلوک مزرعه
        /// </summary>
        public string? NameBloke { get; set; }

        #endregion

        #region FK
        /// <summary>
        /// نمایش دپارتمان مالک مزرعه
        /// </summary>
        public virtual Office Office_FK { get; set; }
        #endregion
    }
}
