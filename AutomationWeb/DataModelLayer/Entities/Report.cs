using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
   /// <summary>
   /// Maps to Tbl_Report. There is no [Table] attribute here, so that name comes from the context,
   /// not this class.
   /// </summary>
   public class Report
    {
        /// <summary>
        /// آیدی گزارش
        /// </summary>
        [Key]
        public int ReportID { get; set; }

        /// <summary>
        /// شرح گزارش
        /// </summary>
        public string? ReportDesc { get; set; }

        /// <summary>
        /// سطح گزارش
        /// </summary>
        public int ReportLevel { get; set; }

        /// <summary>
        /// نام گزارش
        /// </summary>
        public string? ReportName { get; set; }
    }
}
