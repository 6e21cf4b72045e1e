/*
 * Holds one project's data for a form or listing: int keys, a start and end date, a day count, a
 * volume, a year and display text. Its DataAnnotations attributes supply the labels and the checks
 * that a validator applies.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ControlProjehViewModel
    {
        public int IDProjeh { get; set; }
        public int OfficeChartID { get; set; }
        public int OpertionChartID { get; set; }

        [Display(Name = "از تاریخ")]
        public DateTime StartDateProjeh { get; set; }

        [Display(Name = "تا تاریخ")]
        public DateTime EndDateProjeh { get; set; }

        /// <summary>
        /// The digits-only pattern is tested against the number's text form, so 12 passes and -3
        /// fails on its sign.
        /// </summary>
        [Display(Name = " تعداد روزهای پروژه")]
        [Required(AllowEmptyStrings = false, ErrorMessage = " تعداد روز وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public int CountDayProjeh { get; set; }

        [Display(Name = "حجم عملیات ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmAmaliyat { get; set; }

        /// <summary>
        /// Required rejects null, empty or blank text, and the pattern accepts only digits.
        /// Together, "123" passes while "" and "12a" fail.
        /// </summary>
        [Display(Name = " سال ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "سال وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string YearCreate  { get; set; }

        public string UserID { get; set; }

        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }


        [Display(Name = "عملیات ")]
        public string Operation { get; set; }

        public string YearZeraee { get; set; }


    }
}
