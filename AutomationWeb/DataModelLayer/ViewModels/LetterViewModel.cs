using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// The compose form of a letter or a reply. ReplyStatus and AttachmentStatus come as 0/1 and
    /// ReplyDate as Shamsi text, which CreateLetter turns into a date before the map to Letter.
    /// </summary>
    public class LetterViewModel
    {
        public byte LetterType { get; set; }

        [Display(Name = "فوریت")]
        public byte ImmediatallyStatus { get; set; }

        [Display(Name = "طبقه بندی")]
        public byte ClassiffaicationStatus { get; set; }

        public int MainLetterID { get; set; }

        [Display(Name = "پاسخ دارد")]
        public byte ReplyStatus { get; set; }

        public string UserID { get; set; }

        [Display(Name = "موضوع نامه")]
        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً موضوع نامه را وارد نمایید")]
        public string LetterSubject { get; set; }

        [Display(Name = "شماره نامه")]
        public string LetterNumber { get; set; }

        public DateTime LetterCreateDate { get; set; }

        [Display(Name = "متن نامه")]
        public string LetterContent { get; set; }

        [Display(Name = "پیوست دارد")]
        public byte AttachmentStatus { get; set; }

        public string LetterAttachmentFile { get; set; }

        [Display(Name = "تاریخ پاسخ")]
        public string ReplyDate { get; set; }
    }
}
