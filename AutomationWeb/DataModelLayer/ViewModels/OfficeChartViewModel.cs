/*
 * Form model with a required name and description and three unvalidated ints: two levels and an
 * id.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class OfficeChartViewModel
    {

 
        [Display(Name = "نام اداره")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام اداره را وارد نمایید")]
        public string  OfficeChartName { set; get; }

        [Display(Name = "توضیحات")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً توضیحات که زیر مجموعه کدام اداره است را وارد نمایید")]

        public string OfficeChartDescrition { set; get; }


        /// <summary>
        /// Neither level has a Range attribute, so zero or negative values pass validation.
        /// </summary>
        public int OfficeChartLevel { set; get; }
        public int OfficeDetermineLevel { set; get; }

        public int OfficeChartid { set; get; }
 
    }
}
