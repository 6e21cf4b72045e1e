/*
 * Carries one Kesht record between the data layer and MVC views as a flat set of auto-properties,
 * with no methods and no logic of its own. Input fields carry DataAnnotations: Display names label
 * them, and Range, RegularExpression and MaxLength rules run during model validation, so invalid
 * entries are caught by a model-state check. The remaining properties hold contractor, field,
 * device and operation details, plus the record's sending, receiving and approval workflow, and
 * none of them are validated here. Paired values such as totals, full names and status texts are
 * plain stored fields, so whoever fills the object must keep them consistent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.ViewModels
{
   /// <summary>
   /// Every property is a public get/set auto-property that keeps its type's default until set: 0
   /// for numbers, false for bools, null for strings and ReferKeshtUserInfo, and DateTime.MinValue
   /// for the non-nullable dates.
   /// </summary>
   public class KeshtViewModel
    {
        /// <summary>
        /// [Key] makes KeshtID the primary key if Entity Framework maps this class; an unset
        /// instance has KeshtID 0.
        /// </summary>
        [Key]
        public int KeshtID { get; set; }

    /// <summary>
    /// The pattern used throughout this class needs a digit first, then
    /// any characters other than backslash, slash, colon, asterisk, semicolon or
    /// parentheses. An int is matched through its invariant-culture string, so 250 is checked as
    /// "250".
    /// </summary>
    [Display(Name = "تعداد قلمه فارو دستی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountGhalamehDastiFaroEmroz { get; set; }

    /// <summary>
    /// Range and the pattern both check this int. -3 fails both, because it is below 0 and its text
    /// starts with '-' rather than a digit. 250 passes both.
    /// </summary>
    [Display(Name = "تعداد قلمه فارو دستی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountGhalamehDastiFaroTaEmroz { get; set; }

    /// <summary>
    /// Nothing in the class ties a TaEmroz value to its Emroz partner, so a running figure lower
    /// than the day's figure still validates.
    /// </summary>
    [Display(Name = "تعداد قلمه فارو ماشینی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountGhalamehMashiniFaroEmroz { get; set; }

    [Display(Name = "تعداد قلمه فارو ماشینی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountGhalamehMashiniFaroTaEmroz { get; set; }

    /// <summary>
    /// This float and HektarKeshtShodehTaEmroz carry no Range or pattern, unlike the Mashini
    /// hectare fields further down, so a negative value passes validation.
    /// </summary>
    [Display(Name = "هکتارکشت دستی امروز")]
    public float HektarKeshtShodehEmroz { get; set; }

    [Display(Name = "هکتارکشت دستی تاامروز")]
    public float HektarKeshtShodehTaEmroz { get; set; }

    /// <summary>
    /// The four trailer pairs (10 and 5 ton, Dasti and Mashini) share the 0 to 999999999 limit and
    /// the pattern used by the counts above.
    /// </summary>
    [Display(Name = "تعداد تریلی10تنی دستی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili10TonGhalameDasti_KestShodeEmroz { get; set; }

    [Display(Name = "تعداد تریلی10تنی دستی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili10TonGhalameDasti_KestShodeTaEmroz { get; set; }

    [Display(Name = "تعداد تریلی5تنی دستی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili5TonGhalameDasti_KestShodeEmroz { get; set; }

    [Display(Name = "تعداد تریلی5تنی دستی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili5TonGhalameDasti_KestShodeTaEmroz { get; set; }

    [Display(Name = "تعداد تریلی10تنی ماشینی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili10TonGhalameMashini_KestShodeEmroz { get; set; }

    [Display(Name = "تعداد تریلی10تنی ماشینی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili10TonGhalameMashini_KestShodeTaEmroz { get; set; }

    [Display(Name = "تعداد تریلی5تنی ماشینی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili5TonGhalameMashini_KestShodeEmroz { get; set; }

    [Display(Name = "تعداد تریلی5تنی ماشینی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int CountTreili5TonGhalameMashini_KestShodeTaEmroz { get; set; }
        
        
    /// <summary>
    /// The contractor's name and family (at most 100 characters each) with a space between;
    /// null or empty strings pass the regular-expression check.
    /// </summary>
    [Display(Name = "نام پیمانکار کشت دستی")]
    [MaxLength(201, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public string FullNamePeymankarKeshtDasti { get; set; }
    /// <summary>
    /// These two contractor IDs have no attributes; 0 is accepted and is also what an unset value
    /// reads as.
    /// </summary>
    public int  PeymankarIDKeshtDasti { get; set; }
    public int PeymankarIDTaheeGhalamehtDasti { get; set; }

    /// <summary>
    /// This is an int validated like the counts; the string FullNamePeymankarTaheeGhalamehDasti
    /// below is a separate value with no checks.
    /// </summary>
    [Display(Name = "نام پیمانکار تهیه قلمه")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int PeymankarNameTaheeGhalameh { get; set; }
        public string  FullNamePeymankarTaheeGhalamehDasti { get; set; }
        /// <summary>
        /// IDCodeDastgah is an int, separate from the strings CodeDastgah and NameDastgah further
        /// down; nothing here keeps them in step.
        /// </summary>
        public int IDCodeDastgah { get; set; }
        
        /// <summary>
        /// This pattern ends in + rather than *, so it needs at least two characters: "7" fails
        /// while "07" passes. MaxLength caps the text at 9 characters, and null or empty strings
        /// pass both attributes.
        /// </summary>
        [Display(Name = "ماه")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string Manth { get; set; }

        /// <summary>
        /// Same rules as Manth, so a one-character value such as "5" is rejected by the pattern.
        /// </summary>
        [Display(Name = "سال")]
        [MaxLength(9, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\/:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string Year { get; set; }
        public string UserID { get; set; }
        public byte DraftType { get; set; }
        /// <summary>
        /// These DateTime fields are not nullable, so an unset one reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime SendSanadDate { get; set; }
        public DateTime DateSendModiriyat { get; set; }
        public string SendModiriatText { get; set; }

    
        /// <summary>
        /// Slash is absent from this pattern's excluded set, so a ten-character slash-separated
        /// value like "1234/56/78" passes both the pattern and MaxLength(10). Colons and semicolons
        /// still fail.
        /// </summary>
        [Display(Name = "تاریخ ثبت")]
        [MaxLength(10, ErrorMessage = "  [0] رقم باشد")]
        [RegularExpression(@"^[0-9][^\\:*;\\)\(]+$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
        public string CreateDate { get; set; }
        /// <summary>
        /// OperitionID is stored apart from the OpertionName text further down; nothing in the
        /// class links the two.
        /// </summary>
        public int OperitionID { get; set; }

        public int  IDMazraee { get; set; }

    /// <summary>
    /// NumberMazraeeTaheeGhalamehConvert below is a separate string; nothing in the class converts
    /// this int into it.
    /// </summary>
    [Display(Name = "نام مزرعه تهیه قلمه  ")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int  NumberMazraeeTaheeGhalameh { get; set; }
        public string NumberMazraeeTaheeGhalamehConvert { get; set; }
        public int JobID { get; set; }
    public byte SendModiriyat { get; set; }
    /// <summary>
    /// Range uses double bounds here. A fractional 2.5 passes, because its text starts with a digit
    /// and the pattern excludes neither '.' nor ','.
    /// </summary>
    [Display(Name = "حمل تریلی درون مزرعه کشت با تراکتور")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public float HamlTreiliDaronMazraeeKeshtBatraktor { get; set; }

    /// <summary>
    /// Each float quantity in this block is followed by an int NameVahed field under the same 0 to
    /// 999999999 rule; the pairing exists only by position and name.
    /// </summary>
    [Display(Name = "واحد")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int NameVahedHamlTreiliDaronMazraeeKeshtBatraktor { get; set; }

    [Display(Name = "پاکسازی تریلی")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public float PaksaziTreili { get; set; }

    [Display(Name = "واحد")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]
    public int NameVahedPaksaziTreili { get; set; }

    [Display(Name = "حمل تریلی از مزرعه تهیه قلمه به مزرعه کشت")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { get; set; }

    [Display(Name = "واحد")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public int NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor { get; set; }

    /// <summary>
    /// EjareeBahaTraktor and its NameVahed field follow the same float-plus-int pattern as the
    /// trailer items above.
    /// </summary>
    [Display(Name = "اجاره بهاء تراکتور جهت فعالیت کششی")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float EjareeBahaTraktor { get; set; }

    [Display(Name = "واحد")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public int NameVahedEjareeBahaTraktor { get; set; }

    /// <summary>
    /// Padash and jarimeh are floats limited to 0 through 999999999, so neither accepts a negative
    /// number.
    /// </summary>
    [Display(Name = "هکتار پاداش دستی")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float  Padash { get; set; }

    [Display(Name = "هکتار جریمه دستی")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float jarimeh { get; set; }

      public int  IDMonyGharadad { get; set; }

    /// <summary>
    /// A float keeps only about seven significant digits, so large hectare totals lose their
    /// fractional part.
    /// </summary>
    [Display(Name = "هکتار کشت شده ماشینی امروز")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float HektarKeshtShodehEmrozMashini { get; set; }

    [Display(Name = "هکتار کشت شده ماشینی تاامروز")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float HektarKeshtShodehTaEmrozMashini { get; set; }

    /// <summary>
    /// The sum is stored, not computed: nothing here adds HektarKeshtShodehEmroz and
    /// HektarKeshtShodehEmrozMashini, so for 1.5 and 2 the caller must set 3.5 itself. The TaEmroz
    /// sum works the same way.
    /// </summary>
    [Display(Name = "مجموع هکتار کشت شده دستی و ماشینی امروز")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float SumHektarDastiMashiniEmroz { get; set; }

    [Display(Name = "مجموع هکتار کشت شده دستی و ماشینی تاامروز")]
    [Range(0d, 999999999d, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public float SumHektarDastiMashiniiTaEmroz { get; set; }

    [Display(Name = " تعداد باندل کشت شده دستی امروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public int CountBandelKeshtShodeEmroz { get; set; }

    [Display(Name = " تعداد باندل کشت شده دستی تاامروز")]
    [Range(0, 999999999, ErrorMessage = "  [0] رقم باشد")]
    [RegularExpression(@"^[0-9][^\\/:*;\\)\(]*$", ErrorMessage = "کاربر گرامی از کاراکترهای غیرمجاز استفاده نکنید")]

    public int CountBandelKeshtShodeTaEmroz { get; set; }

    /// <summary>
    /// NameDastgah and CodeDastgah have Display labels but no length or character validation.
    /// </summary>
    [Display(Name = " نام دستگاه")]
    public string NameDastgah { get; set; }

    [Display(Name = " کد دستگاه")]
    public string CodeDastgah { get; set; }

    /// <summary>
    /// IDPeymankar is separate from PeymankarIDKeshtDasti and PeymankarIDTaheeGhalamehtDasti above;
    /// nothing here links them.
    /// </summary>
    public int IDPeymankar { get; set; }

    /// <summary>
    /// IDMazareeKshtShodeh is an int while NumberMazraee is a string, and the two are independent
    /// values.
    /// </summary>
    public int  IDMazareeKshtShodeh { get; set; }

        public string  NumberMazraee { get; set; }
        
        /// <summary>
        /// The labelled text fields from here through NameBloke are shown in views but carry no
        /// length or character checks.
        /// </summary>
        [Display(Name = "واریته  ")]
    public string Variteh { get; set; }

    [Display(Name = "سن  ")]
    public string NameSen { get; set; }

    [Display(Name = "اداره  ")]
    public string NameOffice { get; set; }
    [Display(Name = "وضعیت  ")]
    public string Status { get; set; }
    [Display(Name = "هکتار  ")]
    public float HektarKeshtShodeh { get; set; }
    [Display(Name = "بلوک  ")]
    public string NameBloke { get; set; }


    [Display(Name = "نام عملیات  ")]
    public string OpertionName { get; set; }


    public string IPS { get; set; }

    public string YearZeraee { get; set; }

    /// <summary>
    /// [NotMapped] keeps Message out of any Entity Framework model of this class; it is the only
    /// property marked this way.
    /// </summary>
    [NotMapped]
    public string Message { get; set; }
    /// <summary>
    /// FullNameCreator is not built from FirstName_creator and Family_creator, so each must be set
    /// on its own. The sender and receiver name groups work the same way.
    /// </summary>
    public string FirstName_creator { get; set; }
        public string Family_creator { get; set; }
        public string FullNameCreator { get; set; }
    public string FirstName_Sender { get; set; }
    public string Family_Sender { get; set; }

    /// <summary>
    /// The sender's name is held in FullName_sender, FullNameSender and the first/family pair, and
    /// each of these is set independently.
    /// </summary>
    public string FullName_sender { get; set; }
        public string UserName_Sender { get; set; }
        public string FullNameSender { get; set; }
        public string FirstName_reciver { get; set; }
        public string Family_reciver { get; set; }
        public string FullNameRecive { get; set; }
        /// <summary>
        /// The signature fields are plain strings; the class neither loads nor checks them.
        /// </summary>
        public string SignatureCreator { get; set; }
        public string SignatureSender { get; set; }
        public string SignatureRecive { get; set; }
        public string JobNameCreator { get; set; }
        public string JobNameSender { get; set; }
        public string JobNameRecive { get; set; }

        
        
        
        /// <summary>
        /// jobid_sender is a string and jobid_recive is an int, so comparing them needs a
        /// conversion.
        /// </summary>
        public string jobid_sender { get; set; }
        public int jobid_recive { get; set; }

    public string MainUserID { get; set; }

    /// <summary>
    /// UserID_Sender, userId_sender and GetUserID_Sender are three distinct properties, because C#
    /// names are case-sensitive. The receiver IDs are split the same way.
    /// </summary>
    public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string GetUserID_Sender { get; set; }
        public string GetUserID_recive { get; set; }
        public string UserName_reciver { get; set; }

   
        public string Mojri { get; set; }
        public string FirstNamePey { get; set; }
        public string FamilyPey { get; set; }
        public string FullNamePey { get; set; }
    /// <summary>
    /// KeshtType, DraftType and SendModiriyat are bytes, so each holds a value from 0 to 255.
    /// </summary>
    public byte KeshtType { get; set; }
    public int MainLetterID { get; set; }
    public int SendKeshtID { get; set; }
    public DateTime SentKeshtDate { get; set; }
    public string userId_sender { get; set; }
    public string userId_reciver { get; set; }
    /// <summary>
    /// Each bool or byte status is paired with a Text string. Nothing here derives the text from
    /// the flag, so both must be filled together.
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
        /// ReadTypeRecive is a byte, not a bool like ReadType, so it can hold more than two states.
        /// </summary>
        public byte ReadTypeRecive { get; set; }
    public string ReadTypeReciveText { get; set; }
    public string PaNevesht { get; set; }
    public string Description { get; set; }
        /// <summary>
        /// These refer dates are also non-nullable and read as DateTime.MinValue if never set.
        /// </summary>
        public DateTime KeshtDateRefer { get; set; }
        public DateTime KeshtRecivedDateRefer { get; set; }
        /// <summary>
        /// Both ReferKeshtUserInfo properties start as null, so code reading their members must
        /// assign them or check them first.
        /// </summary>
        public ReferKeshtUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferKeshtUserInfo UserInfo_CreatorLetter { get; set; }
    }
    /// <summary>
    /// ReferKeshtUserInfo groups a user's ID, job ID, full name and user name as strings. Its JobID
    /// is text, unlike the int jobid_recive.
    /// </summary>
    public class ReferKeshtUserInfo
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
    }
}
