using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// سمت کاربر ستاد
    /// </summary>
    public class Office
    {
        /// <summary>
        /// آیدی سمت ستاد
        /// کلید اصلی این جدول
        /// </summary>
        [Key]
        public int OfficeChartID { get; set; }

        /// <summary>
        /// نام سمت کاربر ستاد
        /// </summary>
        public string? OfficeChartName { get; set; }
        /// <summary>
        /// شرح سمت کاربر ستاد
        /// </summary>
        public string? OfficeChartDescrition { get; set; }
        /// <summary>
        /// سطح پست سازمانی
        /// پایه 1 = مدیران ستاد
        /// پایه 2 = معاونین ستاد
        /// پایه 3 = سایر کاربران ستاد
        /// </summary>
        public int OfficeChartLevel { get; set; }

        /// <summary>
        /// وابسته به آیدی معاون ستاد
        /// </summary>
        public string? Ghaleb { get; set; }
    }
}
