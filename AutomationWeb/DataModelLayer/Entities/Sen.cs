using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول سن زمین
    /// </summary>
    public class Sen
    {
        /// <summary>
        /// کد سن
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDSen { get; set; }

        /// <summary>
        /// نام سن
        /// </summary>
        public string? NameSen { get; set; }
    }
}
