using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// نوع مجری پیمانکار
    /// </summary>
    [Table("NoeeMojri")]
    public class NoeeMojri
    {
        /// <summary>
        /// آیدی مورد نظر
        /// </summary>
       [Key]  
       public int IDNoeeMojri { get; set; }
        /// <summary>
        /// نام مجری
        /// </summary>
       public string? NameNoeeMojri { get; set; }
    }
}
