/*
 * Flat model for one letter as sent: content and subject, byte and bool statuses each with a text
 * twin, sender and receiver ids and names, dates and numbering.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class SendLetterViewModel
    {


        public int LetterID { set; get; }
        public string LetterContent { set; get; }
        public string LetterSubject { set; get; }
        public byte ImmediatallyStatus { set; get; }
        public string ImmediatallyStatusText { set; get; }
        public byte ClassiffaicationStatus { set; get; }
        public string ClassiffaicationStatusText { set; get; }
        /// <summary>
        /// AttachmentStatus and ReplyStatus are bools here but bytes in Vw_Tbl_Letter, so copying
        /// from that class needs an explicit conversion such as value != 0.
        /// </summary>
        public bool AttachmentStatus { set; get; }
        public string AttachmentStatusText { set; get; }
        public bool ReplyStatus { set; get; }
        public string ReplyStatusText { set; get; }
        public string LetterAttachmentFile { set; get; }
        /// <summary>
        /// The only nullable date here; it is null when no reply date is set, whereas an unset
        /// LetterDateSend reads as DateTime.MinValue.
        /// </summary>
        public DateTime? ReplyDate { set; get; }
        public string UserID_Sender { set; get; }
        public string UserID_recive { set; get; }
        public DateTime LetterDateSend { set; get; }
        public string FirstName_reciver { set; get; }
        public string Family_Sender { set; get; }
        public string FullName_sender { set; get; }
        public string UserName_Sender { set; get; }
        public string Family_reciver { set; get; }
        public string FullName_reciver { set; get; }
        public string UserName_reciver { set; get; }
        public bool ReadType { set; get; }
        public string ReadTypeText { set; get; }
        public string LetterNumber { set; get; }
        public byte LetterType { set; get; }
        public int MainLetterID { set; get; }


    }

    /// <summary>
    /// Carries the same fields as ReferMenholUserInfo except JobID.
    /// </summary>
    public class ReferLetterUserInfo
    {
        public string UserID { set; get; }
        public string FullName { set; get; }
        public string UserName { set; get; }
    }
}
