/*
 * Carries one irrigation schedule record to and from views as plain properties with no logic, and
 * the Display attributes supply the Persian labels shown for each field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// IDMazraee and MazraeeID are both present, and nothing here keeps them equal.
    /// </summary>
    public class AbyariZamanbandiViewModel
    {
        public int IDAbyariZamanbandi { get; set; }

        public int IDMazraee { get; set; }



        public string UserID { get; set; }


        public string NameBlook { get; set; }
        

        public string OfficeName { get; set; }
        public int OfficeChartID { get; set; }


        public int OpertionChartID { get; set; }
        public int MazraeeID { get; set; }
        [Display(Name = " هکتارآبیاری  ")]

        public float HektarAbyari { get; set; }
        /// <summary>
        /// Month and year are free strings, so no range or format is enforced on them.
        /// </summary>
        [Display(Name = " ماه  ")]
        public string MonthAbyari { get; set; }
        [Display(Name = " سال  ")]

        public string YearAbyari { get; set; }
        /// <summary>
        /// CreatDate, StartAbyari and EndAbyari are non-nullable, so an unset date holds
        /// DateTime.MinValue, and no check keeps StartAbyari at or before EndAbyari.
        /// </summary>
        [Display(Name = "تاریخ ثبت  ")]

        public DateTime CreatDate { get; set; }
        [Display(Name = "شروع آبیاری   ")]

        public DateTime StartAbyari { get; set; }
        [Display(Name = " پایان آبیاری  ")]

        public DateTime EndAbyari { get; set; }
        [Display(Name = "واریته  ")]

        public string Variteh { get; set; }
      
        [Display(Name = "سن  ")]
        public string NameSen { get; set; }
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }
        [Display(Name = "شماره مزرعه  ")]
        public string NumberMazraee { get; set; }
        /// <summary>
        /// HektarKeshtShodeh and HektarAbyari are separate floats with no rule tying one to the
        /// other.
        /// </summary>
        [Display(Name = "هکتار  ")]
        public float HektarKeshtShodeh { get; set; }
    }
}
