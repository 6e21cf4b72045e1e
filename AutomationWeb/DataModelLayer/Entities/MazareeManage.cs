using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    ///  جدول مدیریت مزارع کشت شده
    /// </summary>
    public class MazareeManage
    {
        /// <summary>
        /// آیدی مزرعه مدیریت
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDMazraeeManage { get; set; }

        /// <summary>
        /// آیدی مزرعه کشت شده
        /// کلید خارجی از جدول مزارع دشت و آیش
        /// </summary>
        [ForeignKey("MazareeBankDashtAndAyesh_FK")]
        public int IDMazareeKshtShodeh { get; set; }

        /// <summary>
        /// شماره مزرعه کشت شده
        /// مثال 1.1.1.1
        /// </summary>
        public string? NumberMazraee { get; set; }


        /// <summary>
        /// شرح مزرعه کشت شده
        /// </summary>
        public string? MazareeDesc { get; set; }

        /// <summary>
        /// سطح مزرعه کشت شده
        /// </summary>
        public int MazareeLevel { get; set; }


        #region FK
        /// <summary>
        /// نمایش مشخصات مزرعه کشت شده
        /// </summary>
        public virtual MazareeBankDashtAndAyesh MazareeBankDashtAndAyesh_FK { get; set; }
        #endregion
    }
}
