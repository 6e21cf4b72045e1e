using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ثبت گروه پرسنلی عملیات کشت
    /// </summary>
    public class PersonelPerymankarKesht
    {
        #region Properties

        /// <summary>
        /// آیدی گروه پرسنلی
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int PersonelPeymankarKeshtID { get; set; }

        /// <summary>
        /// آیدی کشت
        /// کلید خارجی از جدول کشت
        /// </summary>
        [ForeignKey("Kesht_FK")]
        public int KeshtID { get; set; }

        /// <summary>
        /// نام گروه کاری
        /// </summary>
        public string? NameGroup { get; set; }

        /// <summary>
        /// تعداد نفرات گروه کاری
        /// </summary>
        public int CountGroup { get; set; }

        /// <summary>
        /// تعدا سرکارگر
        /// </summary>
        public int CountSarKargar { get; set; }

        /// <summary>
        /// تعداد کادر کارگری
        /// </summary>
        public int CountKargar { get; set; }

        /// <summary>
        /// توضیحات کلی
        /// </summary>
        public string? Description { get; set; }

        /// <summary>
        /// تاریخ ثبت اطلاعات
        /// </summary>
        public string? CreateDate { get; set; }

        #endregion

        #region FK
        /// <summary>
        /// نمایش کشت
        /// </summary>
        public virtual Kesht Kesht_FK { get; set; }
        #endregion
    }
}
