/*
 * Matches ReciveAbyariSabtViewModel property for property in its amounts, field details, read
 * flags, letter data and status flags, so the same code patterns for filling and reading apply. It
 * differs in three ways. JarimehAbyari has a length-limited pattern and no Range, and the class
 * has no AbyariRecivedDateRefer. It also has no UserInfo_Sender; its two holders use the
 * ReferAbyariUserInfo type declared beside ReciveAbyariSabtViewModel.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ReferallAbyariSabtViewModel
    {
        public int AbyariID { get; set; }
        public String UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDOffice { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// The pattern allows a digit followed by at most four more characters, none of them
        /// backslash, slash, colon, asterisk, semicolon or parentheses, so the value's string form
        /// is one to five characters long. For example, 12345 passes, 123456 fails, and a negative
        /// value fails on its leading minus sign. No Range attribute is applied, so this length cap
        /// is the only bound.
        /// </summary>
        [Display(Name = "جریمه آبیاری")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]{0,4}$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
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
        [Display(Name = "ماه")]
        public String Month { get; set; }
        [Display(Name = "سال")]
        public String Year { get; set; }
        public Byte DraftType { get; set; }
        /// <summary>
        /// SendSanadDate and DateSendModiriyat are non-nullable DateTime, so unset ones hold
        /// DateTime.MinValue. SendSanadDate is a string in the status view models, so copying
        /// across needs parsing.
        /// </summary>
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
        /// MizanKoddahi has no Display name, so label helpers show its property name. The label on
        /// NobatKodDahi applies to that string property only.
        /// </summary>
        public int MizanKoddahi { get; set; }
        [Display(Name = "میزان کوددهی")]
        public String NobatKodDahi { get; set; }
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
        public String NameBloke { get; set; }
        public String IPS { get; set; }
        public String YearZeraee { get; set; }
        [Display(Name = "واریته  ")]
        public String Variteh { get; set; }
        [Display(Name = "سن  ")]
        public String NameSen { get; set; }
        [Display(Name = "اداره  ")]
        public String NameOffice { get; set; }
        [Display(Name = "راند آبیاری تا امروز")]
        public float RandTaEmrozAbyari { get; set; }
        [Display(Name = "راند کوددهی تاامروز")]
        public float RandTaEmrozkodDahi { get; set; }
        public String NumberMazraee { get; set; }
        public String OfficeName { get; set; }
        public String FirstNamePey { get; set; }
        public string FamilyPey { get; set; }
        public String FullNamePey { get; set; }
        public String OpertionName { get; set; }
        /// <summary>
        /// All three read flags are Byte codes here, each with a Text string set separately by the
        /// caller.
        /// </summary>
        public Byte ReadType { get; set; }
        public String ReadTypeText { get; set; }
        public Byte ReadTypeSender { get; set; }
        public String ReadTypeSenderText { get; set; }
        public Byte ReadTypeRecive { get; set; }
        public String ReadTypeReciveText { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        /// <summary>
        /// AbyariNumbaer and LetterNumbaer are strings, so their numbering is kept as given and not
        /// checked here.
        /// </summary>
        public string AbyariNumbaer { get; set; }
        public Byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        public DateTime AbyariDateSend { get; set; }
        /// <summary>
        /// Only send and refer dates are held, and both default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime AbyariDateRefer { get; set; }

        public String FirstName_reciver { get; set; }
        public String Family_reciver { get; set; }
        public String FullName_reciver { get; set; }
        public String UserName_reciver { get; set; }
        public String FirstName_Sender { get; set; }
        public String Family_Sender { get; set; }
        public String FullName_sender { get; set; }
        public String UserName_Sender { get; set; }
        public string LetterNumbaer { get; set; }
        public Byte LetterType { get; set; }
        public int jobid_sender { get; set; }
        public int jobid_recive { get; set; }
        public String jobName_sender { get; set; }
        public String jobName_recive { get; set; }
        public string SignatursePath { get; set; }
        public bool statusErsal { get; set; }
        public String statusErsalText { get; set; }
        public bool statusTaeed { get; set; }
        public String statusTaeedText { get; set; }
        public bool statusTaeedRecive { get; set; }
        public String statusTaeedReciveText { get; set; }


        public String PaNevesht { get; set; }
        public String Description { get; set; }
        /// <summary>
        /// statusErja is a bool with a separately set Text string, like the other status flags
        /// above.
        /// </summary>
        public bool statusErja { get; set; }
        public String statusErjaText { get; set; }

        /// <summary>
        /// Both holders are ReferAbyariUserInfo instances whose JobID is a string, unlike the int
        /// JobID on this model, and both are null until assigned.
        /// </summary>
        public ReferAbyariUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferAbyariUserInfo UserInfo_CreatorLetter { get; set; }
    }
}
