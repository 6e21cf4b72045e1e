using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ارسال آبیاری
    /// </summary>
    public class AbyariSend
    {
        /// <summary>
        /// کد ارسال آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int SentAbyariID { get; set; }

        /// <summary>
        /// کد آبیاری
        /// کلید خارجی به جدول آبیاری
        /// </summary>
        [ForeignKey("Abyari_FK")]
        public int AbyariID { get; set; }
        /// <summary>
        /// آیدی کاربر گیرنده
        /// </summary>
        [ForeignKey("Users_Reciver")]
        public string? userId_reciver { get; set; }

        /// <summary>
        /// تاریخ ارسال آبیاری
        /// </summary>
        public DateTime SentAbyariDate { get; set; }

        /// <summary>
        /// آیا جدول ارسال آبیاری باز شده یا خیر
        /// </summary>
        public bool ReadType { get; set; }

        /// <summary>
        /// آیدی کاربر ارسال کننده
        /// </summary>
        public string? userId_sender { get; set; }
        /// <summary>
        /// نمایش آبیاری
        /// </summary>
        public virtual Abyari Abyari_FK { get; set; }

        /// <summary>
        /// کاربری که جدول آبیاری به او ارسال شده
        /// </summary>
        public virtual ApplicationUsers? Users_Reciver { get; set; }
    }
}
