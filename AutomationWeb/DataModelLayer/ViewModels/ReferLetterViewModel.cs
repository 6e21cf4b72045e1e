/*
 * Holds the same letter fields and code-plus-text pairs as RecievedReferLetterViewModel, seen from
 * the referring side: the second ReferLetterUserInfo names the referral's receiver, and the date
 * is when the referral was made.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// A letter the user referred to another user, with who wrote it and who received the referral.
    /// </summary>
    public class ReferLetterViewModel
    {
        public int LetterID { get; set; }
        public string LetterSubject { get; set; }
        public string LetterContent { get; set; }
        public string LetterAttachmentFile { get; set; }
        public bool AttachmentStatus { get; set; }
        public string AttachmentStatusText { get; set; }
        public byte ImmediatallyStatus { get; set; }
        public string ImmediatallyStatusText { get; set; }
        public byte ClassiffaicationStatus { get; set; }
        public string ClassiffaicationStatusText { get; set; }
        public string LetterNumber { get; set; }
        public ReferLetterUserInfo UserInfo_CreatorLetter { get; set; }
        /// <summary>
        /// The counterpart member in the received form is UserInfo_ReferLetter and names the other
        /// party, so the two cannot be matched by name.
        /// </summary>
        public ReferLetterUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public DateTime LetterDateRefer { get; set; }
        public byte ReadType { get; set; }
    }
}
