using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// جدول وضعیت اصلی مزرعه
    /// دشت و آیش و مزروعی
    /// </summary>
    public class MazraeeStatus
    {
        /// <summary>
        /// آیدی وضعیت مزرعه
        /// کلید اصلی جدول
        /// </summary>
        [Key]
        public int IDStatusMazaree { get; set; }

        /// <summary>
        /// نام وضعیت مزرعه
        /// </summary>
        public string? Status { get; set; }
    }
}
