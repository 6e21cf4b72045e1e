/*
 * Form model in which only the name and description are validated; its three int properties have
 * no validation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class MazraeeManageViewModel
    {

        public int MazareeID { get; set; }

        /// <summary>
        /// Required with AllowEmptyStrings false fails on null, on an empty string and on
        /// whitespace only, and then shows the Persian ErrorMessage.
        /// </summary>
        [Display(Name = "نام مزرعه")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً نام مزرعه را وارد نمایید")]
        public string MazareeName { get; set; }

        [Display(Name = "توضیحات")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً توضیحات که زیر مجموعه کدام عملیات است را وارد نمایید")]


        public string MazareeDesc { get; set; }


        public int MazareeLevel { get; set; }

        /// <summary>
        /// The cultivated farm the node stands for; the entity requires it.
        /// </summary>
        [Display(Name = "کد مزرعه کشت شده")]
        public int IDMazareeKshtShodeh { get; set; }

 
       
    }
}
