using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول وضعیت آبیاری
    /// </summary>
    public class AbyariStatus
    {
        /// <summary>
        /// کد وضعیت آبیاری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDStatusAbyari { get; set; }

        /// <summary>
        /// کد آبیاری
        /// کلید خارجی به جدول آبیاری
        /// </summary>
        [ForeignKey("AbyariFK")]
        public int AbyariID { get; set; }

        /// <summary>
        /// کد کاربر ایجاد کننده وضعیت
        /// </summary>
        [ForeignKey("UsersFK")]
        public string? UserID { get; set; }

        /// <summary>
        /// وضعیت جدول موقت
        /// </summary>
        public bool IsInDraft { get; set; }

        /// <summary>
        /// نوع جدول موقت
        /// </summary>
        public byte DraftType { get; set; }

        /// <summary>
        /// وضعیت ارسال جدول به مدیریت
        /// </summary>
        public byte SendModiriatStatus { get; set; }

        /// <summary>
        /// نام سازمان
        /// </summary>
        public string OfficeName { get; set; }
        /// <summary>
        /// تاریخ ایجاد وضعیت
        /// </summary>
        public DateTime DateCreate { get; set; }
        
        /// <summary>
        /// تاریخ ارسال وضعیت به مدیریت
        /// </summary>
        public string? DateSendModiratStatus { get; set; }

        /// <summary>
        /// ماه
        /// </summary>
        public string Month { get; set; }
        /// <summary>
        /// سال
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// جریمه کد
        /// </summary>
        public double JarimehCood { get; set; }

        /// <summary>
        /// جریمه ابشویی
        /// </summary>
        public double JarimehAbshoee { get; set; }

        /// <summary>
        /// جریمه آببیاری اول روتون
        /// </summary>
        public double JarimehAbyariAvalinAbRatoon { get; set; }

        /// <summary>
        /// جریمه آببیاری بعد از نشا پنیه
        /// </summary>
        public double JarimehAbyariNobat2BeBaad { get; set; }

        /// <summary>
        /// جریمه آببیاری خاک پلنت
        /// </summary>
        public double JarimehAbyariKhakPlant { get; set; }

        /// <summary>
        /// جریمه آببیاری غیر نشکاری
        /// </summary>
        public double JarimehGheirNeishekari { get; set; }

        /// <summary>
        /// جریمه مخار
        /// </summary>
        public double JarimehMakhar { get; set; }

        /// <summary>
        /// تایید شده کد
        /// </summary>
        public double TaeedShodehCood { get; set; }

        /// <summary>
        /// تایید شده آببیاری
        /// </summary>
        public double TaeedShodehAbshoee { get; set; }

        /// <summary>
        /// تایید شده آببیاری اول روتون
        /// </summary>
        public double TaeedShodehAbyariAvalinAbRatoon { get; set; }

        /// <summary>
        /// تایید شده آببیاری بعد از نشا پنیه
        /// </summary>
        public double TaeedShodehAbyariNobat2BeBaad { get; set;}

        /// <summary>
        /// تایید شده آببیاری خاک پلنت
        /// </summary>
        public double TaeedShodehAbyariKhakPlant { get; set; }

        /// <summary>
        /// تایید شده آببیاری غیر نشکاری
        /// </summary>
        public double TaeedShodehGheirNeishekari { get; set; }

        /// <summary>
        /// تایید شده مخار
        /// </summary>
        public double TaeedShodehMakhar { get; set; }

        /// <summary>
        /// تایید شده تعمیر
        /// </summary>
        public double TaeedShodehTarmim { get; set; }

        /// <summary>
        /// تایید شده واجین
        /// </summary>
        public double TaeedShodehVajin { get; set; }

        /// <summary>
        /// تکمیل آببیاری دوم بعد از
        /// </summary>
        public double TakmiliAbDovomBeBaad { get; set; }

        /// <summary>
        /// تکمیلی آببیاری خاک پلنت
        /// </summary>
        public double TakmiliAbKhakPlant { get; set; }

        /// <summary>
        /// تکمیل آببیاری روتون
        /// </summary>
        public double TakmiliAbRatoon { get; set; }

        /// <summary>
        /// تکمیلی کد دهی
        /// </summary>
        public double TakmiliKodDahi { get; set; }

        /// <summary>
        /// تعداد آببیاری اصلاحی
        /// </summary>
        public double AnjamShodeTarmim { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده کد دهی
        /// </summary>
        public double AnjamShodeCood { get; set; }
        /// <summary>
        /// تعدادآببیاری انجام شده
        /// </summary>
        public double AnjamShodeAbshoee { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده اول روتون
        /// </summary>
        public double AnjamShodeAbyariAvalinAbRatoon { get; set; }
        /// <summary>
        /// تعدادآببیاری انجام شده بعداز نشا
        /// </summary>
        public double AnjamShodeAbyariNobat2BeBaad { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده خاک پلنت
        /// </summary>
        public double AnjamShodeAbyariKhakPlant { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده مخار
        /// </summary>
        public double AnjamShodeMakhar { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده واجین
        /// </summary>
        public double AnjamShodeVajin { get; set; }
        /// <summary>
        /// تعداد آببیاری انجام شده غیر نشکاری
        /// </summary>
        public double AnjamShodeGheirNeishekari { get; set; }

        /// <summary>
        /// آیدی شغلی کاربر
        /// </summary>
        public int JobID { get; set; }

        /// <summary>
        /// شماره نامه اصلی
        /// </summary>
        public int MainLetterID { get; set; }

        /// <summary>
        /// آیدی پیمانکار
        /// </summary>
        public int IDPeymankar { get; set; }

        /// <summary>
        /// کد هزینه فرایند
        /// </summary>
        public int IDCodeHazine { get; set; }

        /// <summary>
        /// تاریخ ارسال به معاونت اجرایی
        /// </summary>
        public string DateSendMoavenat { get; set; }

        /// <summary>
        /// تاریخ ارسال به معاونت کشاورزی
        /// </summary>
        public string DateSendMoavenKeshavarzi { get; set; }

        /// <summary>
        /// تاریخ ارسال به مالی
        /// </summary>
        public string DateSendMaili { get; set; }

        /// <summary>
        /// تا تاریخ
        /// </summary>
        public string DateTa { get; set; }

        /// <summary>
        /// از تاریخ
        /// </summary>
        public string DateAz { get; set; }

        /// <summary>
        /// ارسال مالی
        /// </summary>
        public byte SendMali { get; set; }

        /// <summary>
        /// ارسال معاونت کشاورزی
        /// </summary>
        public byte SendMoavenKeshsavarzi { get; set; }

        /// <summary>
        /// ارسال معاونت اجرایی
        /// </summary>
        public byte SendMoavenat { get; set; }

        /// <summary>
        /// شماره وضعیت
        /// </summary>
        public string NumberStatus { get; set; }

        /// <summary>
        /// شماره نامه
        /// </summary>
        public string NumberDoc { get; set; }

        /// <summary>
        /// تاریخ ارسال نامه
        /// </summary>
        public string SendSanadDate { get; set; }

        /// <summary>
        /// شرح وضعیت آبیاری
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// کاربری که این رکورد را ایجاد کرده
        /// </summary>
        public virtual ApplicationUsers? UsersFK { get; set; }


        /// <summary>
        /// آبیاری که این وضعیت را ایجاد کرده
        /// </summary>
        public virtual Abyari AbyariFK { get; set; }
    }
}
