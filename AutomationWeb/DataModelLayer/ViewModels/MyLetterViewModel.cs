using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// A letter sent to or by the user, as the inbox lists it and the print reads it.
    /// </summary>
    public class MyLetterViewModel
    {
        public int LetterID { get; set; }
        public string LetterSubject { get; set; }
        public string LetterContent { get; set; }
        public string LetterNumbaer { get; set; }
        public string LetterAttachmentFile { get; set; }
        public string FullName_sender { get; set; }
        public string FullName_reciver { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public DateTime LetterDateSend { get; set; }
        public DateTime? ReplyDate { get; set; }
        public string ImmediatallyStatusText { get; set; }
        public string AttachmentStatusText { get; set; }
        public string ClassiffaicationStatusText { get; set; }
        public string ReplyStatusText { get; set; }
    }
}
