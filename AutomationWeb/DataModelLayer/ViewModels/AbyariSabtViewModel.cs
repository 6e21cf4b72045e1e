/*
 * Carries one irrigation and fertilizing entry for a farm block between a form and the code behind
 * it. It holds daily and to-date amounts, rounds, remainders, penalties and location data, along
 * with the names, job titles, signatures and user IDs of the creator, sender and receiver. Only
 * JarimehAbyari is validated, by a range and a pattern, and the other properties are plain holders
 * with display labels. None of the values that look derived, such as the full names or remainders,
 * is computed here, so whatever fills the model must set each one.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   public class AbyariSabtViewModel
    {
        /// <summary>
        /// [Key] marks AbyariID as the identifier for Data Annotations consumers; the Vw and MyVw
        /// models declare AbyariID without it.
        /// </summary>
        [Key]
        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDOffice { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// Both checks run on the bound value. Range allows 0 through 99999, and the pattern needs
        /// the value's text to begin with a digit and contain no backslash, slash, colon, asterisk,
        /// semicolon or parenthesis. For example, 12.5 passes both, -3 fails both because its text
        /// starts with a minus sign, and 100000 passes the pattern but fails the range.
        /// </summary>
        [Display(Name = "جریمه آبیاری")]
        [Range(0.0, 99999.0, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float JarimehAbyari { get; set; }
        [Display(Name = "آبیاری امروز")]
        public float EmrozAbyari { get; set; }
        [Display(Name = "تا امروز")]
        public float TaEmrozAbyari { get; set; }
        [Display(Name = "امروز کوددهی ")]
        public float EmrozCod { get; set; }
        [Display(Name = "تا امروز")]
        public float TaEmrozCodDahi { get; set; }
        [Display(Name = "تاریخ ثبت  ")]
        public DateTime CreateDateAmaliyat { get; set; }
        [Display(Name = "ماه")]
        public string Month { get; set; }
        [Display(Name = "سال")]
        public string Year { get; set; }
        public byte DraftType { get; set; }
        public DateTime SendSanadDate { get; set; }
        public DateTime DateSendModiriyat { get; set; }
        public int JobID { get; set; }
        public byte SendModiriyat { get; set; }
        [Display(Name = "جریمه کوددهی")]
        public float JarimehCood { get; set; }
        public int IDMonyGharadad { get; set; }
        [Display(Name = "آبیاری تکمیلی")]
        public float Abyaritakmily { get; set; }
        [Display(Name = "راند آبیاری")]
        public float RandAbyari { get; set; }
        [Display(Name = "راند آبیاری تا امروز")]
        public float RandTaEmrozAbyari { get; set; }
        [Display(Name = "راند کوددهی تاامروز")]
        public float RandTaEmrozkodDahi { get; set; }
        [Display(Name = "راندآبیاری تکمیلی")]
        public float RandTakmilyAbyari { get; set; }
        /// <summary>
        /// This int has no Display attribute, so a label for it shows its property name; the label
        /// text that follows is attached to the string NobatKodDahi instead.
        /// </summary>
        public int MizanKoddahi { get; set; }
        [Display(Name = "میزان کوددهی")]
        public string NobatKodDahi { get; set; }
        [Display(Name = "باقی مانده آبیاری")]
        public float BaghiMandehAbyari { get; set; }
        [Display(Name = "باقی مانده کوددهی")]
        public float BaghiMandehKodDahi { get; set; }
        [Display(Name = "راند کوددهی")]
        public float RandkodDahi { get; set; }
        [Display(Name = "راند کوددهی تکمیلی")]
        public float RandTakmilyKodDahi { get; set; }
        [Display(Name = "کوددهی تکمیلی")]
        public float KodTakmili { get; set; }
        [Display(Name = "ترمیم سر فارو")]
        public float TarmimSarfaroo { get; set; }
        [Display(Name = "وجین علف هرز")]
        public float VajinAlafHarz { get; set; }
        public int IDMazareeKshtShodeh { get; set; }
        [Display(Name = "هکتار  ")]
        public float HektarKeshtShodeh { get; set; }
        [Display(Name = "بلوک  ")]
        public string NameBloke { get; set; }
        public string IPS { get; set; }
        public string YearZeraee { get; set; }
        [Display(Name = "واریته  ")]
        public string Variteh { get; set; }
        [Display(Name = "سن  ")]
        public string NameSen { get; set; }
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }
        [Display(Name = "تاریخ و ساعت شروع  ")]
        public DateTime StartDateAmaliyat { get; set; }
        /// <summary>
        /// Nullable, unlike StartDateAmaliyat, so an entry can be held with a start but no end; a
        /// missing value binds to null rather than DateTime.MinValue.
        /// </summary>
        [Display(Name = "تاریخ و ساعت پایان  ")]
        public DateTime? EndDateAmaliyat { get; set; }
        public string NumberMazraee { get; set; }
        /// <summary>
        /// The record's number and office as stored, which the edit form posts back unchanged.
        /// </summary>
        public string AbyariNumber { get; set; }
        public string OfficeName { get; set; }
        /// <summary>
        /// Each person appears as first name, family name and full name in separate properties, and
        /// nothing here joins the first two into the third.
        /// </summary>
        public string  FirstName_creator { get; set; }
        public string Family_creator { get; set; }
        public string FullNameCreator { get; set; }
        public string FirstName_Sender { get; set; }
        public string Family_Sender { get; set; }
        public string FullNameSender { get; set; }
        public string FirstName_reciver { get; set; }
        public string Family_reciver { get; set; }
        public string FullNameRecive { get; set; }
        public string SignatureCreator { get; set; }
        public string SignatureSender { get; set; }
        public string SignatureRecive { get; set; }
        public string JobNameCreator { get; set; }
        public string JobNameSender { get; set; }
        public string JobNameRecive { get; set; }
        /// <summary>
        /// These job IDs are strings here, while MyVw_AbyariSabtViewModel declares jobid_sender and
        /// jobid_recive as int, so copying between the two needs a conversion.
        /// </summary>
        public string jobid_sender { get; set; }
        public string jobid_recive { get; set; }
        public string Operation { get; set; }
        public string MainUserID { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string GetUserID_Sender { get; set; }
        public string GetUserID_recive { get; set; }
        public string UserName_reciver { get; set; }
        public string UserName_Sender { get; set; }
        public string Mojri { get; set; }
        public string FirstNamePey { get; set; }
        public string FamilyPey { get; set; }
        public string FullNamePey { get; set; }
        /// <summary>
        /// The bool and its text are independent properties, so the text must be set alongside the
        /// flag.
        /// </summary>
        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }
    }
}
