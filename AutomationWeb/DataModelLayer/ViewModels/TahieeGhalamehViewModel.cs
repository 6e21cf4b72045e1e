/*
 * Holds one TahieeGhalameh record as it moves between MVC controllers and views. It carries
 * integer ids, paired ...Emroz and ...TaEmroz counts and hectare values, a Mashini set of the same
 * figures, and month and year strings. It also holds display names for linked records, plus the
 * creator, sender and receiver details with the status flags used when the record is referred
 * between users. The class has no logic, and MVC model validation checks the DataAnnotations
 * attributes after binding. No property is derived from another, so every pair, such as a count
 * and its TaEmroz total, must be filled by the caller. ReferTahieeGhalamehUserInfo bundles one
 * user's id, job id, full name and user name for the refer receiver and the creator.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public  class TahieeGhalamehViewModel
    {
        public int GalamehID { get; set; }

        /// <summary>
        /// Range rejects values outside 0 to 999999999. The pattern is matched against the float's
        /// current-culture string: it needs a leading digit and then forbids \ / : * ; ( and ), so
        /// 3.5 passes and -1 fails. Float rounding applies near the top of the range: 999999999 is
        /// stored as 1000000000 and then fails Range.
        /// </summary>
        [Display(Name = "تعداد")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float lblBondelBoredeLast { get; set; }

        /// <summary>
        /// lblDate and lblBondelBoredeLastTaknon carry no validation. An unset DateTime defaults to
        /// DateTime.MinValue.
        /// </summary>
        [Display(Name = "بریده شده مورخ")]
        public DateTime lblDate { get; set; }

        [Display(Name = "جمع کل باندل تاکنون")]
        public float lblBondelBoredeLastTaknon { get; set; }


        /// <summary>
        /// Same float Range and pattern as lblBondelBoredeLast. The TaEmroz value below is stored
        /// separately and is not summed here.
        /// </summary>
        [Display(Name = "هکتار قلمه دستی امروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarGhalamehEmroz { get; set; }

        [Display(Name = "هکتار قلمه دستی تا امروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarGhalamehTaEmroz { get; set; }

        /// <summary>
        /// This is a string, so no numeric or range check applies, and nothing here computes it
        /// from the hectare values.
        /// </summary>
        [Display(Name = "درصد افت نسب به روز قبل")]
        public string DarsadOft { get; set; }

        /// <summary>
        /// Uses the int overload of Range, checking 0 to 999999999 inclusive. An int holds that
        /// range exactly, so no rounding occurs. A negative such as -4 also fails the pattern,
        /// because its string starts with '-'.
        /// </summary>
        [Display(Name = "تعداد باندل بریده امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountBandelBorideEmroz { get; set; }

        [Display(Name = "تعداد باندل بریده تا امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountBandelBorideTaEmroz { get; set; }


        /// <summary>
        /// Same int rules as CountBandelBorideEmroz.
        /// </summary>
        [Display(Name = "باندل بریده تایید شده امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int TaeedBandelBorideEmroz { get; set; }

        [Display(Name = "باندل بریده تایید شده تا امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int TaeedBandelBorideTaEmroz { get; set; }


      
       


        /// <summary>
        /// Same 0 to 999999999 int rules as CountBandelBorideEmroz.
        /// </summary>
        [Display(Name = "تعداد تریلی 10 تنی دستی امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily10TonEmroz { get; set; }



        [Display(Name = "تعداد تریلی 10 تنی دستی تا امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily10TonTaEmroz { get; set; }


        [Display(Name = "تعداد تریلی 5 تنی دستی امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily5TonEmroz { get; set; }



        [Display(Name = "تعداد تریلی 5 تنی دستی تا امروز")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily5TonTaEmroz { get; set; }

        /// <summary>
        /// NoeeTaheeGhalameh is free text with no validation.
        /// </summary>
        [Display(Name = "نوع تهیه قلمه")]
        public string NoeeTaheeGhalameh { get; set; }





        /// <summary>
        /// These ids carry no attributes, so any int value passes model validation.
        /// </summary>
        public string UserID { get; set; }
        public int OfficeID { get; set; }
        public int MahalErsal { get; set; }
        /// <summary>
        /// MahalErsalConvert is a separate string beside the int MahalErsal and is not derived from
        /// it.
        /// </summary>
        public string MahalErsalConvert { get; set; }
        public int IDMazraee { get; set; }
        public int IDMazareeKshtShodeh { get; set; }
        public int IDPeymankar { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "کاربر گرامی ادوات مورد نظر (فاقد دستگاه) راانتخاب کنید")]
        [RegularExpression("-1", ErrorMessage = "کاربر گرامی ادوات مورد نظر (فاقد دستگاه) راانتخاب کنید")]
        public int IDNameDastgah { get; set; }
        public int OperitionID { get; set; }
        [Display(Name = "ماه")]
        public string Month { get; set; }
        [Display(Name = "سال")]
        public string Year { get; set; }
        public byte DraftType { get; set; }
        public DateTime SendSanadDate { get; set; }
        public int JobID { get; set; }
        /// <summary>
        /// SendModiriyat and DateSendModiriyat use the -iyat spelling, while SendModiriatText uses
        /// -iat. All three are separate properties, set independently.
        /// </summary>
        public byte SendModiriyat { get; set; }
            public string SendModiriatText { get; set; }
        public DateTime DateSendModiriyat { get; set; }
        /// <summary>
        /// From here the counts use a narrower Range of 0 to 99999. So 100000 fails here, though
        /// the same number passes CountBandelBorideEmroz above.
        /// </summary>
        [Display(Name = "تعداد جریمه باندل بریده")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountJarimehBandelBorideh { get; set; }

        /// <summary>
        /// Same 0 to 99999 int rules.
        /// </summary>
        [Display(Name = "تعداد باندل بارگیری")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountBandelBargiri { get; set; }

        /// <summary>
        /// Same 0 to 99999 int rules.
        /// </summary>
        [Display(Name = "تعداد جریمه باندل بارگیری")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountJarimehBandelBargiri { get; set; }

        /// <summary>
        /// Description has no length or character rules.
        /// </summary>
        [Display(Name = "توضیحات")]
        public string Description { get; set; }

        [Display(Name = "تعداد باندل بارگیری تا امروز")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountBandelBargiriTaEmroz { get; set; }

        [Display(Name = "تعداد باندل بارگیری تایید شده")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountBandelBargiriTaeedShodeh { get; set; }


        public int IDMonyGharadad { get; set; }
     

        /// <summary>
        /// The Mashini hectare values use a float Range of 0 to 99999. A float represents every
        /// whole number at this scale exactly, so the top-of-range rounding seen with 999999999
        /// does not arise. An entry of 99999.5 fails Range.
        /// </summary>
        [Display(Name = "هکتار قلمه ماشینی امروز")]
        [Range(0d, 99999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarGhalamehEmrozMashini { get; set; }

        [Display(Name = "هکتار قلمه ماشینی تا امروز")]
        [Range(0d, 99999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarGhalamehTaEmrozMashini { get; set; }








        /// <summary>
        /// The Mashini trailer counts keep the 0 to 99999 int ceiling, unlike the 999999999 ceiling
        /// on the counts without that suffix.
        /// </summary>
        [Display(Name = "تعداد تریلی 10 تنی ماشینی امروز")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily10TonMashiniEmroz { get; set; }




        [Display(Name = "تعداد تریلی 10 تنی ماشینی تا امروز")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily10TonMashiniTaEmroz { get; set; }


        [Display(Name = "تعداد تریلی 5 تنی ماشینی امروز")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily5TonMashiniEmroz { get; set; }



        /// <summary>
        /// This name spells mashini in lower case, unlike its siblings, so any lookup by name must
        /// match that spelling.
        /// </summary>
        [Display(Name = "تعداد تریلی 5 تنی ماشینی تا امروز")]
        [Range(0, 99999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int CountTreily5TonmashiniTaEmroz { get; set; }




        /// <summary>
        /// These are display descriptors of the linked record; none is validated.
        /// </summary>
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

        /// <summary>
        /// CreateDate is a string with no MaxLength or pattern, unlike DateCreate in the TBazooee
        /// model.
        /// </summary>
        [Display(Name = "تاریخ ثبت  ")]
        public string CreateDate { get; set; }

        /// <summary>
        /// The full names here are separate settable strings, not built from the first-name and
        /// family properties.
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


        public byte GalamehType { get; set; }
        public int MainLetterID { get; set; }
        public int SendGalamehID { get; set; }
        public DateTime SentGalamehDate { get; set; }
        /// <summary>
        /// userId_sender and UserID_Sender differ only in letter case and are two distinct C#
        /// properties.
        /// </summary>
        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }

        /// <summary>
        /// Each bool status has a Text companion that must be filled alongside it. ReadTypeRecive
        /// below is a byte, not a bool.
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

        public byte ReadTypeRecive { get; set; }
        public string ReadTypeReciveText { get; set; }

        public string PaNevesht { get; set; }
        /// <summary>
        /// Unset DateTime properties default to DateTime.MinValue, which views see as a real value
        /// rather than an absence.
        /// </summary>
        public DateTime GhalamehDateRefer { get; set; }
        public DateTime GhalamehRecivedDateRefer { get; set; }
        /// <summary>
        /// Both user-info references are null until assigned.
        /// </summary>
        public ReferTahieeGhalamehUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferTahieeGhalamehUserInfo UserInfo_CreatorLetter { get; set; }


    }

    public class ReferTahieeGhalamehUserInfo
    {
        public string UserID { get; set; }
        /// <summary>
        /// JobID is a string here, while the outer model's JobID is an int.
        /// </summary>
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }

    }

}
