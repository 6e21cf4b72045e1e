/*
 * Maps a lookup row with the IDVahed key and NameVahed text, and no relations.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Vahed
    {
        [Key]
        public int IDVahed { get; set; }
        public string NameVahed { get; set; }
    }
}
