/*
 * Form model with required name and description strings plus an int level and an int id.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class OpertionChartViewModel
    {
        [Display(Name = "نام عملیات")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام عملیات را وارد نمایید")]
        public string OpertionChartName { set; get; }

        [Display(Name = "توضیحات")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً توضیحات که زیر مجموعه کدام عملیات است را وارد نمایید")]

        public string OpertionChartDescrition { set; get; }


        /// <summary>
        /// The level and the id carry no attributes, so any int, including zero or a negative
        /// number, binds and validates.
        /// </summary>
        public int OpertionChartLevel { set; get; }

        public int OpertionChartID { set; get; }

    }
}
