/*
 * Flat holder that pairs a user's id and names with an IDMenholManage, a start and end DateTime, a
 * bool status with a text twin, and four more plain int fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class MenholManageEntesabViewModel
    {
        public int UserEntesabMenholID { get; set; }
        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string family { get; set; }
        public string FullName { get; set; }
        public int IDMenholManage { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime StartEntesabMenholManageDate { get; set; }
        public DateTime EndEntesabMenholManageDate { get; set; }
        public bool StstusEntesabMenholManage { get; set; }
        public string StstusEntesabMenholManageText { get; set; }


        /// <summary>
        /// Year is the only validated property: null, empty or whitespace-only text fails with the
        /// ErrorMessage.
        /// </summary>
        [Display(Name = "سال ")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً سال را وارد نمایید")]
        public string Year { get; set; }

        public string NameManhol { get; set; }
        public string Office { get; set; }
        public string Tolid { get; set; }
        public int Manhol { get; set; }
        public int BM_Latral { get; set; }
        public int Zamin { get; set; }
        public int Manhol_Bala { get; set; }

    }
}
