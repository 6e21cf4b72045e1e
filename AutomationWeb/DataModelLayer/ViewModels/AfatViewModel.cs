/*
 * Holds one record's fields as auto-properties for passing between controllers and views, with
 * data-annotation attributes that supply field labels and the length, pattern and range checks
 * that model validation runs. Nothing in the class computes or cross-checks values: text beside a
 * flag, a full name beside its parts, or a code beside its name is each set on its own by whoever
 * fills the object. Much of the class is six parallel groups of 25 nullable properties that share
 * one suffix list, then four numbered slots of codes and names. Two ReferAfatUserInfo properties
 * hold further user details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   /// <summary>
   /// Strings start as null and value types at their defaults (0, false or DateTime.MinValue), so
   /// an object that was never filled passes every Range and pattern check here: 0 lies inside each
   /// inclusive range, and its text 0 matches each numeric pattern.
   /// </summary>
   public class AfatViewModel
    { 

        /// <summary>
        /// Key marks AfatID as the identifying property for Entity Framework and other readers of
        /// these attributes; it adds no validation, so an unfilled object keeps 0 here.
        /// </summary>
        [Key]
        public int AfatID { get; set; }//کلید اصلي  جدول
        public int IDMazraee { get; set; }
        /// <summary>
        /// OperitionID is nullable and can stay null, while the plain int IDs beside it fall back
        /// to 0 when not set.
        /// </summary>
        public int? OperitionID { get;  set; }
        /// <summary>
        /// Null and empty values pass, because the pattern and length checks both accept them and
        /// nothing is Required. A filled value must be at most nine characters long, start with a
        /// digit, and have at least one more character that is not a backslash, slash, colon,
        /// asterisk, semicolon or parenthesis. So 05 passes, any single character fails, and 1a
        /// passes because letters are not excluded.
        /// </summary>
        [Display(Name = "ماه")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string Month { get; set; }
        /// <summary>
        /// Year follows the same rules as Month: a four-digit number passes, ten digits fail on
        /// length, and null or empty passes.
        /// </summary>
        [Display(Name = "سال")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string Year { get; set; }
        /// <summary>
        /// The same pattern applies to the creation date, with the slash of a yyyy/MM/dd date
        /// allowed.
        /// </summary>
        [Display(Name = "تاریخ ثبت")]
        [MaxLength(10, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string CreateDate { get; set; }
        public int IDPeymankar { get; set; }
        public byte DraftType { get; set; }
        /// <summary>
        /// SendSanadDate, DateSendModiriyat and SentAfatDate are not nullable, so an unset one
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime SendSanadDate { get; set; }
        public System.DateTime DateSendModiriyat { get;  set; }
        public string UserID { get;  set; }
        public int JobID { get;  set; }
        public byte SendModiriyat { get;  set; }
        /// <summary>
        /// SendModiriatText is not derived from SendModiriyat, so code that changes the byte must
        /// also set this text.
        /// </summary>
        public string SendModiriatText { get;  set; }

        public int IDMonyGharadad { get;  set; }
        /// <summary>
        /// First of six groups of 25 nullable properties that share one suffix list in the same
        /// order, from Tofordi to Abamektin; the other groups start with Meghdar, Masahat, Doz,
        /// Darsad and NoeeMohasbeh. Adding or removing a suffix means editing all six groups,
        /// because only the names link them, and null here means no value rather than 0.
        /// </summary>
        public int? IDSamTofordi { get;  set; }
        public int? IDSamSankor { get;  set; }
        public int? IDSamGezabox { get;  set; }
        public int? IDSamRandap { get;  set; }
        public int? IDSamGeramaxon { get;  set; }
        public int? IDSamAtrazin { get;  set; }
        public int? IDSamAradikan { get;  set; }
        public int? IDSamTabosan { get;  set; }
        public int? IDSamGiyahGit { get;  set; }
        public int? IDSamGiyahVit { get;  set; }
        public int? IDSamTerflan {  get;  set; }
        public int? IDSamNisron { get;  set; }
        public int? IDSamBoroDifakom { get;  set; }
        public int? IDSamDiyazanbon { get;  set; }
        public int? IDSamGalantSuper { get;  set; }
        public int? IDSamLontral { get;  set; }
        public int? IDSamTilet { get;  set; }
        public int? IDSamFolikor { get;  set; }
        public int? IDSamDeltaMetrin { get;  set; }
        public int? IDSamStokler { get;  set; }
        public int? IDSamParakvit { get;  set; }
        public int? IDSamAmatrin { get;  set; }
        public int? IDSamSitovit { get;  set; }
        public int? IDSamFreeGit { get;  set; }
        public int? IDSamAbamektin { get;  set; }
        /// <summary>
        /// Shares its Display label with OpertionNameAmaliyat1, just as OpertionSharhAmaliyat3 and
        /// OpertionSharhAmaliyat4 share one; these string fields carry labels only and no
        /// validation.
        /// </summary>
        [Display(Name = "نام عملیات  ")]
        public string OpertionName { get; set; }
        /// <summary>
        /// OprationName1 to OprationName4 hold nullable ints; the string fields from
        /// OpertionNameAmaliyat1 onward are set separately, and the class does not keep the two
        /// sets in step.
        /// </summary>
        public int? OprationName1 { get; set; }

        public int? OprationName2 { get; set; }

        public int? OprationName3 { get; set; }

        public int? OprationName4 { get; set; }

        public int? AlafID { get; set; }
        [Display(Name = "نام عملیات  ")]
        public string OpertionNameAmaliyat1 { get; set; }
        [Display(Name = "نوع عملیات  ")]
        public string OpertionNoeeAmaliyat2 { get; set; }
        [Display(Name = "شرح عملیات  ")]
        public string OpertionSharhAmaliyat3 { get; set; }
        [Display(Name = "شرح عملیات  ")]
        public string OpertionSharhAmaliyat4 { get; set; }

        /// <summary>
        /// These float? values stay null when a form leaves them out, which differs from 0; no
        /// group of this kind carries a Range or pattern check.
        /// </summary>
        public float? MeghdarSamTofordi { get;  set; }
        public float? MeghdarSamSankor { get;  set; }
        public float? MeghdarSamGezabox { get;  set; }
        public float? MeghdarSamRandap { get;  set; }
        public float? MeghdarSamGeramaxon { get;  set; }
        public float? MeghdarSamAtrazin { get;  set; }
        public float? MeghdarSamAradikan { get;  set; }
        public float? MeghdarSamTabosan { get;  set; }
        public float? MeghdarSamGiyahGit { get;  set; }
        public float? MeghdarSamGiyahVit { get;  set; }
        public float? MeghdarSamTerflan { get;  set; }
        public float? MeghdarSamNisron { get;  set; }
        public float? MeghdarSamBoroDifakom { get;  set; }
        public float? MeghdarSamDiyazanbon { get;  set; }
        public float? MeghdarSamGalantSuper { get;  set; }
        public float? MeghdarSamLontral { get;  set; }
        public float? MeghdarSamTilet { get;  set; }
        public float? MeghdarSamFolikor { get;  set; }
        public float? MeghdarSamDeltaMetrin { get;  set; }
        public float? MeghdarSamStokler { get;  set; }
        public float? MeghdarSamParakvit { get;  set; }
        public float? MeghdarSamAmatrin { get;  set; }
        public float? MeghdarSamSitovit { get;  set; }
        public float? MeghdarSamFreeGit { get;  set; }
        public float? MeghdarSamAbamektin { get;  set; }


        /// <summary>
        /// No value in the Meghdar, Masahat, Doz or Darsad groups is computed from another, so for
        /// any suffix the four numbers are whatever the filler stored.
        /// </summary>
        public float? MasahatSamTofordi { get;  set; }
        public float? MasahatSamSankor { get;  set; }
        public float? MasahatSamGezabox { get;  set; }
        public float? MasahatSamRandap { get;  set; }
        public float? MasahatSamGeramaxon { get;  set; }
        public float? MasahatSamAtrazin { get;  set; }
        public float? MasahatSamAradikan { get;  set; }
        public float? MasahatSamTabosan { get;  set; }
        public float? MasahatSamGiyahGit { get;  set; }
        public float? MasahatSamGiyahVit { get;  set; }
        public float? MasahatSamTerflan { get;  set; }
        public float? MasahatSamNisron { get;  set; }
        public float? MasahatSamBoroDifakom { get;  set; }
        public float? MasahatSamDiyazanbon { get;  set; }
        public float? MasahatSamGalantSuper {get;  set; }
        public float? MasahatSamLontral { get;  set; }
        public float? MasahatSamTilet { get;  set; }
        public float? MasahatSamFolikor { get;  set; }
        public float? MasahatSamDeltaMetrin { get;  set; }
        public float? MasahatSamStokler { get;  set; }
        public float? MasahatSamParakvit { get;  set; }
        public float? MasahatSamAmatrin { get;  set; }
        public float? MasahatSamSitovit { get;  set; }
        public float? MasahatSamFreeGit { get;  set; }
        public float? MasahatSamAbamektin { get;  set; }
        /// <summary>
        /// Like the other float? groups, these keep about seven significant digits, so 0.1 is held
        /// as the nearest float rather than exactly 0.1.
        /// </summary>
        public float? DozSamTofordi { get;  set; }
        public float? DozSamSankor { get;  set; }
        public float? DozSamGezabox { get;  set; }
        public float? DozSamRandap { get;  set; }
        public float? DozSamGeramaxon { get;  set; }
        public float? DozSamAtrazin { get;  set; }
        public float? DozSamAradikan { get;  set; }
        public float? DozSamTabosan { get;  set; }
        public float? DozSamGiyahGit { get;  set; }
        public float? DozSamGiyahVit { get;  set; }
        public float? DozSamTerflan { get;  set; }
        public float? DozSamNisron { get;  set; }
        public float? DozSamBoroDifakom { get;  set; }
        public float? DozSamDiyazanbon { get;  set; }
        public float? DozSamGalantSuper { get;  set; }
        public float? DozSamLontral { get;  set; }
        public float? DozSamTilet { get;  set; }
        public float? DozSamFolikor { get;  set; }
        public float? DozSamDeltaMetrin { get;  set; }
        public float? DozSamStokler { get;  set; }
        public float? DozSamParakvit { get;  set; }
        public float? DozSamAmatrin { get;  set; }
        public float? DozSamSitovit { get;  set; }
        public float? DozSamFreeGit { get;  set; }
        public float? DozSamAbamektin { get;  set; }
        public float? DarsadSamTofordi { get;  set; }
        public float? DarsadSamSankor { get;  set; }
        public float? DarsadSamGezabox { get;  set; }
        public float? DarsadSamRandap { get;  set; }
        public float? DarsadSamGeramaxon { get;  set; }
        public float? DarsadSamAtrazin { get;  set; }
        public float? DarsadSamAradikan { get;  set; }
        public float? DarsadSamTabosan { get;  set; }
        public float? DarsadSamGiyahGit { get;  set; }
        public float? DarsadSamGiyahVit { get;  set; }
        public float? DarsadSamTerflan { get;  set; }
        public float? DarsadSamNisron { get;  set; }
        public float? DarsadSamBoroDifakom { get;  set; }
        public float? DarsadSamDiyazanbon { get;  set; }
        public float? DarsadSamGalantSuper { get;  set; }
        public float? DarsadSamLontral { get;  set; }
        public float? DarsadSamTilet { get;  set; }
        public float? DarsadSamFolikor { get;  set; }
        public float? DarsadSamDeltaMetrin { get;  set; }
        public float? DarsadSamStokler { get;  set; }
        public float? DarsadSamParakvit { get;  set; }
        public float? DarsadSamAmatrin { get;  set; }
        public float? DarsadSamSitovit { get;  set; }
        public float? DarsadSamFreeGit { get;  set; }
        public float? DarsadSamAbamektin { get;  set; }
        /// <summary>
        /// Free strings with no length or character rules, unlike the validated name fields below.
        /// </summary>
        public string NoeeMohasbehSamTofordi { get;  set; }
        public string NoeeMohasbehSamSankor { get;  set; }
        public string NoeeMohasbehSamGezabox { get;  set; }
        public string NoeeMohasbehSamRandap { get;  set; }
        public string NoeeMohasbehSamGeramaxon { get;  set; }
        public string NoeeMohasbehSamAtrazin { get;  set; }
        public string NoeeMohasbehSamAradikan { get;  set; }
        public string NoeeMohasbehSamTabosan { get;  set; }
        public string NoeeMohasbehSamGiyahGit { get;  set; }
        public string NoeeMohasbehSamGiyahVit { get;  set; }
        public string NoeeMohasbehSamTerflan { get;  set; }
        public string NoeeMohasbehSamNisron { get;  set; }
        public string NoeeMohasbehSamBoroDifakom { get;  set; }
        public string NoeeMohasbehSamDiyazanbon { get;  set; }
        public string NoeeMohasbehSamGalantSuper { get;  set; }
        public string NoeeMohasbehSamLontral { get;  set; }
        public string NoeeMohasbehSamTilet { get;  set; }
        public string NoeeMohasbehSamFolikor { get;  set; }
        public string NoeeMohasbehSamDeltaMetrin { get;  set; }
        public string NoeeMohasbehSamStokler { get;  set; }
        public string NoeeMohasbehSamParakvit { get;  set; }
        public string NoeeMohasbehSamAmatrin { get;  set; }
        public string NoeeMohasbehSamSitovit { get;  set; }
        public string NoeeMohasbehSamFreeGit { get;  set; }
        public string NoeeMohasbehSamAbamektin { get;  set; }

        /// <summary>
        /// Four numbered slots, each with AlafHarz and Royeshi nullable ints here and NameAlafHarz
        /// and NameRoyeshi strings below. Only the number suffix pairs a code with its name, so the
        /// code in AlafHarz2 goes with NameAlafHarz2, and whoever fills one must fill the other.
        /// </summary>
        public int? AlafHarz1 { get; set; }
        public int? Royeshi1 { get; set; }

        public int? AlafHarz2 { get; set; }

        public int? Royeshi2 { get; set; }

        public int? AlafHarz3 { get; set; }

        public int? Royeshi3 { get; set; }

        public int? AlafHarz4 { get; set; }

        public int? Royeshi4 { get; set; }

        /// <summary>
        /// The name fields take text of at most nine characters without a backslash, slash, colon,
        /// asterisk, semicolon or parenthesis.
        /// </summary>
        [Display(Name = "نام مزرعه")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameAlafHarz1 { get; set; }
        /// <summary>
        /// Unlike Month and Year, these patterns need no leading digit, so a single allowed
        /// character such as X passes; null and empty also pass.
        /// </summary>
        [Display(Name = "فرم رویشی1")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameRoyeshi1 { get; set; }
        [Display(Name = "نوع علف هرز2 ")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameAlafHarz2 { get; set; }
        [Display(Name = "فرم رویشی2")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameRoyeshi2 { get; set; }
        [Display(Name = "نوع علف هرز3 ")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameAlafHarz3 { get; set; }
        [Display(Name = "فرم رویشی3")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameRoyeshi3 { get; set; }
        [Display(Name = "نوع علف هرز4 ")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameAlafHarz4 { get; set; }
        [Display(Name = "فرم رویشی4")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NameRoyeshi4 { get; set; }
        /// <summary>
        /// NoeeKontrol and NoeeAdavat follow the same nine-character rules, so a ten-character
        /// value fails on length even when every character is allowed.
        /// </summary>
        [Display(Name = "نوع کنترل")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NoeeKontrol { get;  set; }
        [Display(Name = "نوع ادوات")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string NoeeAdavat { get; set; }
        /// <summary>
        /// Range bounds are inclusive: 0 and 999999999 pass, while -1 and 1000000000 fail. The
        /// pattern is matched against the number's text, and its * lets the tail after the first
        /// digit be empty, so 7 passes; a negative value fails the pattern too, because its text
        /// starts with a minus sign.
        /// </summary>
        [Display(Name = "تعداد کارت")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int TedadaKartZanbor { get; set; }
        [Display(Name = "تعداد لوله")]
        [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public int TedadaLolehZanbor { get; set; }
        /// <summary>
        /// The float is compared against double bounds, and its text is matched as well: 12.5
        /// passes with the dot after the leading digit, as does 12,5 where the current culture
        /// writes a comma, and 0.5 passes because it starts with 0.
        /// </summary>
        [Display(Name = "هکتار انجام شده امروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarAnjamEmroz { get; set; }
        /// <summary>
        /// Nothing checks this against HektarAnjamEmroz; the two stay consistent only through the
        /// code that sets them.
        /// </summary>
        [Display(Name = "هکتار انجام شده تاامروز")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float HektarAnjamTaEmroz { get; set; }
        /// <summary>
        /// jarimeh has the same checks as the hectare fields. As a float it keeps about seven
        /// significant digits, so 123456789 passes Range but is stored as 123456792.
        /// </summary>
        [Display(Name = "جریمه")]
        [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public float jarimeh { get; set; }
        public int IDCodeDastgah { get; set; }
        /// <summary>
        /// Same rules as Month: at most nine characters, a leading digit and at least two
        /// characters.
        /// </summary>
        [Display(Name = "سن جدید")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression("^[0-9][^\\\\/:*;\\\\)\\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string SenJadid { get; set; }

        /// <summary>
        /// From here on the fields carry only Display labels or nothing at all, so any text, and
        /// null, is accepted.
        /// </summary>
        [Display(Name = " نام دستگاه")]
        public string NameDastgah { get;  set; }
        [Display(Name = " کد دستگاه")]
        public string CodeDastgah { get;  set; }
        public int IDMazareeKshtShodeh { get;  set; }
        public string NumberMazraee { get; set; }
        [Display(Name = "واریته  ")]
        public string Variteh { get; set; }
        [Display(Name = "سن  ")]
        public string NameSen { get; set; }
        [Display(Name = "اداره  ")]
        public string NameOffice { get; set; }
        [Display(Name = "وضعیت  ")]
        public string Status { get; set; }
        /// <summary>
        /// Unlike the hectare fields above, HektarKeshtShodeh has no Range or pattern check, and an
        /// unset value reads as 0.
        /// </summary>
        [Display(Name = "هکتار  ")]
        public float HektarKeshtShodeh { get; set; }
        [Display(Name = "بلوک  ")]
        public string NameBloke { get; set; }
        [Display(Name = "تولید  ")]
        public string TolidMarbotFillZehkesh { get; set; }
        public string OfficeMarbotFillZehkesh { get; set; }
        [Display(Name = "زهکش")]
        public string Zekesh { get; set; }
        public string NameBlookMarbotZehkesh { get; set; }
        public string IPS { get;  set; }
        public string YearZeraee { get;  set; }
        /// <summary>
        /// With NotMapped, Entity Framework leaves Message out of any table this type maps to; no
        /// other property here carries that mark.
        /// </summary>
        [NotMapped]
        public string Message { get; set; }//برای ارسال پیام از کنترلر به ویوی
        public string FirstName_creator { get; set; }//نام و نام خانوادگی ایجادکننده نامه راگرفته ونمایش میدهیم
        public string Family_creator { get; set; }//نام و نام خانوادگی ایجادکننده نامه راگرفته ونمایش میدهیم
        /// <summary>
        /// FullNameCreator is a property in its own right, not joined from FirstName_creator and
        /// Family_creator, so the three can disagree unless the filler sets all of them. The
        /// sender, receiver and FirstNamePey, FamilyPey and FullNamePey groups work the same way.
        /// </summary>
        public string FullNameCreator { get; set; }//نام و نام خانوادگی ایجادکننده نامه راگرفته ونمایش میدهیم


        public string FirstName_Sender { get; set; }//نام و نام خانوادگی ارسال کننده نامه رااز جدول ویوی پروفایل کاربران می گیریم
        public string Family_Sender { get; set; }//نام و نام خانوادگی ارسال کننده نامه رااز جدول ویوی پروفایل کاربران می گیریم
        public string FullNameSender { get; set; }//نام و نام خانوادگی ارسال کننده نامه رااز جدول ویوی پروفایل کاربران می گیریم


        public string FirstName_reciver { get; set; }//نام و نام خانوادگی دریانت کننده نامه را می گیریم 
        public string Family_reciver { get; set; }//نام و نام خانوادگی دریافت کننده نامه را می گیریم 
        public string FullNameRecive { get; set; }//نام و نام خانوادگی دریافت کننده نامه را می گیریم 


        public string SignatureCreator { get; set; }//امضاء ایجادکننده
        public string SignatureSender { get; set; }//امضاء ارسال کننده
        public string SignatureRecive { get; set; }//امضاء دریافت کننده
        public string JobNameCreator { get; set; }//سمت ایجادکننده نامه
        public string JobNameSender { get; set; }//سمت ارسال کننده نامه
        public string JobNameRecive { get; set; }//سمت دریافت کننده  نامه

        /// <summary>
        /// jobid_sender and jobid_recive are strings while JobID above is an int, so comparing them
        /// needs a conversion.
        /// </summary>
        public string jobid_sender { get; set; }//ارسال کننده
        public string jobid_recive { get; set; }//کد سمت دریافتی
        public string MainUserID { get; set; }
        public string UserID_Sender { get; set; }//ارسال کننده
        public string UserID_recive { get; set; }//کد سمت دریافتی

        public string GetUserID_Sender { get; set; }//ارسال کننده
        public string GetUserID_recive { get; set; }//کد سمت دریافتی


        public string UserName_reciver { get; set; }
        public string UserName_Sender { get; set; }
        public string Mojri { get; set; }//کاربر فعال  در ایجاد پروژهو محصول

        public  string FirstNamePey { get; set; }
    
        public  string FamilyPey { get; set; }
 
        public  string FullNamePey { get; set; }
   


        public byte AfatType { get;set; }
        public int MainLetterID { get; set; }
        public int SendAfatID { get; set; }
        public DateTime SentAfatDate { get; set; }
        /// <summary>
        /// userId_sender and UserID_Sender differ only in letter case; C# treats them as two
        /// properties, each holding its own value.
        /// </summary>
        public string userId_sender { get; set; } 
        public string userId_reciver { get; set; } 

        /// <summary>
        /// Each bool flag from ReadType to statusErja has a matching Text string that the class
        /// never fills from the flag, so a view shows whatever text was set, and null by default.
        /// </summary>
        public bool ReadType { get; set; }

        public string ReadTypeText { get; set; }


        public bool statusErsal { get; set; }

        public string statusErsalText { get; set; }

        public bool statusTaeed { get; set; }

        public string statusTaeedText { get; set; }
        public bool statusTaeedRecive { get; set; }

        public string statusTaeedReciveText { get; set; }
        public bool statusErja { get; set; }

        public string statusErjaText { get; set; }

        /// <summary>
        /// ReadTypeRecive is a byte, not a bool like ReadType, so it can hold more than two states;
        /// its text is also set separately.
        /// </summary>
        public byte ReadTypeRecive { get; set; }

        public string ReadTypeReciveText { get; set; }



        public string PaNevesht { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Both ReferAfatUserInfo properties start as null because the class creates no instance,
        /// so code must set or check them before reading FullName or UserName through them.
        /// </summary>
        public ReferAfatUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferAfatUserInfo UserInfo_CreatorLetter { get; set; }
    }
}
