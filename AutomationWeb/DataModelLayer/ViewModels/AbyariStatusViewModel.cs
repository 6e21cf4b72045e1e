/*
 * Carries one status record as flat, settable properties with no logic of its own, so all filling,
 * conversion and checking happen in the code that uses it. Display attributes supply the label
 * text that label helpers show for the marked fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class AbyariStatusViewModel
    {
        public int IDStatusAbyari { get; set; }
        public int IDPeymankar { get; set; }
        [Display(Name = "شماره صورت وضعیت")]
        public string NumberStatus { get; set; }
        public string YearZeraee { get; set; }
        public string ConvertToHororf { get; set; }
        [Display(Name = "ماه")]
        public String Month { get; set; }
        [Display(Name = "سال")]
        public String Year { get; set; }
        [Display(Name = "از تاریخ")]
        public string DateAz { get; set; }
        [Display(Name = "تا تاریخ")]
        public string DateTa { get; set; }
        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public Byte DraftType { get; set; }
        public string SendSanadDate { get; set; }
        public Double AnjamShode { get; set; }
        public Double Jarimeh { get; set; }
        public Double TaeedShodeh { get; set; }
        [Display(Name = "توضیحات")]
        public string Description { get; set; }
        [Display(Name = " تاریخ ثبت")]
        public DateTime DateCreate { get; set; }
        public int JobID { get; set; }
        public int IDCodeHazine { get; set; }
        public String OfficeName { get; set; }
        public string NumberDoc { get; set; }
        /// <summary>
        /// Each later stage is a Byte code, a Text string and a date string, each set separately.
        /// Nothing ties them together, and an unset code reads as 0.
        /// </summary>
        public Byte SendMoavenat { get; set; }
        public String SendMoavenatText { get; set; }

        public string DateSendMoavenat { get; set; }
        public Byte SendModiriatStatus { get; set; }
        public String SendModiriatStatusText { get; set; }
        public string DateSendModiratStatus { get; set; }
        public Byte SendMoavenKeshsavarzi { get; set; }
        public String SendMoavenKeshsavarziText { get; set; }
        public string DateSendMoavenKeshavarzi { get; set; }
        public Byte SendMali { get; set; }
        public String SendMaliText { get; set; }
        public string DateSendMaili { get; set; }
        [Display(Name = "نام و نام خانوادگی")]
        public string fullnamepeymankar { get; set; }
        public string firstname { get; set; }
        public string family { get; set; }
        public string operationname { get; set; }
        public int idoperation { get; set; }

    }
}
