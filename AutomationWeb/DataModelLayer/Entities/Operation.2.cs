/*
 * Operation chart entry with a name, description and integer level, keyed by OpertionChartID and
 * declaring no relationships.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public  class Operation
    {
        [Key]
        public int OpertionChartID { get; set; }

        public string OpertionChartName { get; set; }

        public string OpertionChartDescrition { get; set; }

        public int OpertionChartLevel { get; set; }
    }
}
