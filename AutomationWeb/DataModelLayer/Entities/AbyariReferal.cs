using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// ارجاعات نامه های ارسال آبیاری
    /// </summary>
    public class AbyariReferal
    {
        /// <summary>
        /// شماره ارجاع آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int ReferralAbyariID { get; set; }

        /// <summary>
        /// آیدی آبیاری
        /// </summary>
        [ForeignKey("Abyari_fk")]
        public int AbyariID { get; set; }
        /// <summary>
        /// آیدی کاربری که نامه ارجاع داده
        /// </summary>
        [ForeignKey("users_ReferUserId_fk")]
        public string? ReferUserID { get; set; }

        /// <summary>
        /// آیدی کاربری که نامه را دریافت کرده
        /// </summary>

        [ForeignKey("users_ReciveUserId_fk")]
        public string? RecieveReferUserID { get; set; }
        /// <summary>
        /// تاریخ ارسال
        /// </summary>
        public DateTime ReferDate { get; set; }

        /// <summary>
        /// اصلی بودن گیرنده ارجاع
        /// </summary>
        public byte ReadTypeSender { get; set; }
        /// <summary>
        /// اصلی بودن گیرنده ارجاع
        /// </summary>
        public byte ReadTypeRecive { get; set; }
        /// <summary>
        /// اصلی بودن اصالت امضای شخص
        /// </summary>
        public byte ReadTypeSignature { get; set; }
        /// <summary>
        /// آیدی شغلی کسی که ارجاع داده
        /// شغلی که ارجاع داده شده
        /// کلید خارجی از نقشه شغلی
        /// </summary>
        public string SenderJobID { get; set; }

        /// <summary>
        /// آیدی شغلی کسی که ارجاع گرفته
        /// شغلی که ارجاع گرفته
        /// کلید خارجی از نقشه شغلی
        /// </summary>
        public string ReciveJobID { get; set; }

        /// <summary>
        /// امضای الکترونیکی
        /// کسی که ارجاع داده است
        /// </summary>
        public string? UserSenderSignaturID { get; set; }

        /// <summary>
        /// امضای الکتریکی
        /// کسی که دریافت کرده
        /// </summary>
        public string? UserReciveSignaturID { get; set; }

        /// <summary>
        /// توضیحات ارجاع
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// آیدی کاربری که ارجاع صورت گرفته
        /// </summary>
        [ForeignKey("users_main_fk")]
        public string? mainUserID { get; set; }

        /// <summary>
        /// کاربری که درخواستی به آبیاری ارسال میکند
        /// </summary>
        public virtual ApplicationUsers users_ReferUserId_fk { get; set; }
        /// <summary>
        /// کاربری که درخواسته را دریافت کرده است
        /// </summary>
        public virtual ApplicationUsers? users_ReciveUserId_fk { get; set; }

        /// <summary>
        /// یوزری که الان نامه ارجاع نزد اوست در حال حاضر
        /// </summary>

        public virtual ApplicationUsers users_main_fk { get; set; }

        /// <summary>
        /// Navigation for AbyariID. The relationship is required and cascades, so deleting the
        /// Abyari row removes every referral that points at it. AbyariID left at 0 matches no
        /// identity key and fails the FK on insert. The three user navigations above are optional
        /// FKs with no cascade, so deleting a user referenced by unloaded referral rows fails
        /// instead of clearing them.
        /// </summary>
        public virtual Abyari Abyari_fk { get; set; }

    }
}
