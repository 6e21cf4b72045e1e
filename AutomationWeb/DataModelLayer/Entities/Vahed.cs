using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول واحد اندازه گیری
    /// </summary>
    public class Vahed
    {
        /// <summary>
        /// آیدی واحد اندازه گیری
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDVahed { get; set; }
        /// <summary>
        /// نام واحد اندازه گیری
        /// </summary>
        public string? NameVahed { get; set; }
    }
}
