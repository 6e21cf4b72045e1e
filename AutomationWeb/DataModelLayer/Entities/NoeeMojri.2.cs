/*
 * Lookup of NoeeMojri names keyed by IDNoeeMojri, which PeymankarUser references.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class NoeeMojri
    {
        [Key]
        public int IDNoeeMojri { get; set; }

        public string NameNoeeMojri { get; set; }
    }
}
