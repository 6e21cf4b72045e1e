/*
 * Carries a job entry's name and description, both required, along with a level, a determine-level
 * value and its int key, which are not validated.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class JobsChartViewModel
    {
        

        

        [Display(Name ="نام شغل")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام شغل را وارد نمایید")]
        public string JobsChartName { get; set; }

        [Display(Name = "توضیحات")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً توضیحات که زیر مجموعه کدام شغل است را وارد نمایید")]
        public string JobsChartDescrition { get; set; }

        
        /// <summary>
        /// As an int with no attribute, the level defaults to 0 when it is not set.
        /// </summary>
        public int JobsChartLevel { get; set; }

        
        public int JobsDetermineLevel { get; set; }

        
        public int JobsChartid { get; set; }

        
    }
}
