/*
 * Maps a lookup row: the IDVariteh key and NoeeVarite text, nothing more.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Variteh
    {
        [Key]
        public int IDVariteh { get; set; }
        public string NoeeVarite { get; set; }
    }
}
