/*
 * Holds one project-control report row with Display labels for its columns. It carries office and
 * operation chart IDs, start and end dates kept as strings, a day count, the operation volume,
 * year, office, farm number and operation name.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public  class ControlProjehReportViewModel
    {
        public int IDProjeh { get; set; }
        public int OfficeChartID { get; set; }
        public int OpertionChartID { get; set; }
        [Display(Name = " تاریخ شروع")]
        public string StartDateProjeh { get; set; }
        [Display(Name = " تاریخ پایان")]
        public string EndDateProjeh { get; set; }
        /// <summary>
        /// CountDayProjeh is stored rather than worked out from the two date strings, so it keeps
        /// whatever value it was given.
        /// </summary>
        [Display(Name = "تعداد روزهای پروژه ")]
        public int CountDayProjeh { get; set; }
        [Display(Name = "حجم عملیات ")]
        public float HajmAmaliyat { get; set; }
        [Display(Name = "سال ")]
        public string YearCreate { get; set; }
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }
        public string NumberMazraee { get; set; }
        [Display(Name = "عملیات ")]
        public string Operation { get; set; }
    }
}
