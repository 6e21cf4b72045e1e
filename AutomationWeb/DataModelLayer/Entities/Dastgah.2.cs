/*
 * Lookup keyed by IDNameDastgah holding a name, a code and YearSabtDastgah as strings; Kesht
 * refers to it through IDCodeDastgah.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class Dastgah
    {
        [Key]
        public int IDNameDastgah { set; get; }
        public string NameDastgah { set; get; }
        public string CodeDastgah { set; get; }
        public string YearSabtDastgah { set; get; }
    }
}
