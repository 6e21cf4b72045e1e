/*
 * Carries form input keyed by IDProjeh: a required volume and a required year, both limited to
 * digits, plus date, year and user strings with no checks.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   public class ControlProjehSabtAmaliyatViewModel
    {
        public int IDProjeh { get; set; }
        [Display(Name = "ثبت تاریخ")]
        public string CreateDate { get; set; }

        /// <summary>
        /// The pattern is matched against the number's text, so 12 passes but 12.5 fails on the
        /// dot.
        /// </summary>
        [Display(Name = "حجم عملیات ")]
        [Required(AllowEmptyStrings = false,  ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmAnjamShodeh { get; set; }

        /// <summary>
        /// Required rejects a null, empty or blank year.
        /// </summary>
        [Display(Name = " سال ")]
        [Required(AllowEmptyStrings = false,  ErrorMessage = "سال وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string YearCreate { get; set; }
        public string YearZeraee { get; set; }
        public string UserID { get; set; }
    }
}
