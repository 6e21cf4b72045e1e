using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول پیمانکار
    /// انجام عملیات های مجری پیمانکاری
    /// </summary>
    public class PeymankarUser
    {

        #region Properties
        /// <summary>
        /// آیدی پیمانکار
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDPeymankar { get; set; }

        /// <summary>
        /// نام پیمانکار
        /// </summary>
        public string? NamePeymankar { get; set; }

        /// <summary>
        /// نام خانوادگی پیمانکار
        /// </summary>
        public string? FamilyPeymankar { get; set; }
        /// <summary>
        /// کد پستی پیمانکار
        /// </summary>
        public string? CodePosti { get; set; }
        /// <summary>
        /// نام پدر پیمانکار
        /// </summary>
        public string? FatherName { get; set; }
        /// <summary>
        /// ایمیل پیمانکار
        /// </summary>
        public string? Email { get; set; }
        /// <summary>
        /// آدرس پیمانکار
        /// </summary>
        public string? AddressPeymankar { get; set; }
        /// <summary>
        /// موبایل پیمانکار
        /// </summary>
        public string? Mobile { get; set; }
        /// <summary>
        /// اسم شرکت پیمانکار
        /// </summary>
        public string? ComponyName { get; set; }
        /// <summary>
        /// شماره حساب پیمانکار
        /// </summary>
        public string? NumberHesab { get; set; }

        /// <summary>
        /// شماره حسابداری پیمانکار
        /// </summary>
        public string? AccountingNumber { get; set; }

        /// <summary>
        /// کد ملی پیمانکار
        /// </summary>
        public string? CodeMeli { get; set; }
        /// <summary>
        /// فعالیت پیمانکاری
        /// True = فعال
        /// Flase = غیر فعال
        /// </summary>
        public byte Activity { get; set; }

        /// <summary>
        /// تاریخ شروع قرارداد
        /// </summary>
        public string? StartGharardad { get; set; }
        /// <summary>
        /// تاریخ پایان قرارداد
        /// </summary>
        public string? EndGharardad { get; set; }


        /// <summary>
        /// تاریخ قرارداد
        /// </summary>
        public string? DateGharardad { get; set; }

        /// <summary>
        /// شماره قرارداد پیمانکار
        /// </summary>
        public string? NumberGharadad { get; set; }
        /// <summary>
        ///جایگاه پیمانکار 
        /// </summary>
        [ForeignKey("Office_FK")]
        public int OfficeChartID { get; set; }

        /// <summary>
        /// توضیحات کلی پیمانکار صفحه تایید سند ها
        /// </summary>
        public string? Tozihat1 { get; set; }


        /// <summary>
        /// مبلغ قرارداد
        /// </summary>
        public string? MonyGharardad { get; set; }

        /// <summary>
        /// تاریخ ثبت
        /// </summary>
        public string? SabtDate { get; set; }
        /// <summary>
        /// سال ثبت
        /// </summary>
        public string? YearCreate { get; set; }
        /// <summary>
        /// آدرس فایل امضای پیمانکار
        /// </summary>
        public string? SignatursePeymankarPath { get; set; }

        /// <summary>
        /// نوع مجری
        /// </summary>
        [ForeignKey("NoeeMojri_FK")]
        public int IDNoeeMojri { get; set; }

        /// <summary>
        /// نام دستگاه
        /// </summary>
        [ForeignKey("Dastgah_FK")]
        public int IDNameDastgah { get; set; }

        #endregion  


        #region FK
        /// <summary>
        /// نمایش مشخصات دستگاه
        /// </summary>
        public virtual Dastgah Dastgah_FK { get; set; }
        /// <summary>
        /// نوع مجری
        /// </summary>
        public virtual NoeeMojri NoeeMojri_FK { get; set; }
        /// <summary>
        /// Navigation for OfficeChartID. The relationship is required and cascades, like Dastgah_FK
        /// and NoeeMojri_FK above. Deleting any of those three rows removes the contractor and,
        /// through it, its EntesabPeymankar, EntesabPeymankarToUser and
        /// GheymatGharadadHajmOperation rows. IDPeymankar in Tbl_Abyari, Tbl_AbyariStatus and
        /// Tbl_TahieeGhalameh is a plain int with no FK. Those rows stay and keep the removed id,
        /// which no longer matches any row here. OfficeChartID left at 0 fails the FK on insert.
        /// </summary>
        public virtual Office Office_FK { get; set; }

        #endregion


    }
}
