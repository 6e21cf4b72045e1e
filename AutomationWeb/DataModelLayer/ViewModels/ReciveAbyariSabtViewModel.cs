/*
 * Holds one entry's float amounts, field and office details, and letter, sender and receiver data,
 * all as plain settable properties. JarimehAbyari is the only field with validation rules; the
 * other amounts are floats with no range or format check. Two small holder classes,
 * ReferAbyariUserInfo and ReferAbyariUserInfoSender, carry a user's ID, job, full name and user
 * name for the nested properties at the end. ReferallAbyariSabtViewModel reuses the first of them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ReciveAbyariSabtViewModel
    {
        public int AbyariID { get; set; }
        public String UserID { get; set; }
        public int IDMazraee { get; set; }
        public int IDOpration { get; set; }
        public int IDOffice { get; set; }
        public int IDPeymankar { get; set; }
        /// <summary>
        /// Range bounds the value to 0 through 99999. The RegularExpression then matches the
        /// value's whole string form: the first character must be a digit, followed by any
        /// characters except backslash, slash, colon, asterisk, semicolon and parentheses. So 12
        /// passes both checks, while -3 fails the pattern on its leading minus sign and also fails
        /// Range.
        /// </summary>
        [Display(Name = "جریمه آبیاری")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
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
        /// SendSanadDate is a DateTime here but a string in the status view models, so moving it
        /// between them needs formatting or parsing.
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
        /// MizanKoddahi has no Display name, so label helpers fall back to its property name. The
        /// label text sits on the string NobatKodDahi instead.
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
        /// ReadType, ReadTypeSender and ReadTypeRecive are all Byte here, whereas ReadType is a
        /// bool in the status view models. Each has a Text string set separately.
        /// </summary>
        public Byte ReadType { get; set; }
        public String ReadTypeText { get; set; }
        public Byte ReadTypeSender { get; set; }
        public String ReadTypeSenderText { get; set; }
        public Byte ReadTypeRecive { get; set; }
        public String ReadTypeReciveText { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string AbyariNumbaer { get; set; }
        public Byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        /// <summary>
        /// The send and refer dates are non-nullable DateTime, so a date that was never set holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime AbyariDateSend { get; set; }
        public DateTime AbyariDateRefer { get; set; }
        public DateTime AbyariRecivedDateRefer { get; set; }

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
        /// As with the other status flags, the Text string is not derived from the bool here.
        /// </summary>
        public bool statusErja { get; set; }
        public String statusErjaText { get; set; }

        /// <summary>
        /// The receiver and creator holders share the ReferAbyariUserInfo type, and the sender uses
        /// ReferAbyariUserInfoSender. All three are null until assigned.
        /// </summary>
        public ReferAbyariUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferAbyariUserInfo UserInfo_CreatorLetter { get; set; }
        public ReferAbyariUserInfoSender UserInfo_Sender { get; set; }

    }
    /// <summary>
    /// Holds a user's ID, job, full name and user name as strings. JobID is a string here although
    /// the parent's JobID and job ids are ints, so it must be converted when filled.
    /// </summary>
    public class ReferAbyariUserInfo
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
    }
    /// <summary>
    /// Has the same four string properties as ReferAbyariUserInfo but is a separate type with no
    /// shared base, so an instance of one cannot be assigned to a property of the other.
    /// </summary>
    public class ReferAbyariUserInfoSender
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
    }
}
