/*
 * Holds one payment review for an irrigation contract as flat properties with no behaviour: tax,
 * payable and total amounts, contract data, contractor, work done to date and what remains. The
 * Display attributes give the labels that MVC helpers such as LabelFor show, and properties
 * without one fall back to their own name. No validation attribute is present, so any value the
 * binder can convert is accepted.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class AbyariPResidegiViewModel
    {
        public int IDPResidegiAbyari { get; set; }
        public int IDStatusAbyari { get; set; }
        [Display(Name = "ارسال به مدیر مالی")]
        public string NameTo { get; set; }
        public int TaxID { get; set; }
        [Display(Name = "ارزش افزوده ")]
        public float TaxName { get; set; }
        [Display(Name = "مقدار قابل پرداخت ")]
        public float MablaghGhabelPardakht { get; set; }
        [Display(Name = "مقدار قابل پرداخت با ارزش افزوده ")]
        public float MablaghPlasArzeshAfzodeh { get; set; }
        [Display(Name = "  مبلغ کل پرداختی ")]
        public float SumKolMablagh { get; set; }
        public string UserID { get; set; }
        [Display(Name = "تاریخ ثبت ")]
        public string DateCreate { get; set; }
        public byte DraftType { get; set; }
        /// <summary>
        /// Non-nullable, so when unset it holds DateTime.MinValue rather than null;
        /// DateSendMoavenat behaves the same.
        /// </summary>
        public DateTime SendSanadDate { get; set; }
        public int JobID { get; set; }
        public string JobName { get; set; }
        public int PeymankarID { get; set; }
        public string FullNamePeymankar { get; set; }
        public string NumberGhradad { get; set; }
        public string DateGhradad { get; set; }
        /// <summary>
        /// MablaghGhardad and jarimeh are double, while the other amounts are float. A float keeps
        /// about seven significant digits, so 123456789 stored in one reads back as 123456792,
        /// while a double keeps it exactly.
        /// </summary>
        public double MablaghGhardad { get; set; }
        public float hajmGhardad { get; set; }
        public float GhematVahed { get; set; }
        [Display(Name = "مقدار قابل پرداخت بدون ارزش افزوده ")]
        public float KarkardRiyaliNotTax { get; set; }
        [Display(Name = "باقی مانده حجم قرارداد ")]
        public float BaghimandehHajmGharadad { get; set; }
        [Display(Name = "انجام شده تاکنون ")]
        public float AmaliyatAnjamShodehTaKonon { get; set; }
        [Display(Name = "آخرین صورت وضعیت ")]
        public string LastStatus { get; set; }
        [Display(Name = "مقدار کارکرد ")]
        public float MeghdarKarkard { get; set; }
        [Display(Name = "انجام شده فعلی ")]
        public float AmaliyatAnjamShodehTaFeli { get; set; }
        [Display(Name = "باقی مانده مبلغ قرارداد ")]
        public float BaghimandehGharadad { get; set; }
        public double jarimeh { get; set; }
        public string NumberDocPResidegi { get; set; }
        public byte SendMoavenat { get; set; }
        public DateTime DateSendMoavenat { get; set; }
       
        [Display(Name = "سال")]
        public string YearTax { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string OperationName { get; set; }
        public int OperationID { get; set; }
        public string DateAz { get; set; }
        public string DateTa { get; set; }
        public string Codehazineh { get; set; }
    }
}
