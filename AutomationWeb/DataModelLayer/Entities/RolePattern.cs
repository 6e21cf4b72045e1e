using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول نام نما ها و دسترسی ها
    /// </summary>
    public class RolePattern
    {
        /// <summary>
        /// شماره نما برای دسترسی ها
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int RolePatternID { get; set; }

        /// <summary>
        /// نام نمای دسترسی
        /// </summary>
        public string? RolePatternName { get; set; }

        /// <summary>
        /// شرح نمای دسترسی
        /// </summary>
        public string? RolePatternDesc { get; set; }
    }
}
