using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول نام دستگاه ها
    /// </summary>
    public class Dastgah
    {
        /// <summary>
        /// آیدی دستگاه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDNameDastgah { get; set; }
        /// <summary>
        /// کد دستگاه
        /// </summary>
        public string? CodeDastgah { get; set; }

        /// <summary>
        /// نام دستگاه
        /// </summary>
        public string? NameDastgah { get; set; }
        /// <summary>
        /// سال ثبت دستگاه
        /// </summary>
        public string? YearSabtDastgah { get; set; }
    }
}
