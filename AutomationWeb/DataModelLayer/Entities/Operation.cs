using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// نقش کاربر در بخش عملیات
    /// </summary>
    public class Operation
    {
        /// <summary>
        /// آیدی سمت عملیات
        /// کلید اصلی این جدول
        /// </summary>
        [Key]
        public int OpertionChartID { get; set; }
        /// <summary>
        /// نام سمت کاربر عملیات
        /// </summary>
        public string? OpertionChartName { get; set; }

        /// <summary>
        /// شرح سمت کاربر عملیات
        /// </summary>
        public string? OpertionChartDescrition { get; set; }
        /// <summary>
        /// سطح پست سازمانی
        /// پایه 1 = شرح وظایف عمومی میز کشت
        /// پایه 2 = شرح وظایف اختصاصی میز کشت
        /// پایه 3 = شرح وظایف عمومی گروه هدف اجرایی
        /// پایه 4 = شرح وظایف اختصاصی گروه هدف اجرایی
        /// </summary>
        public int OpertionChartLevel { get; set; }
    }
}
