using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول ارسال نامه
    /// </summary>
    public class SendLetters
    {

        /// <summary>
        /// کد ارسال نامه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int SentLetterdID { get; set; }

        /// <summary>
        /// کد نامه
        /// کلید خارجی به جدول نامه
        /// </summary>
        [ForeignKey("Letter_FK")]
        public int LetterID { get; set; }
        /// <summary>
        /// آیدی کاربر گیرنده
        /// </summary>
        [ForeignKey("Users_Reciver")]
        public string? userId_reciver { get; set; }

        /// <summary>
        /// تاریخ ارسال نامه
        /// </summary>
        public DateTime SentLetterDate { get; set; }

        /// <summary>
        /// آیا نامه باز شده یا خیر
        /// </summary>
        public bool ReadType { get; set; }

        /// <summary>
        /// آیدی کاربر ارسال کننده
        /// </summary>
        public string? userId_sender { get; set; }
        /// <summary>
        /// نمایش نامه
        /// </summary>
        public virtual Letter Letter_FK { get; set; }

        /// <summary>
        /// کاربری که نامه به او ارسال شده
        /// </summary>
        public virtual ApplicationUsers Users_Reciver { get; set; }
    }
}
