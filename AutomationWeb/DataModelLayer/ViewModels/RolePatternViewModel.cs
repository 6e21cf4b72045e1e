/*
 * Carries a role pattern's id, title and description. Only the title is required, and blank or
 * whitespace-only text fails because AllowEmptyStrings is false.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class RolePatternViewModel
    {
        public int RolePatternID { get; set; }
        [Display(Name = "عنوان نقش کاربری")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً عنوان نقش کاربری را وارد نمایید")]
        public string RolePatternName { get; set; }
        [Display(Name = "توضیحات")]
        public string RolePatternDesc { get; set; }
    }
}
