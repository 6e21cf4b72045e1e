/*
 * Carries a report's id, name, description and level for a form. Name and description are required
 * and reject null, empty or whitespace-only text, while id and level go unvalidated.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ReportViewModel
    {
        public int Reportid { get; set; }
        [Display(Name = "نام گزارش")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام گزارش را وارد نمایید")]
        public string ReportName { get; set; }
        [Display(Name = "توضیحات")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً توضیحات که زیر مجموعه کدام گزارش است را وارد نمایید")]
        public string ReportDesc { get; set; }
        public string ReportLevel { get; set; }
    }
}
