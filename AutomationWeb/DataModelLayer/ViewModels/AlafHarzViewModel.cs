using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   /// <summary>
   /// A weed type entry. AlafID is what AfatViewModel.AlafID and the AlafHarzN slots refer to.
   /// </summary>
   public class AlafHarzViewModel
    {
        public int AlafID { get; set; }
        /// <summary>
        /// The name must be at least one character long and at most nine.
        /// </summary>
        [Display(Name = "نام علف هرز")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string AlafName { get; set; }
        public string AlafDetails { get; set; }
        public int AlafLevel { get; set; }
        public int AlafDetermainLevel { get; set; }
    }
}
