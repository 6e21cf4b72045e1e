/*
 * Lookup of NameSen values keyed by IDSen.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Sen
    {
        [Key]
        public int IDSen { get; set; }

        public string NameSen { get; set; }
    }
}
