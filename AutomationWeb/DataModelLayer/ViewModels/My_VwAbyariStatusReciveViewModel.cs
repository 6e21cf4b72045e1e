/*
 * Holds the same status fields as AbyariStatusViewModel, except ConvertToHororf, as plain settable
 * properties. Alongside them it holds read flags, sender and receiver identity fields, letter
 * fields and three nested user-info objects. Nothing here computes or validates, so the names, job
 * titles and Text strings are only as consistent as the code that fills them. The nested holders
 * are reference properties with no initializer, so they stay null until assigned and views reading
 * them need a null check.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class My_VwAbyariStatusReciveViewModel
    {
        public int IDStatusAbyari { get; set; }
        public int IDPeymankar { get; set; }
        public string YearZeraee { get; set; }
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
        /// ReadType is a bool here but a Byte in the Sabt models, while ReadTypeRecive and
        /// ReadTypeSender stay Byte. Each has its own Text string that is set separately.
        /// </summary>
        public bool ReadType { get; set; }
        public String ReadTypeText { get; set; }
        public Byte ReadTypeRecive { get; set; }
        public String ReadTypeReciveText { get; set; }
        public Byte ReadTypeSender { get; set; }
        public String ReadTypeSenderText { get; set; }
        /// <summary>
        /// Sender and receiver are each described twice: by the flat ID, name and job fields below
        /// and by the nested holders at the end. Nothing keeps the two copies in step.
        /// </summary>
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string AbyariNumbaer { get; set; }
        public Byte AbyariType { get; set; }
        public int MainLetterID { get; set; }
        /// <summary>
        /// These four dates are non-nullable DateTime, so one that was never set reads as
        /// DateTime.MinValue. A view has to test for that value instead of null.
        /// </summary>
        public DateTime AbyariDateSend { get; set; }
        public DateTime SentAbyariDate { get; set; }
        public DateTime AbyariDateRefer { get; set; }
        public DateTime AbyariRecivedDateRefer { get; set; }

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
        public string LetterNumbaer { get; set; }
        public Byte LetterType { get; set; }
        public int jobid_sender { get; set; }
        public int jobid_recive { get; set; }
        public String jobName_sender { get; set; }
        public String jobName_recive { get; set; }
        public string SignatursePath { get; set; }
        /// <summary>
        /// Each status flag is a bool with a separate Text string, and the string is not derived
        /// from the flag here.
        /// </summary>
        public bool statusErsal { get; set; }
        public String statusErsalText { get; set; }
        public bool statusTaeedRecive { get; set; }
        public String statusTaeedReciveText { get; set; }
        public String DescriptionSend { get; set; }
        public String PaNevesht { get; set; }
        /// <summary>
        /// These holders are typed as ReferAbyariStatusUserInfo rather than the ReferAbyariUserInfo
        /// used by the Sabt models. UserInfo_ReceiveReferLetter and UserInfo_CreatorLetter share
        /// one type, and UserInfo_Sender uses the Sender variant.
        /// </summary>
        public ReferAbyariStatusUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferAbyariStatusUserInfo UserInfo_CreatorLetter { get; set; }
        public ReferAbyariStatusUserInfoSender UserInfo_Sender { get; set; }

    }
}
