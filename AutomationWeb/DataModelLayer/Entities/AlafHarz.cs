/*
 * Record keyed by AlafID with a name, free-text details and two integer level values; no
 * relationship to another entity is declared.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AlafHarz
    {
        [Key]
        public int AlafID { get; set; }
        public string AlafName { get; set; }
        public string AlafDetails { get; set; }
        public int AlafLevel { get; set; }
        public int AlafDetermainLevel { get; set; }
    }
}
