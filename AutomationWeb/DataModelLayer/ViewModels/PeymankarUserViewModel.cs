/*
 * Holds form input for a user record and validates it through data annotations only; no method
 * derives or checks one field against another. Name, family, father and company names, mobile,
 * registration date, contract year and the three contract dates are required, and the rest are
 * optional or unchecked. MonyGharardad is a float limited by Range, whereas the unit-price model
 * keeps it as a string.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class PeymankarUserViewModel
    {
        /// <summary>
        /// Has no attributes; as an int it accepts any value.
        /// </summary>
        public int IDPeymankar { get; set; }
        /// <summary>
        /// Only length and Required apply here: 2 to 100 characters with no character filter, so a
        /// period or parenthesis is allowed, unlike the fields below.
        /// </summary>
        [Display(Name = "نام")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "نام وارد نشده است")]
        [StringLength(100, MinimumLength = 2, ErrorMessage = "نام حداکثر 100 و حداقل 2 کاراکتر باید باشد")]
        public string NamePeymankar { get; set; }
        /// <summary>
        /// The pattern forbids \ / : * ; . ( and ), and needs at least one character, so 'Ali(2)'
        /// fails and 'Ali' passes.
        /// </summary>
        [Display(Name = "نام خانوادگی")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "نام خانوادگی وارد نشده است")]
        [StringLength(100, MinimumLength = 2, ErrorMessage = "نام خانوادگی حداکثر 100 و حداقل 2 کاراکتر باید باشد")]
        [RegularExpression("^[^\\\\/:*;.)(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string FamilyPeymankar { get; set; }
        [Display(Name = "نام پدر")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "نام پدر وارد نشده است")]
        [StringLength(100, MinimumLength = 2, ErrorMessage = "نام پدر حداکثر 100 و حداقل 2 کاراکتر باید باشد")]
        [RegularExpression("^[^\\\\/:*;.)(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string FatherName { get; set; }
        [Display(Name = "نام شرکت")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "نام شرکت وارد نشده است")]
        [StringLength(100, MinimumLength = 2, ErrorMessage = "نام شرکت حداکثر 100 و حداقل 2 کاراکتر باید باشد")]
        [RegularExpression("^[^\\\\/:*;.)(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string ComponyName { get; set; }
        /// <summary>
        /// Exactly eleven ASCII digits pass; ten characters fail MinLength, twelve fail MaxLength,
        /// and a space or plus sign fails the regex.
        /// </summary>
        [Display(Name = "شماره همراه")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "شماره همراه وارد نشده است")]
        [MinLength(11, ErrorMessage = "شماره همراه باید 11 رقم باشد")]
        [MaxLength(11, ErrorMessage = "شماره همراه باید 11 رقم باشد")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string Mobile { get; set; }
        [Display(Name = "ایمیل")]
        [EmailAddress(ErrorMessage = "فرمت ایمیل صحیح نمی باشد")]
        public string Email { get; set; }
        /// <summary>
        /// Optional: RegularExpression passes null or empty, so only a supplied value must be all
        /// ASCII digits.
        /// </summary>
        [Display(Name = "کدملی")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string CodeMeli { get; set; }
        [Display(Name = "آدرس")]
        public string AddressPeymankar { get; set; }
        [Display(Name = "کدپستی")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string CodePosti { get; set; }
        /// <summary>
        /// Any non-blank string passes; no date format is enforced here.
        /// </summary>
        [Display(Name = "تاریخ ثبت")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "تاریخ ثبت را وارد نمایید")]
        public string SabtDate { get; set; }
        [Display(Name = "توضیحات")]
        public string Tozihat1 { get; set; }
        [Display(Name = "نام دستگاه")]
        public int IDNameDastgah { get; set; }
        /// <summary>
        /// Ranges 0 to 255 and has no attribute.
        /// </summary>
        public byte Activity { get; set; }
        [Display(Name = "امضاء پیمانکار")]
        public string SignatursePeymankarPath { get; set; }
        /// <summary>
        /// Four ASCII digits are required: '12345' fails MaxLength and 'abcd' fails the regex.
        /// </summary>
        [Display(Name = "سال قرارداد")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "سال قرارداد را وارد نمایید")]
        [MinLength(4, ErrorMessage = " سال باید 4 رقم باشد")]
        [MaxLength(4, ErrorMessage = "سال باید 4 رقم باشد")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string YearCreate { get; set; }
        /// <summary>
        /// Range(0, double.MaxValue) compares the float as a double, so -1 fails and 0 passes; as a
        /// non-nullable float it always has a value.
        /// </summary>
        [Display(Name = "مبلغ قرارداد")]
        [Range(0, double.MaxValue, ErrorMessage = "فرمت صحیح نمی باشد")]
        public float MonyGharardad { get; set; }
        [Display(Name = "تاریخ قرارداد")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "تاریخ قرارداد را وارد نمایید")]
        public string DateGharardad { get; set; }
        [Display(Name = "تاریخ شروع")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "تاریخ شروع قرارداد را وارد نمایید")]
        public string StartGharardad { get; set; }
        [Display(Name = "تاریخ پایان")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "تاریخ پایان قرارداد را وارد نمایید")]
        public string EndGharardad { get; set; }
        [Display(Name = "شماره قرارداد ")]
        public string NumberGharadad { get; set; }
        [Display(Name = "شماره حساب ")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string NumberHesab { get; set; }
        [Display(Name = "اداره فعالیت ")]
        public int OfficeChartID { get; set; }
        [Display(Name = "نوع مجری ")]
        public string NameNoeeMojri { get; set; }
        [Display(Name = "شماره حسابداری ")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string AccountingNumber { get; set; }
        [Display(Name = "اداره فعالیت")]
        public string OfficeChartName { get; set; }
        [Display(Name = "نام ادوات ")]
        public string NameDastgah { get; set; }
        /// <summary>
        /// Has no attributes and is not built from the name fields in this class.
        /// </summary>
        public string FullNamePeymankar { get; set; }
        public int IDNoeeMojri { get; set; }
    }
}
