using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ارسال وضعیت آبیاری
    /// </summary>
    public class AbyariStatusSend
    {
        /// <summary>
        /// کد ارسال وضعیت آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int SentStatusAbyariID { get; set; }

        /// <summary>
        /// کد وضعیت آبیاری
        /// کلید خارجی به جدول وضعیت آبیاری
        /// </summary>
        [ForeignKey("AbyariStatus_FK")]
        public int AbyariStatusID { get; set; }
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
        /// نمایش وضعیت آبیاری
        /// </summary>
        public virtual AbyariStatus AbyariStatus_FK { get; set; }

        /// <summary>
        /// کاربری که جدول آبیاری به او ارسال شده
        /// </summary>
        public virtual ApplicationUsers Users_Reciver { get; set; }
    }
}
