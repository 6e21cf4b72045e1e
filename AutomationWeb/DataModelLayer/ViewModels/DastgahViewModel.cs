/*
 * Carries a device record's int key plus its name, code and year as text, and all three text
 * fields are required.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class DastgahViewModel
    {
        public int IDNameDastgah { get; set; }

        [Display(Name = "نام دستگاه ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام دستگاه را وارد نمایید")]
        public string NameDastgah { get; set; }


        [Display(Name = "کد دستگاه ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً کد دستگاه را وارد نمایید")]
        public string CodeDastgah { get; set; }

        /// <summary>
        /// Only Required applies here, so any non-blank text passes, including letters; this year
        /// is not limited to digits.
        /// </summary>
        [Display(Name = "سال ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً سال را وارد نمایید")]
        public string YearSabtDastgah { get; set; }
    }
}
