using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// ثبت اطلاعات گروه پرسنلی مربوط به غلاقه
    /// </summary>
    public class PersonelPerymankarGhalameh
    {
        #region Properties

        /// <summary>
        /// آیدی گروه پرسنلی
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int PersonelPeymankarGhalamehID { get; set; }

        /// <summary>
        /// آیدی تهیه غلاقه
        /// کلید خارجی از جدول تهیه غلاقه
        /// </summary>
        [ForeignKey("TahieeGhalameh_FK")]
        public int GalamehID { get; set; }

        /// <summary>
        /// نام گروه کاری
        /// </summary>
        public string? NameGroup { get; set; }

        /// <summary>
        /// تعداد نفرات گروه کاری
        /// </summary>
        public int CountGroup { get; set; }

        /// <summary>
        /// تعدار سرکارگر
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
        /// نمایش تهیه غلاقه
        /// </summary>
        public virtual TahieeGhalameh TahieeGhalameh_FK { get; set; }
        #endregion

    }
}
