/*
 * Holds the same project fields as ControlProjehViewModel: dates, day count, volume, year, office
 * and operation. It adds a creation date and two more float volumes, HajmAnjamShodeh and
 * HajmGhabelAnjam.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class Vw_ControlProjehSabtAmaliyatViewModel
    {
        public int IDProjeh { get; set; }
        /// <summary>
        /// CreateDate has no Required attribute, so if it is never set it holds DateTime.MinValue.
        /// </summary>
        [Display(Name = "ثبت تاریخ")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Each float here must render as digits only, so a volume of 40 passes while 40.5 fails;
        /// all three volumes share this rule.
        /// </summary>
        [Display(Name = "حجم عملیات ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmAnjamShodeh { get; set; }

        /// <summary>
        /// Required plus the pattern means the year must be non-empty and all digits, such as
        /// "123".
        /// </summary>
        [Display(Name = " سال ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "سال وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string YearCreate { get; set; }

        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }


        [Display(Name = "عملیات ")]
        public string Operation { get; set; }

        public int OfficeChartID { get; set; }

        public int OpertionChartID { get; set; }

        [Display(Name = "حجم قابل انجام ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmGhabelAnjam { get; set; }
        public string UserID { get; set; }

        /// <summary>
        /// Both project dates, like CreateDate, are unvalidated value types.
        /// </summary>
        [Display(Name = "از تاریخ")]
        public DateTime StartDateProjeh { get; set; }

        [Display(Name = "تا تاریخ")]
        public DateTime EndDateProjeh { get; set; }

        [Display(Name = " تعداد روزهای پروژه")]
        [Required(AllowEmptyStrings = false, ErrorMessage = " تعداد روز وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public int CountDayProjeh { get; set; }

        [Display(Name = "حجم عملیات ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmAmaliyat { get; set; }

        /// <summary>
        /// Unlike YearCreate, YearZeraee has no attributes, so any text or null is accepted.
        /// </summary>
        public string YearZeraee { get; set; }
    }
}
