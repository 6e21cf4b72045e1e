/*
 * Holds the three password fields of a change-password form for MVC model validation. Each field
 * is required, and whitespace-only input counts as empty. ConfirmPassword must also equal
 * NewPassword, and every failure carries its own Persian message.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ChangePasswordViewModel
    {
        [Display(Name = "کلمه عبور فعلی")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً کلمه عبور فعلی را وارد نمایید")]
        [DataType(DataType.Password)]
        public string OldPassword { get; set; }

        [Display(Name = "کلمه عبور جدید")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً کلمه عبور جدید را وارد نمایید")]
        [DataType(DataType.Password)]
        public string NewPassword { get; set; }

        /// <summary>
        /// The Compare check sits only on this property, so a mismatch is reported under the
        /// confirmation field and never under NewPassword.
        /// </summary>
        [Display(Name = "تکرار کلمه عبور جدید")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً تکرار کلمه عبور جدید را وارد نمایید")]
        [DataType(DataType.Password)]
        [Compare("NewPassword", ErrorMessage = "کلمه عبور جدید و تکرار آن یکسان نیستند")]
        public string ConfirmPassword { get; set; }
    }
}
