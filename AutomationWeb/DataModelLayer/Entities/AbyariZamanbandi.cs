using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول زمانبندی آبیاری
    /// </summary>
    public class AbyariZamanbandi
    {

        #region Properties
        /// <summary>
        /// شماره آیدی زمانبندی آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDAbyariZamanbandi { get; set; }

        /// <summary>
        /// شماره آیدی نقشه شغلی
        /// کلید خارجی از جدول نقشه شغلی
        /// سمت ستاد
        /// </summary>
        [ForeignKey("OfficeFK")]
        public int OfficeChartID { get; set; }
        /// <summary>
        /// شماره آیدی نقشه شغلی
        /// کلید خارجی از جدول نقشه شغلی
        /// سمت گروه هدف اجرایی
        /// </summary>
        [ForeignKey("OperationFK")]
        public int OpertionChartID { get; set; }

        /// <summary>
        /// آیدی مزرعه
        /// </summary>
        public int IDMazraee { get; set; }
        /// <summary>
        /// تاریخ شروع آبیاری
        /// </summary>
        public DateTime StartAbyari { get; set; }
        /// <summary>
        /// تاریخ پایان آبیاری
        /// </summary>
        public DateTime EndAbyari { get; set; }
        /// <summary>
        /// اسم ماه آبیاری
        /// </summary>
        public string? MonthAbyari { get; set; }
        /// <summary>
        /// سال آبیاری
        /// </summary>
        public string? YearAbyari { get; set; }

        /// <summary>
        /// متراژ مزرعه
        /// </summary>
        public float HektarAbyari { get; set; }

        /// <summary>
        /// تاریخ ایجاد زمانبندی آبیاری
        /// </summary>
        public DateTime CreatDate { get; set; }

        #endregion

        #region FK
        /// <summary>
        /// نمایش مشخصات کاربر ستاد گروه هدف اجرایی
        /// </summary>
        public virtual Office OfficeFK { get; set; }
        /// <summary>
        /// نمایش مشخصات کاربر گروه هدف اجرایی
        /// </summary>
        public virtual Operation OperationFK { get; set; }
        #endregion
    }
}
