/*
 * Holds one letter's list entry (content, subject, attachment and reply data) plus byte or bool
 * statuses, each paired with a Text string that nothing here derives.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class LetterListViewModel
    {
        public int LetterID { get; set; }
        public string LetterContent { get; set; }
        public string LetterSubject { get; set; }
        public byte ImmediatallyStatus { get; set; }
        public string ImmediatallyStatusText { get; set; }
        public byte ClassiffaicationStatus { get; set; }
        public string ClassiffaicationStatusText { get; set; }
        public bool AttachmentStatus { get; set; }
        public string AttachmentStatusText { get; set; }
        public bool ReplyStatus { get; set; }
        public string ReplyStatusText { get; set; }
        public string LetterAttachmentFile { get; set; }
        /// <summary>
        /// ReplyDate is nullable, so a missing date stays null, whereas LetterCreateDate defaults
        /// to DateTime.MinValue.
        /// </summary>
        public DateTime? ReplyDate { get; set; }
        public string UserID { get; set; }
        public DateTime LetterCreateDate { get; set; }
        public byte LetterType { get; set; }
        public int MainLetterID { get; set; }
    }
}
