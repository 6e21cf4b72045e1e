/*
 * Holds the same status fields as AbyariStatusViewModel plus read flags, sender and receiver
 * identity fields, letter fields and a signature path, as plain settable properties with no logic.
 * Compared with My_VwAbyariStatusReciveViewModel, it keeps ConvertToHororf and uses statusTaeed
 * rather than statusTaeedRecive. It also carries no refer dates and no nested user-info objects,
 * and it spells the note property Panevesht.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class My_VwAbyariStatusViewModel
    {
        public int IDStatusAbyari { get; set; }
        public int IDPeymankar { get; set; }
        public string YearZeraee { get; set; }
        public string ConvertToHororf { get; set; }
        [Display(Name = "شماره صورت وضعیت")]
        public string NumberStatus { get; set; }
        [Display(Name = "ماه")]
        public String Month { get; set; }
        [Display(Name = "سال")]
        public String Year { get; set; }
        [Display(Name = "از تاریخ")]
        public string DateAz { get; set; }
        [Display(Name = "تا تاریخ")]
        public string DateTa { get; set; }
        public int AbyariID { get; set; }
        public string UserID { get; set; }
        public Byte DraftType { get; set; }
        public string SendSanadDate { get; set; }
        public Double AnjamShode { get; set; }
        public Double Jarimeh { get; set; }
        public Double TaeedShodeh { get; set; }
        [Display(Name = "توضیحات")]
        public string Description { get; set; }
        [Display(Name = " تاریخ ثبت")]
        public DateTime DateCreate { get; set; }
        public int JobID { get; set; }
        public int IDCodeHazine { get; set; }
        public String OfficeName { get; set; }
        public string NumberDoc { get; set; }
        public Byte SendMoavenat { get; set; }
        public String SendMoavenatText { get; set; }

        public string DateSendMoavenat { get; set; }
        public Byte SendModiriatStatus { get; set; }
        public String SendModiriatStatusText { get; set; }
        public string DateSendModiratStatus { get; set; }
        public Byte SendMoavenKeshsavarzi { get; set; }
        public String SendMoavenKeshsavarziText { get; set; }
        public string DateSendMoavenKeshavarzi { get; set; }
        public Byte SendMali { get; set; }
        public String SendMaliText { get; set; }
        public string DateSendMaili { get; set; }
        [Display(Name = "نام و نام خانوادگی")]
        public string fullnamepeymankar { get; set; }
        public string firstname { get; set; }
        public string family { get; set; }
        public string operationname { get; set; }
        public int idoperation { get; set; }
        /// <summary>
        /// ReadType is a bool but ReadTypeSender is a Byte. Each keeps its own Text string, filled
        /// separately by the caller.
        /// </summary>
        public bool ReadType { get; set; }
        public String ReadTypeText { get; set; }
        public Byte ReadTypeSender { get; set; }
        public String ReadTypeSenderText { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string AbyariNumbaer { get; set; }
        public Byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        /// <summary>
        /// Both send dates are non-nullable DateTime, so an unset one is DateTime.MinValue.
        /// </summary>
        public DateTime AbyariDateSend { get; set; }
        public DateTime SentAbyariDate { get; set; }

        public bool statusErsal { get; set; }
        public String statusErsalText { get; set; }
        /// <summary>
        /// statusTaeed and statusTaeedText stand where the receive model has statusTaeedRecive. The
        /// Text string is set independently of the flag.
        /// </summary>
        public bool statusTaeed { get; set; }
        public String statusTaeedText { get; set; }
        /// <summary>
        /// Spelled Panevesht with a lower-case n, while the other models use PaNevesht. Code that
        /// matches property names case-sensitively will not pair them.
        /// </summary>
        public String Panevesht { get; set; }
        public String FirstNamePey { get; set; }
        public string FamilyPey { get; set; }
        public String FirstName_reciver { get; set; }
        public String Family_reciver { get; set; }
        public String FullName_reciver { get; set; }
        public String UserName_reciver { get; set; }
        public String FirstName_Sender { get; set; }
        public String Family_Sender { get; set; }
        public String FullName_sender { get; set; }
        public String UserName_Sender { get; set; }
        /// <summary>
        /// LetterNumbaer and AbyariNumbaer are strings, so any numbering format is kept as given
        /// and not checked here.
        /// </summary>
        public string LetterNumbaer { get; set; }
        public Byte LetterType { get; set; }
        public int jobid_sender { get; set; }
        public int jobid_recive { get; set; }
        public String jobName_sender { get; set; }
        public String jobName_recive { get; set; }
        /// <summary>
        /// Only a path string is held, and the model does not load or check the file.
        /// </summary>
        public string SignatursePath { get; set; }
    }
}
