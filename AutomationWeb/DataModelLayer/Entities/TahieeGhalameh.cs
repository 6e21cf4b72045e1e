using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول تهیه غلاقه و مربوط به 
    /// موضوع آماده سازی بستر کشت
    /// </summary>
    public class TahieeGhalameh
    {
        #region Properties

        /// <summary>
        /// آیدی تهیه غلاقه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int GalamehID { get; set; }

        /// <summary>
        /// آیدی دستگاه
        /// </summary>
        [ForeignKey("Dastgah_FK")]
        public int IDNameDastgah { get; set; }

        /// <summary>
        /// آیدی پیمانکار
        /// </summary>
        public int IDPeymankar { get; set; }

        /// <summary>
        /// آیدی ستاد
        /// </summary>
        public int OfficeID { get; set; }

        /// <summary>
        /// آیدی مزرعه
        /// کلید خارجی به جدول دشت و آیش
        /// </summary>
        [ForeignKey("MazareeBankDashtAndAyesh_FK")]
        public int IDMazraee { get; set; }

        /// <summary>
        /// IDMonyGharadad has the same name as the key of GheymatGharadadHajmOperation, but the
        /// model declares no relationship, FK or index for it. The database accepts any int,
        /// including 0, and nothing checks it against Tbl_GheymatGharadadHajmOperation. Deleting
        /// that price row, or the contractor it cascades from, leaves this value in place, pointing
        /// at a row that is gone. Without an index, filtering this table by the column scans it.
        /// IDPeymankar, OfficeID and OperitionID above and below behave the same way. Only
        /// IDNameDastgah, IDMazraee, JobID and UserID are constrained, and the first three cascade.
        /// Deleting a Dastgah, job or MazareeBankDashtAndAyesh row removes this row and its
        /// PersonelPerymankarGhalameh rows, whatever these unconstrained ids hold. Kesht and Abyari
        /// carry the same unconstrained IDMonyGharadad column.
        /// </summary>
        public int IDMonyGharadad { get; set; }


        /// <summary>
        /// عملیات تهیه غلاقه
        /// گروه هدف اجرایی
        /// </summary>
        public int OperitionID { get; set; }

        /// <summary>
        /// ارسال مدیریت
        /// </summary>
        public byte SendModiriyat { get; set; }

        /// <summary>
        /// تاریخ ارسال
        /// </summary>
        public DateTime SendSanadDate { get; set; }

        /// <summary>
        /// تاریخ ارسال به مدیریت
        /// </summary>
        public DateTime DateSendModiriyat { get; set; }

        /// <summary>
        /// پیش نویس جدول
        /// </summary>
        public byte DraftType { get; set; }

        /// <summary>
        /// آیدی کاربر
        /// </summary>
        [ForeignKey("ApplicationUsers_FK")]
        public string? UserID { get; set; }

        /// <summary>
        /// آیدی جاب نقشه شغلی کاربر
        /// کلید خارجی از جدول نقشه شغلی
        /// </summary>
        [ForeignKey("JobsChart_FK")]
        public int JobID { get; set; }

        /// <summary>
        /// تعداد بندل بارگیری
        /// </summary>
        public int CountBandelBargiri { get; set; }
        /// <summary>
        /// تعداد بندل بارگیری تا امروز
        /// </summary>
        public int CountBandelBargiriTaEmroz { get; set; }
        /// <summary>
        /// تعداد بندل بارگیری تایید شده
        /// </summary>
        public int CountBandelBargiriTaeedShodeh { get; set; }
        /// <summary>
        /// تعداد بندل بریده امروز
        /// </summary>
        public int CountBandelBorideEmroz { get; set; }
        /// <summary>
        /// تعداد بندل بریده تا امروز
        /// </summary>
        public int CountBandelBorideTaEmroz { get; set; }
        /// <summary>
        /// تعداد بندل بریده تایید شده امروز
        /// </summary>
        public int TaeedBandelBorideEmroz { get; set; }
        /// <summary>
        /// تعداد بندل بریده تایید شده تا امروز
        /// </summary>
        public int TaeedBandelBorideTaEmroz { get; set; }
        /// <summary>
        /// تعداد جریمه بندل بارگیری
        /// </summary>
        public int CountJarimehBandelBargiri { get; set; }
        /// <summary>
        /// تعداد جریمه بندل بریده
        /// </summary>
        public int CountJarimehBandelBorideh { get; set; }
        /// <summary>
        /// تعداد تریلی غیر مکانیزه
        /// </summary>
        public int CountTreily10TonEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی مکانیزه
        /// </summary>
        public int CountTreily5TonEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی مکانیزه
        /// </summary>
        public int CountTreily10TonTaEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی مکانیزه
        /// </summary>
        public int CountTreily5TonTaEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی مکانیزه
        /// </summary>
        public int CountTreily5TonmashiniTaEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی غیر مکانیزه
        /// </summary>
        public int CountTreily10TonMashiniTaEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی مکانیزه
        /// </summary>
        public int CountTreily5TonMashiniEmroz { get; set; }
        /// <summary>
        /// تعداد تریلی غیر مکانیزه
        /// </summary>
        public int CountTreily10TonMashiniEmroz { get; set; }
        /// <summary>
        /// مساحت غلاقه آماده سازی شده
        /// </summary>
        public float HektarGhalamehEmroz { get; set; }
        /// <summary>
        /// مساحت غلاقه آماده سازی شده تا امروز
        /// </summary>
        public float HektarGhalamehTaEmroz { get; set; }
        /// <summary>
        /// مساحت غلاقه آماده سازی شده ماشینی تا امروز
        /// </summary>
        public float HektarGhalamehTaEmrozMashini { get; set; }
        /// <summary>
        /// مساحت غلاقه آماده سازی شده ماشینی
        /// </summary>
        public float HektarGhalamehEmrozMashini { get; set; }
        /// <summary>
        /// توضیحات کلی
        /// </summary>
        public string? Description { get; set; }
        /// <summary>
        /// محل ارسال
        /// </summary>
        public int MahalErsal { get; set; }
        /// <summary>
        /// سال تهیه ثبت
        /// </summary>
        public string? Year { get; set; }
        /// <summary>
        /// ماه ثبت غلاقه
        /// </summary>
        public string? Month { get; set; }
        /// <summary>
        /// تاریخ ایجاد
        /// </summary>
        public string? CreateDate { get; set; }
        /// <summary>
        /// درصد افت
        /// </summary>
        public string? DarsadOft { get; set; }
        /// <summary>
        /// جزئیات تهیه غلاقه
        /// </summary>
        public string? NoeeTaheeGhalameh { get; set; }

        #endregion

        #region fk
        /// <summary>
        /// نمایش دستگاه
        /// </summary>
        public virtual Dastgah Dastgah_FK { get; set; }
        /// <summary>
        /// نمایش مزرعه
        /// </summary>
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyesh_FK { get; set; }
        /// <summary>
        /// نمایش نقشه شغلی
        /// </summary>
        public virtual JobsChart JobsChart_FK { get; set; }

        /// <summary>
        /// نمایش مشخصات کاربر
        /// </summary>
        public virtual ApplicationUsers ApplicationUsers_FK { get; set; }
        #endregion

    }
}
