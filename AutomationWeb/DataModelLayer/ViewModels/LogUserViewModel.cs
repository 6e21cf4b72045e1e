/*
 * Plain data holder with no behavior; its only logic is the Display attributes, which give every
 * string property a Persian label.
 */
using System;

using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class LogUserViewModel
    {
        public int UserLogID { get; set; }

        [Display(Name = "ساعت و تاریخ رویداد")]

        public string LogDateClouckIn { get; set; }

        /// <summary>
        /// Unlike the string LogDateClouckIn, this is a DateTime with no Display label, so it can
        /// be sorted chronologically.
        /// </summary>
        public DateTime  LogDateClouckInConvert { get; set; }

        [Display(Name = "نام کاربری")]

        public string LogUserNameIn { get; set; }

        [Display(Name = "آیپی")]

        public string LogIpConnection { get; set; }

        [Display(Name = "نوع پارامتر")]

        public string LogParameter { get; set; }

        [Display(Name = "مسیر و محل رویداد")]

        public string LogAction { get; set; }

        [Display(Name = "نوع مرورگر")]

        public string LogBrowser { get; set; }

        [Display(Name = "نام کاربر")]

        public string FullName { get; set; }

 
    }
}
