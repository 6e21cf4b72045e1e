/*
 * Holds form input for a record that pairs the fields of PeymankarUserViewModel with unit-price
 * fields: an amount per unit, a volume, a unit and an operation. Nothing here computes values.
 * Each property carries data-annotation attributes, and a validator such as ASP.NET model binding
 * or Validator.TryValidateObject reads them to reject input and report the Persian message.
 * Compared with PeymankarUserViewModel, MonyGharardad is a digit-only string instead of a float,
 * and int keys for the amount, unit and operation are added.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class PeymankarUserGheymatViewModel
    {
        // PeymankarUser By Gheymat
        public int IDPeymankar { get; set; }
        /// <summary>
        /// These three int keys have no attributes, so any value passes validation.
        /// </summary>
        public int IDMonyGharadad { get; set; }
        public int IDVahed { get; set; }
        public int OpertionChartID { get; set; }
        /// <summary>
        /// Unlike the family, father and company names below, this field has no character regex, so
        /// 'A.B' passes as long as it is 2 to 100 characters long; blank or whitespace-only text
        /// fails Required because AllowEmptyStrings is false.
        /// </summary>
        [Display(Name = "نام")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "نام وارد نشده است")]
        [StringLength(100, MinimumLength = 2, ErrorMessage = "نام حداکثر 100 و حداقل 2 کاراکتر باید باشد")]
        public string NamePeymankar { get; set; }
        /// <summary>
        /// The regex excludes backslash, slash, colon, asterisk, semicolon, period and both
        /// parentheses. The doubled backslash in the C# literal becomes one escaped backslash in
        /// the pattern, and + demands at least one character, so 'Smith' passes and 'Smith.' fails.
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
        /// MinLength and MaxLength of 11, together with the digit regex, require exactly eleven
        /// ASCII digits. '12345678901' passes, a ten-digit value fails MinLength, and Persian
        /// digits fail the regex because [0-9] covers ASCII only.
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
        /// Not required: RegularExpression treats null or empty as valid, so the digit check
        /// applies only when a value is given. The same holds for CodePosti, NumberHesab and
        /// AccountingNumber.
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
        /// Dates are plain strings checked only by Required, so any non-blank text passes; this
        /// class makes no format check and no start-before-end check.
        /// </summary>
        [Display(Name = "تاریخ ثبت")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "تاریخ ثبت را وارد نمایید")]
        public string SabtDate { get; set; }
        [Display(Name = "توضیحات")]
        public string Tozihat1 { get; set; }
        [Display(Name = "نام دستگاه")]
        public int IDNameDastgah { get; set; }
        /// <summary>
        /// A byte, so it holds 0 to 255; it has no attribute.
        /// </summary>
        public byte Activity { get; set; }
        [Display(Name = "امضاء پیمانکار")]
        public string SignatursePeymankarPath { get; set; }
        /// <summary>
        /// Needs exactly four ASCII digits: '123' fails MinLength and '12345' fails MaxLength.
        /// </summary>
        [Display(Name = "سال قرارداد")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "سال قرارداد را وارد نمایید")]
        [MinLength(4, ErrorMessage = " سال باید 4 رقم باشد")]
        [MaxLength(4, ErrorMessage = "سال باید 4 رقم باشد")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string YearCreate { get; set; }
        /// <summary>
        /// As a string, its validity comes from the digit regex alone: empty passes, while '1500.5'
        /// or '-10' fails because the point and the minus are not digits.
        /// </summary>
        [Display(Name = "مبلغ قرارداد")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "فرمت صحیح نمی باشد")]
        public string MonyGharardad { get; set; }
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
        /// <summary>
        /// Shares its label with OfficeChartID, which differs only by a trailing space.
        /// </summary>
        [Display(Name = "اداره فعالیت")]
        public string OfficeChartName { get; set; }
        [Display(Name = "نام ادوات ")]
        public string NameDastgah { get; set; }
        public int IDNoeeMojri { get; set; }
        /// <summary>
        /// This field, HajmGharadad and NameVahed are all required and digit-only, so each needs at
        /// least one ASCII digit and nothing else; '0' passes and '12a' fails.
        /// </summary>
        [Display(Name = "قیمت واحد")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "قیمت واحد وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string MonyGheymatVahed { get; set; }
        [Display(Name = "حجم قراداد ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string HajmGharadad { get; set; }
        [Display(Name = " واحد ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "واحد وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string NameVahed { get; set; }
        /// <summary>
        /// Required but without a pattern, while OpertionChartID is an int with no attributes.
        /// </summary>
        [Display(Name = " عملیات ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "عملیات وارد نشده است")]
        public string OpertionChartName { get; set; }
        /// <summary>
        /// Has no attributes and is not computed in this class, so whatever builds the model must
        /// set it.
        /// </summary>
        public string FullNamePeymankar { get; set; }

    }
}
