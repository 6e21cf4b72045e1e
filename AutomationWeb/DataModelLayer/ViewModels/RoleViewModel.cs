/*
 * Carries a role's name, description and level. Name and Desc are both required and reject blank
 * or whitespace-only input, while RoleLevel has no attributes and accepts any string, including
 * null.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class RoleViewModel
    {
        [Display(Name = "نام انگلیسی دسترسی را وارد نمایید")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام انگلیسی دسترسی را وارد نمایید ")]
        public string Name { get; set; }
        [Display(Name = "نام فارسی دسترسی را وارد نمایید")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام فارسی دسترسی را وارد نمایید ")]
        public string Desc { get; set; }
        public string RoleLevel { get; set; }
    }
}
