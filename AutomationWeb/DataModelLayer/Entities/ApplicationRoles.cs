using Microsoft.AspNetCore.Identity;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// نقش ها
    /// </summary>
    [Table("Tbl_Roles")]
    public class ApplicationRoles:IdentityRole
    {

        #region Properties

        /// <summary>
        /// سطح نقش
        /// </summary>
        public string RoleLevel { get; set; }
        /// <summary>
        /// شرح نقش
        /// </summary>
        public string? Desc { get; set; }
        #endregion
    }
}
