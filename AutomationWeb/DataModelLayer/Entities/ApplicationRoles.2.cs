/*
 * Extends the ASP.NET Core Identity role with a string RoleLevel and a description.
 */
using Microsoft.AspNetCore.Identity;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class ApplicationRoles : IdentityRole
    {
        public string RoleLevel { get; set; }
        public string Desc { get; set; }
    }
}
