/*
 * Report chart entry with a name, description and integer level, keyed by ReportID and with no
 * relationships.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public  class Report
    {
        [Key]
        public int ReportID { get; set; }

        public string ReportName { get; set; }

        public string ReportDesc { get; set; }

        public int ReportLevel { get; set; }
    }
}
