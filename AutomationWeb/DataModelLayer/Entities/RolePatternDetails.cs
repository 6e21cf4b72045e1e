using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول جزئیات نما های دسترسی و نقش ها
    /// </summary>
    public class RolePatternDetails
    {
        /// <summary>
        /// شماره جزئیات نما
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int RolePatternDetailsID { get; set; }

        /// <summary>
        /// آیدی نما
        /// </summary>
        [ForeignKey("RP")]
        public int RolePatternID { get; set; }


        /// <summary>
        /// آیدی نقش
        /// </summary>
        [ForeignKey("Roles")]
        public string? RoleID { get; set; }

        /// <summary>
        /// نمایش نما مورد نظر
        /// </summary>
        public virtual RolePattern RP { get; set; }


        /// <summary>
        /// نمایش نقش مورد نظر
        /// </summary>
        public virtual ApplicationRoles Roles { get; set; }
    }
}
