/*
 * Holds a contract's unit price and volume for one operation, together with unit, operation and
 * contractor name text and four int keys. DataAnnotations supply the labels and checks.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class GheymatGharadadHajmOperationViewModel
    {
        public int IDMonyGharadad { get; set; }
        public int IDVahed { get; set; }
        public int OpertionChartID { get; set; }
        public int IDPeymankar { get; set; }

        /// <summary>
        /// The pattern tests the float's text form, so a whole price such as 1500 passes, while
        /// 12.5 fails on its decimal point and -1 on its sign.
        /// </summary>
        [Display(Name = "قیمت واحد")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "قیمت واحد وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float MonyGheymatVahed { get; set; }
        
        [Display(Name = "حجم قراداد ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "حجم وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public float HajmGharadad { get; set; }


        /// <summary>
        /// Required turns away empty and blank text, which the pattern alone would accept, so the
        /// year must be one or more digits.
        /// </summary>
        [Display(Name = " سال ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "سال وارد نشده است")]
        [RegularExpression("^[0-9]*$", ErrorMessage = "کاربر گرامی فقط می توانید عدد وارد کنید")]
        public string YearCreate { get; set; }


        /// <summary>
        /// Any characters are allowed in the unit name, so textual unit names pass
        /// validation.
        /// </summary>
        [Display(Name = " واحد ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "واحد وارد نشده است")]
        public string NameVahed { get; set; }



        /// <summary>
        /// Required rejects null, empty or whitespace text, and any other characters pass.
        /// </summary>
        [Display(Name = " عملیات ")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "عملیات وارد نشده است")]
        public string OpertionChartName { get; set; }



        /// <summary>
        /// The name, family, contract number and father's name fields carry labels only, so they
        /// may be left empty.
        /// </summary>
        [Display(Name = " نام  ")]
        public string NamePeymankar { get; set; }

        [Display(Name = " نام خانوادگی  ")]
        public string FamilyPeymankar { get; set; }
        [Display(Name = " شماره قراداد  ")]
        public string NumberGharadad { get; set; }


        [Display(Name = " نام پدر   ")]
        public string FatherName { get; set; }
    }
}
