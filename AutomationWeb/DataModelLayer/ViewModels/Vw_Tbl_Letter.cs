/*
 * Flat holder for a letter record, with byte status flags and a ReplyDate held as text.
 */
using System;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class Vw_Tbl_Letter
    {
        public int LetterID { set; get; }

        public string LetterContent { set; get; }


        public string LetterSubject { set; get; }

        public byte ImmediatallyStatus { set; get; }




        public byte ClassiffaicationStatus { set; get; }


        public byte AttachmentStatus { set; get; }


        public byte ReplyStatus { set; get; }


        public string LetterAttachmentFile { set; get; }
        /// <summary>
        /// ReplyDate is a string here but a DateTime? in SendLetterViewModel, so moving the value
        /// between the two classes needs parsing.
        /// </summary>
        public string ReplyDate { set; get; }

        public string UserID { set; get; }

        public DateTime LetterCreateDate { set; get; }
        public byte LetterType { set; get; }
        public int  MainLetterID { set; get; }
        public string FullName_reciver  { set; get; }
        public string Signatoure  { set; get; }
      

    }

 
}
