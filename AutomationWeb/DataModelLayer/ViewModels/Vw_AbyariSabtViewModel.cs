/*
 * Defines three flat models for listing irrigation entries and their schedules, with no behaviour
 * of their own. Vw_AbyariSabtViewModel repeats most irrigation and fertilizing fields of
 * AbyariSabtViewModel and adds read, numbering and send data. MyVw_AbyariSabtViewModel repeats
 * those again and adds sender and receiver names, letter data, job names and status flags with
 * their texts. Vw_ZamanbandiAbyariMazareeViewModel, inside the Zamanbandi Report region, holds one
 * irrigation schedule row per farm. The three share no base type, so a field added to one is not
 * seen by the others.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
  /// <summary>
  /// Declares AbyariID without [Key], unlike AbyariSabtViewModel, and carries ReadType,
  /// AbyariNumbaer, AbyariType, MainLetterID and AbyariDateSend, which that class lacks.
  /// </summary>
  public  class Vw_AbyariSabtViewModel
    {
        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDOffice { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// This follows the validation of AbyariSabtViewModel.JarimehAbyari, with a numeric range
        /// in place of the length check, so the two should be changed together.
        /// </summary>
        [Display(Name = "جریمه آبیاری")]
        [Range(0d, 99999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float JarimehAbyari { get; set; }
        /// <summary>
        /// Several labels here differ from those of AbyariSabtViewModel for the same property
        /// names, such as EmrozAbyari and TaEmrozAbyari, so a view built on either model shows its
        /// own text.
        /// </summary>
        [Display(Name = "امروز آبیاری")]
        public float EmrozAbyari { get; set; }
        [Display(Name = "تا امروز آبیاری")]
        public float TaEmrozAbyari { get; set; }
        [Display(Name = "امروز کوددهی ")]
        public float EmrozCod { get; set; }
        [Display(Name = "تا امروز کوددهی ")]
        public float TaEmrozCodDahi { get; set; }
        [Display(Name = "تاریخ ثبت  ")]
        public DateTime CreateDateAmaliyat { get; set; }
        [Display(Name = "ماه")]
        public string Month { get; set; }
        [Display(Name = "سال")]
        public string Year { get; set; }
        /// <summary>
        /// DraftType and SendModiriyat are bytes that start at 0 when not set, and the two DateTime
        /// fields below start at DateTime.MinValue.
        /// </summary>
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
        [Display(Name = "راندآبیاری")]
        public float RandAbyari { get; set; }
        [Display(Name = "راندآبیاری تکمیلی")]
        public float RandTakmilyAbyari { get; set; }
        /// <summary>
        /// As in AbyariSabtViewModel, MizanKoddahi has no label and the next label sits on
        /// NobatKodDahi.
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
        [Display(Name = "راند آبیاری تا امروز")]
        public float RandTaEmrozAbyari { get; set; }
        [Display(Name = "راند کوددهی تاامروز")]
        public float RandTaEmrozkodDahi { get; set; }
        public string NumberMazraee { get; set; }
        /// <summary>
        /// The start and end times here have no Display attribute, so their labels fall back to the
        /// property names. EndDateAmaliyat stays nullable, so an unset end binds to null.
        /// </summary>
        public DateTime StartDateAmaliyat { get; set; }
        public DateTime? EndDateAmaliyat { get; set; }
		/// <summary>
		/// ReadType is a bool and ReadTypeText a separate string; nothing in this class derives one
		/// from the other.
		/// </summary>
		public bool ReadType { get; set; }
		public string ReadTypeText { get; set; }
		public string OfficeName { get; set; }
		public string FirstNamePey { get; set; }
		public string FamilyPey { get; set; }
		public string OpertionName { get; set; }
		public string FullNamePeymankar { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        /// <summary>
        /// Spelled AbyariNumbaer, while AbyariSabtViewModel has AbyariNumber, so mapping by
        /// property name does not pair them.
        /// </summary>
        public string AbyariNumbaer { get; set; }
        public byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        /// <summary>
        /// Non-nullable, so an entry with no send time carries DateTime.MinValue, not null.
        /// </summary>
        public DateTime AbyariDateSend { get; set; }
        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }
    }

    #region Zamanbandi Report
    /// <summary>
    /// One schedule row: hectares to irrigate, month and year as strings, the creation, start and
    /// end times, and block, variety, age, office and farm data. StartAbyari and EndAbyari are both
    /// non-nullable, unlike the nullable EndDateAmaliyat of the entry models, so every row carries
    /// an end time, which is DateTime.MinValue if unset.
    /// </summary>
    public class Vw_ZamanbandiAbyariMazareeViewModel
    {
        public int IDAbyariZamanbandi { get; set; }

        public int IDMazraee { get; set; }

        public string UserID { get; set; }

        [Display(Name = " هکتارآبیاری  ")]
        public float HektarAbyari { get; set; }

        [Display(Name = " ماه  ")]
        public string MonthAbyari { get; set; }

        [Display(Name = " سال  ")]
		public string YearAbyari { get; set; }

		[Display(Name = "تاریخ ثبت  ")]
		public DateTime CreatDate { get; set; }

		[Display(Name = "شروع آبیاری   ")]
		public DateTime StartAbyari { get; set; }

		[Display(Name = " پایان آبیاری  ")]       
        public DateTime EndAbyari { get; set; }

        /// <summary>
        /// NameBlook has no Display attribute and a different name from NameBloke in the other
        /// models, so it is neither labelled nor matched by name with them.
        /// </summary>
        public string NameBlook { get; set; }

        [Display(Name = "واریته  ")]
        public string Variteh { get; set; }

        [Display(Name = "سن  ")]
        public string NameSen { get; set; }

        /// <summary>
        /// NameOffice and OfficeName are two independent properties, as in the other models, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }

        public string OfficeName { get; set; }

        /// <summary>
        /// OfficeChartID and OpertionChartID also appear in ControlProjehReportViewModel, under the
        /// same names.
        /// </summary>
        public int OfficeChartID { get; set; }

        public int OpertionChartID { get; set; }

        public int UserEntesabMazraeeID { get; set; }

        [Display(Name = "شماره مزرعه  ")]
        public string NumberMazraee { get; set; }

        [Display(Name = "هکتار  ")]
        public float HektarKeshtShodeh { get; set; }

        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }
    }

    #endregion * Zamanbandi Report *




    /// <summary>
    /// Repeats the field set of Vw_AbyariSabtViewModel by copying it, not by inheritance. It adds a
    /// full name for the contractor, PaNevesht, sender and receiver identities, letter data, job
    /// names, a signature path and approval statuses.
    /// </summary>
    public class MyVw_AbyariSabtViewModel
    {

        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDOffice { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// Same validation as the other two irrigation models, with a numeric range in place of
        /// the length check, so keep all three in step.
        /// </summary>
        [Display(Name = "جریمه آبیاری")]
        [Range(0d, 99999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float JarimehAbyari { get; set; }
        [Display(Name = "امروز آبیاری")]
        public float EmrozAbyari { get; set; }
        [Display(Name = "تا امروز آبیاری")]
        public float TaEmrozAbyari { get; set; }
        [Display(Name = "امروز کوددهی ")]
        public float EmrozCod { get; set; }
        [Display(Name = "تا امروز کوددهی ")]
        public float TaEmrozCodDahi { get; set; }
        [Display(Name = "تاریخ ثبت  ")]
        public DateTime CreateDateAmaliyat { get; set; }

        /// <summary>
        /// The start and end times sit next to the creation time here, without labels;
        /// EndDateAmaliyat is nullable while StartDateAmaliyat is not.
        /// </summary>
        public DateTime StartDateAmaliyat { get; set; }
        public DateTime? EndDateAmaliyat { get; set; }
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
        [Display(Name = "راندآبیاری")]
        public float RandAbyari { get; set; }
        [Display(Name = "راندآبیاری تکمیلی")]
        public float RandTakmilyAbyari { get; set; }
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
        [Display(Name = "راند آبیاری تا امروز")]
        public float RandTaEmrozAbyari { get; set; }
        [Display(Name = "راند کوددهی تاامروز")]
        public float RandTaEmrozkodDahi { get; set; }
        public string NumberMazraee { get; set; }
        public string OfficeName { get; set; }
        public string FirstNamePey { get; set; }
        public string FamilyPey { get; set; }
        public string FullNamePey { get; set; }
        public string OpertionName { get; set; }
        public string PaNevesht { get; set; }
        /// <summary>
        /// Read state comes in three forms, each with its own text. ReadType is a bool, while
        /// ReadTypeSender and ReadTypeRecive are bytes, so those two can hold more than two values.
        /// </summary>
        public bool ReadType { get; set; }
        public string ReadTypeText { get; set; }
        public byte ReadTypeSender { get; set; }
        public string ReadTypeSenderText { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string AbyariNumbaer { get; set; }
        public byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        public DateTime AbyariDateSend { get; set; }

        public string FirstName_reciver { get; set; }
        public string Family_reciver { get; set; }
        /// <summary>
        /// FullName_reciver and FullName_sender are named differently from FullNameRecive and
        /// FullNameSender in AbyariSabtViewModel, and none of the full names here is built from the
        /// first and family names.
        /// </summary>
        public string FullName_reciver { get; set; }
        public string UserName_reciver { get; set; }

        public string FirstName_Sender { get; set; }
        public string Family_Sender { get; set; }
        public string FullName_sender { get; set; }
        public string UserName_Sender { get; set; }

        public string LetterNumbaer { get; set; }
        public byte LetterType { get; set; }

        /// <summary>
        /// Job IDs are int here but string in AbyariSabtViewModel, so an unset value is 0 here and
        /// null there.
        /// </summary>
        public int jobid_sender { get; set; }
        public int jobid_recive { get; set; }
        public string jobName_sender { get; set; }
        public string jobName_recive { get; set; }
        /// <summary>
        /// Holds one signature path, where AbyariSabtViewModel keeps separate creator, sender and
        /// receiver signatures.
        /// </summary>
        public string SignatursePath { get; set; }

        /// <summary>
        /// Each status flag has its own text property, and nothing here keeps a flag and its text
        /// in step, so code that sets one must set the other.
        /// </summary>
        public bool statusErsal { get; set; }
        public string statusErsalText { get; set; }
        public bool statusTaeed { get; set; }
        public string statusTaeedText { get; set; }
        public bool statusTaeedRecive { get; set; }
        public string statusTaeedReciveText { get; set; }
        public byte ReadTypeRecive { get; set; }
        public string ReadTypeReciveText { get; set; }
        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }
    }
}
