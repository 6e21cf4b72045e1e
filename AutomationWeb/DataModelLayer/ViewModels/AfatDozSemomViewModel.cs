/*
 * Holds one pesticide dose entry for a form; model validation checks the three amounts against
 * their Range and pattern attributes and shows the Persian messages on failure.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class AfatDozSemomViewModel
    {
        [Key]
        public int IDDozSemoom { get; set; }

        /// <summary>
        /// The pattern is tested on the float's string form: it must start with a digit and contain
        /// none of \ / : * ; ( ), so 12.5 passes while -3 fails here and in the Range.
        /// </summary>
        [Display(Name = "مقدار سم ")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float MeghdarSam { get; set; }



        [Display(Name = " مساحت سمپاشی")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float MasahatSampashi { get; set; }

        [Display(Name = "دوز سم")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float DozSam { get; set; }

        public int IDSam { get; set; }

        public string NameSam { get; set; }

        public string NoeeSam { get; set; }

        [Display(Name = "درصد سم")]
        public float DarsadSam { get; set; }

        [Display(Name = "نوع محاسبه")]
        public string NoeeMohasbeh { get; set; }
    }
}
