using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// اطلاعات مربوط به لاگ ورود کاربر
    /// </summary>
    public class logUser
    {
        /// <summary>
        /// شماره ورود کاربر 
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int UserLogID { get; set; }
        /// <summary>
        /// نام کاربری که وارد سیستم شده
        /// </summary>
        public string LogUserNameIn { get; set; }
        /// <summary>
        /// نوع کار کاربر
        /// اضافه کردن 
        /// پاک کردن
        /// ویرایش کردن
        /// جستجو کردن
        /// </summary>
        public string LogAction { get; set; }
        /// <summary>
        /// شماره ای آی پی که به آن متصل شده
        /// </summary>
        public string LogIpConnection { get; set; }
        /// <summary>
        /// نوع مرورگر به آن متصل شده
        /// </summary>
        public string LogBrowser { get; set; }

        /// <summary>
        /// تاریخ و ساعت ورود به سیستم به هر صورتی که باشد
        /// </summary>
        public string LogDateClouckIn { get; set; }

        /// <summary>
        /// پارامتر های دستورات ارسالی به سمت سرور
        /// </summary>
        public string LogParameter { get; set; }
    }
}
