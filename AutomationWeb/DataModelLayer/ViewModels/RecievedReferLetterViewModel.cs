/*
 * Carries one referred letter for display, with the codes for urgency, classification and
 * attachment kept next to their ready-made text; its two ReferLetterUserInfo members keep the
 * author apart from the person who passed the letter on.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// A letter referred to the user, with who wrote it and who referred it.
    /// </summary>
    public class RecievedReferLetterViewModel
    {
        public int LetterID { get; set; }
        public string LetterSubject { get; set; }
        public string LetterContent { get; set; }
        public string LetterAttachmentFile { get; set; }
        /// <summary>
        /// A bool here, while LetterViewModel takes the same flag as a 0/1 byte.
        /// </summary>
        public bool AttachmentStatus { get; set; }
        public string AttachmentStatusText { get; set; }
        public byte ImmediatallyStatus { get; set; }
        public string ImmediatallyStatusText { get; set; }
        public byte ClassiffaicationStatus { get; set; }
        public string ClassiffaicationStatusText { get; set; }
        public string LetterNumber { get; set; }
        public ReferLetterUserInfo UserInfo_CreatorLetter { get; set; }
        public ReferLetterUserInfo UserInfo_ReferLetter { get; set; }
        public DateTime LetterRecivedDateRefer { get; set; }
        public byte ReadType { get; set; }
    }
}
