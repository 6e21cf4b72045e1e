/*
 * Carries a form letter between views and controllers; the title and body show Persian labels and
 * fail validation when null or empty, since AllowEmptyStrings is false.
 */
using System.ComponentModel.DataAnnotations;
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class AdminStrativeFormLetterViewModel
    {
        public int AdminStrativeFormLetterID { get; set; }
        /// <summary>
        /// A bool, so it can tell apart only two letter types.
        /// </summary>
        public bool AdminStrativeFormTypeLetter { get; set; }
        [Display(Name = "عنوان نامه")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "عنوان نامه وارد نشده است")]
        public string AdminStrativeFormTitleLetter { get; set; }
        [Display(Name = "متن نامه")]
        [Required(AllowEmptyStrings = false, ErrorMessage ="متن نامه وارد نشده است")]
        public string AdminStrativeFormContentLetter { get; set; }

        public string UserID { get; set; }
    }
}
