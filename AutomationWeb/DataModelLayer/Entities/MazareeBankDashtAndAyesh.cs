using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    ///  جدول قرار داد مزارع کشت شده
    /// </summary>
    public class MazareeBankDashtAndAyesh
    {

        #region Properties
        /// <summary>
        /// آیدی مزرعه کشت شده دشت و آیش
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDMazareeKshtShodeh { get; set; }

        /// <summary>
        /// آیدی مزرعه اصلی
        /// کلید خارجی به جدول مزرعه اصلی
        /// </summary>
        [ForeignKey("MazraeeAsli_FK")]
        public int IDMazraee { get; set; }

        /// <summary>
        /// شماره مزرعه کشت شده
        /// مثال 1.1.1.1
        /// </summary>
        public string? NumberMazraee { get; set; }

        /// <summary>
        /// نام بلوک مزرعه کشت شده
        /// مثال بندر اول
        /// </summary>
        public string? NameBloke { get; set; }

        /// <summary>
        /// وضعیت ارضی مزرعه کشت شده
        /// مثال پرآب
        /// </summary>
        public string? StatusArazi { get; set; }

        /// <summary>
        /// شماره شبکه آبیاری منبع تامین کننده آب مزرعه کشت شده
        /// </summary>

        public string? IPS { get; set; }

        /// <summary>
        /// وضعیت فعلی مزرعه کشت شده
        /// کلید خارجی به جدول وضعیت مزرعه
        /// مزروعی,آیش,دشت
        /// </summary>
        [ForeignKey("MazraeeStatus_FK")]
        public int IDStatusCurrent { get; set; }

        /// <summary>
        /// وضعیت قبلی مزرعه کشت شده
        /// مزروعی,آیش,دشت
        /// </summary>
        public string? IDStatusCurrentGhabl { get; set; }

        /// <summary>
        ///  سال ثبت مزرعه کشت شده
        /// </summary>
        public string? YearStatusCurrent { get; set; }

        /// <summary>
        /// سال ثبت مزرعه کشت شده قبلی
        /// </summary>
        public string? YearStatusCurrentGhabl { get; set; }

        /// <summary>
        /// سال زراعی مزرعه کشت شده
        /// </summary>
        public string? YearZeraee { get; set; }

        /// <summary>
        /// سال آیش مزرعه
        /// </summary>
        public string? YearAyesh { get; set; }

        /// <summary>
        /// سال کشت مزرعه
        /// </summary>
        public string? YearKesht { get; set; }

        /// <summary>
        /// نوع کشت مزرعه کشت شده
        /// مثال گندم آبی
        /// </summary>
        public string NoeeKesht { get; set; }

        /// <summary>
        /// سیستم آبیاری مزرعه کشت شده
        /// مثال سطحی
        /// </summary>
        public string SystemKesht { get; set; }

        /// <summary>
        /// هکتار واقعی مزرعه کشت شده
        /// </summary>
        public float HektarAsli { get; set; }
        /// <summary>
        /// هکتار مزرعه برای کشت جاری
        /// </summary>
        public float HektarKeshtShodeh { get; set; }
        /// <summary>
        /// تاریخ شروع آیش مزرعه
        /// </summary>
        public string? DateStartAyesh { get; set; }

        /// <summary>
        /// تاریخ پایان آیش مزرعه
        /// </summary>
        public string? DateEndAyesh { get; set; }
        /// <summary>
        /// تاریخ شروع کشت مزرعه
        /// </summary>
        public string? DateStartKesht { get; set; }

        /// <summary>
        /// تاریخ پایان کشت مزرعه
        /// </summary>
        public string? DateEndKesht { get; set; }

        /// <summary>
        /// تاریخ جلسه آیش مزرعه
        /// </summary>
        public string? DateJalasehAyesh { get; set; }

        /// <summary>
        /// کلید خارجی جدول سن مزرعه کشت شده
        /// </summary>
        [ForeignKey("Sen_FK")]
        public int IDSen { get; set; }
        /// <summary>
        /// کلید خارجی جدول وریته مزرعه کشت شده
        /// </summary>
        [ForeignKey("Variteh_FK")]
        public int IDVariteh { get; set; }

        /// <summary>
        /// کاربری که مزرعه کشت شده را ثبت کرده
        /// </summary>
        [ForeignKey("ApplicationUsers_FK")]
        public string? UserID { get; set; }

        /// <summary>
        /// شرح مزرعه کشت شده
        /// </summary>
        public string? MazareeDesc { get; set; }

        /// <summary>
        /// سطح مزرعه کشت شده
        /// </summary>
        public int MazareeLevel { get; set; }

        /// <summary>
        /// تاریخ ایجاد
        /// </summary>
        public string? DateCreate { get; set; }
        #endregion

        /// <summary>
        /// نمایش مشخصات کاربر سازنده
        /// </summary>
        public virtual ApplicationUsers? ApplicationUsers_FK { get; set; }
        /// <summary>
        /// نمایش مشخصاح مزارع اصلی
        /// </summary>
        public virtual MazraeeAsli MazraeeAsli_FK { get; set; }

        /// <summary>
        /// نمایش مشخصات سن مزرعه
        /// </summary>
        public virtual Sen Sen_FK { get; set; }

        /// <summary>
        /// نمایش وضعیت مزرعه
        /// </summary>
        public virtual MazraeeStatus MazraeeStatus_FK { get; set; }

        /// <summary>
        /// نمایش مشخصاح نوع وریته
        /// </summary>
        public virtual Variteh Variteh_FK { get; set; }
    }
}
