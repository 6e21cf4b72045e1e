/*
 * A flat view model with no behaviour: identifiers, period and date strings, three double amounts,
 * a status/text/date triple per routing step, read and send flags, and sender and receiver
 * details. Whatever fills it sets every value, and nothing here keeps related fields consistent.
 * Two small classes carry a user's ID, job ID, full name and user name. The main model uses the
 * first of them for both the receiving user and the letter's creator.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class My_VwAbyariStatusReferslViewModel
    {
        public int IDStatusAbyari { get; set; }
        public int IDPeymankar { get; set; }


        public string YearZeraee { get; set; }

        [Display(Name = "شماره صورت وضعیت")]
        public string NumberStatus { get; set; }

        [Display(Name = "ماه")]
        public string Month { get; set; }

        [Display(Name = "سال")]
        public string Year { get; set; }

        /// <summary>
        /// The range bounds are plain strings, so any date format or ordering check is left to the
        /// caller.
        /// </summary>
        [Display(Name = "از تاریخ")]
        public string DateAz { get; set; }

        [Display(Name = "تا تاریخ")]
        public string DateTa { get; set; }

        public int AbyariID { get; set; }
        public string UserID { get; set; }


        /// <summary>
        /// A byte code whose values are not defined here. Unlike the Send* flags, it has no
        /// matching text field.
        /// </summary>
        public byte DraftType { get; set; }


        public string SendSanadDate { get; set; }



        /// <summary>
        /// The amounts are doubles, so any arithmetic on them is subject to binary floating-point
        /// rounding.
        /// </summary>
        public double AnjamShode { get; set; }
        public double Jarimeh { get; set; }

        public double TaeedShodeh { get; set; }

        [Display(Name = "توضیحات")]

        public string Description { get; set; }

        /// <summary>
        /// Unlike the string dates above, this is a DateTime. It reads DateTime.MinValue when never
        /// assigned.
        /// </summary>
        [Display(Name = " تاریخ ثبت")]
        public DateTime DateCreate { get; set; }
        public int JobID { get; set; }

        public int IDCodeHazine { get; set; }
        public string OfficeName { get; set; }
        public string NumberDoc { get; set; }

        /// <summary>
        /// Each routing step is a byte status, a display text and a date string. The three are
        /// independent, so the filler must set all of them together.
        /// </summary>
        public byte SendMoavenat { get; set; }

        public string SendMoavenatText { get; set; }
        public string DateSendMoavenat { get; set; }

        public byte SendModiriatStatus { get; set; }
        public string SendModiriatStatusText { get; set; }
        public string DateSendModiratStatus { get; set; }




        public byte SendMoavenKeshsavarzi { get; set; }
        public string SendMoavenKeshsavarziText { get; set; }
        public string DateSendMoavenKeshavarzi { get; set; }

        public byte SendMali { get; set; }
        public string SendMaliText { get; set; }
        public string DateSendMaili { get; set; }


        [Display(Name = "نام و نام خانوادگی")]
        public string fullnamepeymankar { get; set; }

        public string firstname { get; set; }
        public string family { get; set; }
        public string operationname { get; set; }

        public int idoperation { get; set; }

        public string ConvertToHororf { get; set; }


        /// <summary>
        /// ReadType is a bool, while the receiver and sender read states are bytes. Each comes with
        /// its own text field.
        /// </summary>
        public bool ReadType { get; set; }
        public string ReadTypeText { get; set; }

        public byte ReadTypeRecive { get; set; }
        public string ReadTypeReciveText { get; set; }

        public byte ReadTypeSender { get; set; }
        public string ReadTypeSenderText { get; set; }


        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string AbyariNumbaer { get; set; }
        public byte AbyariType { get; set; }

        public int MainLetterID { get; set; }


        /// <summary>
        /// These DateTimes are non-nullable, so "not yet sent or received" cannot be told apart
        /// from DateTime.MinValue.
        /// </summary>
        public DateTime AbyariDateSend { get; set; }
        public DateTime SentAbyariDate { get; set; }
        public DateTime AbyariDateRefer { get; set; }
        public DateTime AbyariRecivedDateRefer { get; set; }

        public string FirstNamePey { get; set; }
        public string FamilyPey { get; set; }

        public string FirstName_reciver { get; set; }
        public string Family_reciver { get; set; }
        public string FullName_reciver { get; set; }
        public string UserName_reciver { get; set; }


        public string FirstName_Sender { get; set; }
        public string Family_Sender { get; set; }
        public string FullName_sender { get; set; }
        public string UserName_Sender { get; set; }



        public string LetterNumbaer { get; set; }
        public byte LetterType { get; set; }




        /// <summary>
        /// The job ids here are ints, but ReferAbyariStatusUserInfo holds JobID as a string, so
        /// moving values between them needs conversion.
        /// </summary>
        public int jobid_sender { get; set; }
        public int jobid_recive { get; set; }

        public string jobName_sender { get; set; }
        public string jobName_recive { get; set; }

        public string SignatursePath { get; set; }



        public bool statusErsal { get; set; }
        public string statusErsalText { get; set; }


        public bool statusTaeedRecive { get; set; }
        public string statusTaeedReciveText { get; set; }

        public string DescriptionSend { get; set; }

        public string PaNevesht { get; set; }

        /// <summary>
        /// Reference-typed, so both stay null until assigned; check them before reading their
        /// members.
        /// </summary>
        public ReferAbyariStatusUserInfo UserInfo_ReceiveReferLetter { get; set; }
        public ReferAbyariStatusUserInfo UserInfo_CreatorLetter { get; set; }


    }
    public class ReferAbyariStatusUserInfo
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }

    }
    /// <summary>
    /// Has the same four string properties as ReferAbyariStatusUserInfo. As a separate type it
    /// cannot be assigned to the main model's UserInfo properties without copying each field.
    /// </summary>
    public class ReferAbyariStatusUserInfoSender
    {
        public string UserID { get; set; }
        public string JobID { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
    }
}
