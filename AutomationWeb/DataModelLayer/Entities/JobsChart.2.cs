/*
 * Job definition keyed by jobsChartID, the exact name EntesabJabUser binds to in its ForeignKey
 * attribute, plus level and LetterControlPerformance ints.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class JobsChart
    {
        [Key]
        public int jobsChartID { get; set; }
        public string JobsChartName { get; set; }
        public string JobsChartDescrition { get; set; }
        public int JobsChartLevel { get; set; }

        public int LetterControlPerformance { get; set; }
    }
}
