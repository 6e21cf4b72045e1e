using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول نوع ورته
    /// </summary>
    public class Variteh
    {
        /// <summary>
        /// آیدی ورته
        /// </summary>
        [Key]
        public int IDVariteh { get; set; }

        /// <summary>
        /// نام ورته
        /// </summary>
        public string? NoeeVarite { get; set; }
    }

}
