using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول کاربران
    /// این جدول توسط Identity FrameWork
    /// برای کنترل نقش های کاربران و ورود 
    /// و محافظت های مورد نیاز تعریف شده است
    /// </summary>
    [Table("Tbl_Users")]
    public class ApplicationUsers :IdentityUser
    {
        #region Properties

        #region مربوط به فرایند انطباق با استاندارد


        /// <summary>
        /// وابسته به تایید سطوح بالاتر
        /// </summary>
        public byte IsAdmin { get; set; }
        /// <summary>
        /// فعال بودن کاربر
        /// True = فعال
        /// False = غیر فعال
        /// </summary>
        public byte Activity { get; set; }

        /// <summary>
        /// این فیلد در استاندارد وجود داشت
        /// </summary>
        public override string? ConcurrencyStamp { get; set; }
        /// <summary>
        /// نام, نام خانوادگی
        /// </summary>
        public string? UserFamily { get; set; }
        /// <summary>
        /// نام کاربری کاربر
        /// </summary>
        public override string UserName { get; set; }
        /// <summary>
        /// وضعیت تایید کد امنیتی
        /// </summary>
        public override bool TwoFactorEnabled { get; set; }
        /// <summary>
        /// روش تولید کلید امنیتی
        /// </summary>
        public override string? SecurityStamp { get; set; }
        /// <summary>
        /// آدرس فایل امضای کاربر
        /// </summary>
        public string? SignatursePath { get; set; }


        /// <summary>
        /// تاریخ ایجاد کاربر
        /// </summary>
        public DateTime CreateDate { get; set; }


        /// <summary>
        /// شماره تلفن کاربر
        /// </summary>
        public override string? PhoneNumber { get; set; }
        /// <summary>
        /// The attribute gives nvarchar(max), the type EF chooses for an unbounded string anyway,
        /// and SQL Server type names ignore case. The migration model shows no IsRequired, so the
        /// column accepts NULL even though the property is string, not string?.
        /// </summary>
        [Column(TypeName = "Nvarchar(MAX)")]
        /// <summary>
        /// نام کاربر
        /// </summary>
        public string UserFirstName { get; set; }
        /// <summary>
        /// آدرس عکس کاربر در سرور
        /// </summary>
        public string? ImagePath { get; set; }

        #endregion

        /// <summary>
        /// کد پرسنلی کاربر
        /// </summary>
        public string PersonelCode { get; set; }

        /// <summary>
        /// جنسیت کاربر
        /// </summary>
        public byte Gender { get; set; }

        /// <summary>
        /// تاریخ تولد کاربر
        /// </summary>
        public string? BrithDayDate { get; set; }

        /// <summary>
        /// Address is optional free text in nvarchar(max). It is not indexed and has no length
        /// limit, and like the other added columns it sits in Tbl_Users beside Identity's own
        /// fields.
        /// </summary>
        public string? Address { get; set; }



        #endregion
    }
}
