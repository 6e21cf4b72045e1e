/*
 * Joins a job entry's key, name and level with one user's first name, family name and string key
 * for display; nothing is validated.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class JobsChartWithUserInfoViewModel
    {
        public int JobsChartID { get; set; }
        public string JobsChartName { get; set; }
        public int JobsChartLevel { get; set; }
        public string FirstName { get; set; }
        public string Family { get; set; }
        public string UserID { get; set; }
    }
}
