/*
 * Holds one TBazooee record as it moves between MVC controllers and views: integer ids, float
 * entry fields, month, year and creation strings, display names for linked records, and the
 * creator, sender and receiver details with the status flags used when the record is passed
 * between users. The class has no logic. MVC model validation checks the DataAnnotations
 * attributes on the entry fields after binding, and every other property is plain data that
 * whoever builds the model must fill. ReferTBazoeeUserInfo bundles one user's id, job id, full
 * name and user name, and is attached once for the refer receiver and once for the creator.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   public class TBazooeeViewModel
    {
        public int TBazoeeID { get; set; }
        public int IDCodeDastgah { get; set; }
        public string UserID { get; set; }
        public int OperitionID { get; set; }

        /// <summary>
        /// Range rejects values below 0 or above 999999999. The pattern is matched against the
        /// value's current-culture string: it needs a leading digit, followed only by characters
        /// other than \ / : * ; ( and ). So -2 fails both checks, while 12.5 passes. A float keeps
        /// about seven significant digits, so an entry of 999999999 is stored as 1000000000 and
        /// then fails Range.
        /// </summary>
        [Display(Name = "   کارکرد امروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float KarkardEmroz { get; set; }

        /// <summary>
        /// Uses the same Range and pattern as KarkardEmroz. Nothing here links its value to
        /// KarkardEmroz.
        /// </summary>
        [Display(Name = "   کارکرد تاامروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float KarkardTaEmrooz { get; set; }

        /// <summary>
        /// Has no validation and is not computed in this class, so the caller must set it.
        /// </summary>
        [Display(Name = "باقیمانده ")]
        public float Baghemandeh { get; set; }

        /// <summary>
        /// Same float Range and pattern rules as KarkardEmroz, including the rounding at the top of
        /// the range.
        /// </summary>
        [Display(Name = "ساعت کارکرد")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float KarkardTime { get; set; }

        /// <summary>
        /// This pattern ends in + rather than *, so it needs at least two characters: "05" passes
        /// but "5" fails. MaxLength caps the string at 9 characters. A null or empty string passes
        /// both attributes, because both skip missing values.
        /// </summary>
        [Display(Name = "تاریخ ثبت")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string DateCreate { get; set; }

        public int IDMazraee { get; set; }

        /// <summary>
        /// Same MaxLength and two-character pattern rules as DateCreate.
        /// </summary>
        [Display(Name = "ماه")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string MonthBazoee { get; set; }

        [Display(Name = "سال")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string YearBazoee { get; set; }

        public int IDPeymankar { get; set; }
        public byte DraftType { get; set; }
        public string DraftTypeText { get; set; }
        /// <summary>
        /// Non-nullable DateTime values default to DateTime.MinValue when not set. DateSendModiriat
        /// further down is a separate string property, not a view of DateSendModiriyat.
        /// </summary>
        public DateTime SendSanadDate { get; set; }
        public DateTime DateSendModiriyat { get; set; }

        /// <summary>
        /// Same float Range and pattern rules as KarkardEmroz.
        /// </summary>
        [Display(Name = "جریمه")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float jarimeh { get; set; }
        public int IDVahed { get; set; }
        public int JobID { get; set; }
        public byte SendModiriat { get; set; }
        public string  SendModiriatText { get; set; }
        public string DateSendModiriat { get; set; }
        public int IDMonyGharadad { get; set; }


        /// <summary>
        /// Unlike the date fields, this pattern has no leading-digit rule. Any 1 to 9 characters
        /// free of \ / : * ; ( and ), such as "abc", pass.
        /// </summary>
        [Display(Name = "نوع ادوات")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NoeeAdavat { get; set; }
        public string girandeh { get; set; }

        [Display(Name = " نام دستگاه")]
        public string NameDastgah { get; set; }


        [Display(Name = " کد دستگاه")]
        public string CodeDastgah { get; set; }
        public int IDMazareeKshtShodeh { get; set; }
        public string NumberMazraee { get; set; }
        [Display(Name = "واریته  ")]
        public string Variteh { get; set; }
        [Display(Name = "سن  ")]
        public string NameSen { get; set; }
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }
        [Display(Name = "هکتار  ")]
        public float HektarKeshtShodeh { get; set; }
        [Display(Name = "بلوک  ")]
        public string NameBloke { get; set; }
        [Display(Name = "نام عملیات  ")]
        public string OpertionName { get; set; }
        public string IPS { get; set; }
        public string YearZeraee { get; set; }

        [Display(Name = "نام واحد  ")]
        public string NameVahed { get; set; }
        /// <summary>
        /// The full-name properties are not derived from the first-name and family properties; each
        /// one is set independently.
        /// </summary>
        public string FirstName_creator  { get; set; }

        public string Family_creator  { get; set; }
        public string FullNameCreator  { get; set; }

        public string FirstName_Sender  { get; set; }

        public string Family_Sender  { get; set; }
        public string FullNameSender  { get; set; }


        public string FirstName_reciver  { get; set; }

        public string Family_reciver  { get; set; }
        public string FullNameRecive { get; set; }

        public string SignatureCreator  { get; set; }
        public string SignatureSender  { get; set; }

        public string SignatureRecive  { get; set; }
        public string JobNameCreator  { get; set; }

        public string JobNameSender  { get; set; }
        public string JobNameRecive  { get; set; }
        public string jobid_sender  { get; set; }
        public string jobid_recive  { get; set; }
        public string Ferstandeh  { get; set; }


        public string MainUserID { get; set; }

        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }


        public string GetUserID_Sender  { get; set; }
        public string GetUserID_recive  { get; set; }


        public string UserName_reciver  { get; set; }
        public string UserName_Sender { get; set; }
        public string Mojri  { get; set; }
        public string FirstNamePey  { get; set; }
        public string FamilyPey  { get; set; }
        public string FullNamePey  { get; set; }


        public byte TBazoeeType { get; set; }

        public int MainLetterID { get; set; }

        public int SendTBazoeeID { get; set; }
        public DateTime SentTBazoeeDate { get; set; }
        /// <summary>
        /// userId_sender differs from UserID_Sender only in letter case. C# treats them as two
        /// properties, so each must be set and read by its exact spelling.
        /// </summary>
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }

        /// <summary>
        /// Each status flag has a companion Text string that this class never derives from the
        /// flag, so the two must be filled together.
        /// </summary>
        public bool ReadType { get; set; }
        public string ReadTypeText { get; set; }
        public bool statusErsal { get; set; }
        public string statusErsalText { get; set; }

        public bool statusTaeed { get; set; }
        public string  statusTaeedText { get; set; }

        public bool statusTaeedRecive { get; set; }
        public string statusTaeedReciveText { get; set; }

        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }

        /// <summary>
        /// ReadTypeRecive is a byte, not a bool like ReadType, so it can hold more than two states.
        /// </summary>
        public byte ReadTypeRecive { get; set; }
        public string ReadTypeReciveText { get; set; }

        public string PaNevesht { get; set; }

        public string Description { get; set; }
        /// <summary>
        /// Both user-info references stay null until assigned. Reading a member through either of
        /// them before that throws a NullReferenceException.
        /// </summary>
        public ReferTBazoeeUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferTBazoeeUserInfo UserInfo_CreatorLetter { get; set; }
    }


    /// <summary>
    /// JobID is a string here, while the outer model's JobID is an int.
    /// </summary>
    public class ReferTBazoeeUserInfo
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }

    }

}
