/*
 * Same shape as the Ghalameh form model, but keyed to a KeshtID instead of a GalamehID, with the
 * same three validated counts.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class PersonelPerymankarKeshtViewModel
    {

        [Key]
        public int PersonelPeymankarKeshtID { get; set; }

        /// <summary>
        /// Range admits 0 through 999,999,999, so 1,000,000,000 fails. Any non-negative int passes
        /// the regex, because its text is made only of digits and starts with one.
        /// </summary>
        [Display(Name = "تعداد کارگر را وارد کنید")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountKargar { get; set; }


        [Display(Name = "تعداد سرکارگر را وارد کنید")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountSarKargar { get; set; }



        /// <summary>
        /// KeshtID, like the string CreateDate below, carries no attributes and is never checked.
        /// </summary>
        public int KeshtID { get; set; }


        [Display(Name = " تاریخ ثبت ")]
        public string CreateDate { get; set; }


        [Display(Name = "  نام گروه را وارد کنید ")]
        public string NameGroup { get; set; }

        [Display(Name = "تعداد گروه را وارد کنید")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountGroup { get; set; }


        [Display(Name = "توضیحات")]
        public string Description { get; set; }
    }
}
