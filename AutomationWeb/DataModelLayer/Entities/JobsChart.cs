using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// نقشه شغلی
    /// </summary>
    public class JobsChart
    {
        /// <summary>
        /// آیدی نقشه شغلی
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int jobsChartID { get; set; }

        /// <summary>
        /// نام نقشه شغلی
        /// </summary>
        public string? JobsChartName { get; set; }

        /// <summary>
        /// شرح نقشه شغلی
        /// </summary>
        public string? JobsChartDescrition { get; set; }

        /// <summary>
        /// سطح پست سازمانی
        /// </summary>
        public int JobsChartLevel { get; set; }
    }
}
