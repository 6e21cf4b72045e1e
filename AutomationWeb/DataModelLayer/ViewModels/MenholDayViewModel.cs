/*
 * Wide flat model that combines four required int readings and a required date, year and month
 * with creator, sender and receiver names, ids, job names and signatures. Several bool or byte
 * status fields each come with a separate Text string, and nothing here derives one from the
 * other, so code that fills the model has to set both. Two ReferMenholUserInfo references nest
 * extra user details.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class MenholDayViewModel
    {
        public int IDMenholDayView { get; set; }
        public int IDMenholManage { get; set; }
        public string UserID { get; set; }
        public string FirstName { get; set; }
        public string family { get; set; }
        public string FullName { get; set; }


        /// <summary>
        /// Required can only fail on null, which an int never holds, so once bound this check
        /// always passes and AllowEmptyStrings has no effect; the same holds for the other three
        /// int readings.
        /// </summary>
        [Display(Name = "مقدار قرائت منهول")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاًمقدار قرائت منهول را وارد نمایید")]
        public int GheraatManholDay { get; set; }

        [Display(Name = "آب منهول")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً قرائت آب منهول را وارد نمایید")]
        public int Ab_Manhol { get; set; }

        [Display(Name = "عمق آب منهول")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً عمق آب منهول را وارد نمایید")]
        public int Omgh_Ab { get; set; }

        [Display(Name = " لنترال")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً لنترال منهول را وارد نمایید")]
        public int Latral { get; set; }

        
        /// <summary>
        /// The same applies to a non-nullable DateTime: an unset value is DateTime.MinValue, which
        /// Required accepts.
        /// </summary>
        [Display(Name = "تاریخ ثبت ")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً تاریخ ثبت را وارد نمایید")]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Year and Month are strings, so unlike the ints above, an empty or whitespace-only value
        /// fails Required.
        /// </summary>
        [Display(Name = "سال ")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً سال را وارد نمایید")]
        public string Year { get; set; }

        [Display(Name = "ماه ")]

        [Required(AllowEmptyStrings = false, ErrorMessage = "لطفاً ماه را وارد نمایید")]
        public string Month{ get; set; }

        public string NameManhol { get; set; }

        public int JobID { get; set; }
        public string JobName { get; set; }
        /// <summary>
        /// A byte rather than a bool, so it can hold 0 to 255; its display text is kept in
        /// SendModiriatText.
        /// </summary>
        public byte SendModiriyat { get; set; }

        public DateTime SendSanadDate { get; set; }

        public DateTime ReferDate { get; set; }
        public DateTime DateSendModiriyat { get; set; }


        public string SendModiriatText { get; set; }
        public string YearZeraee { get; set; }


        /// <summary>
        /// NotMapped keeps Message out of any Entity Framework mapping of this type, and it is the
        /// only property marked this way.
        /// </summary>
        [NotMapped]
        public string Message { get; set; }
        public string FirstName_creator { get; set; }
        public string Family_creator { get; set; }
        public string FullNameCreator { get; set; }
        public string FirstName_Sender { get; set; }
        public string Family_Sender { get; set; }
        /// <summary>
        /// FullName_sender and FullNameSender are independent properties: setting one leaves the
        /// other null, so writers and readers must agree on which one is used.
        /// </summary>
        public string FullName_sender { get; set; }
        public string UserName_Sender { get; set; }
        public string FullNameSender { get; set; }
        public string FirstName_reciver { get; set; }
        public string Family_reciver { get; set; }

        public byte MenholType { get; set; }

        public string FullNameRecive { get; set; }
        public string SignatureCreator { get; set; }
        public string SignatureSender { get; set; }
        public string SignatureRecive { get; set; }
        public string JobNameCreator { get; set; }
        public string JobNameSender { get; set; }
        public string JobNameRecive { get; set; }
        /// <summary>
        /// jobid_sender is a string while jobid_recive is an int, so matching the sender side
        /// against the int JobID needs a conversion.
        /// </summary>
        public string jobid_sender { get; set; }
        public int jobid_recive { get; set; }
        public string MainUserID { get; set; }

        public int MainLetterID { get; set; }
        public string UserID_Sender { get; set; }
        public string UserID_recive { get; set; }
        public string GetUserID_Sender { get; set; }
        public string GetUserID_recive { get; set; }
        public string UserName_reciver { get; set; }
        public int SendMenholDayViewID { get; set; }
        public DateTime SendMenholDate { get; set; }
        public DateTime SendMenholDayViewDate { get; set; }

        public string userId_sender { get; set; }
        public string userId_reciver { get; set; }
        public bool ReadType { get; set; }
        public string ReadTypeText { get; set; }

        public bool statusErsal { get; set; }
        public string statusErsalText { get; set; }

        public bool statusTaeed { get; set; }
        public string statusTaeedText { get; set; }

        public bool statusTaeedRecive { get; set; }
        public string statusTaeedReciveText { get; set; }

        public bool statusErja { get; set; }
        public string statusErjaText { get; set; }


        /// <summary>
        /// Unlike the bool ReadType, this is a byte, so it can hold more than two read states.
        /// </summary>
        public byte ReadTypeRecive { set; get; }
        public string ReadTypeReciveText { set; get; }

         public string PaNevesht { get; set; }

        public string Description { get; set; }

        public DateTime MenholDateRefer { get; set; }

        public DateTime MenholRecivedDateRefer { get; set; }

        /// <summary>
        /// Neither reference has an initializer, so both start as null; check them before reading
        /// UserID or FullName through them.
        /// </summary>
        public  ReferMenholUserInfo UserInfo_ReceiveReferLetter { set; get; }
        public ReferMenholUserInfo UserInfo_CreatorLetter { set; get; }

    }
    /// <summary>
    /// Its JobID is a string, while MenholDayViewModel.JobID is an int.
    /// </summary>
    public class ReferMenholUserInfo
    {
        public string UserID { set; get; }
        public string JobID { set; get; }
        public string FullName { set; get; }
        public string UserName { set; get; }
    }
}
