/*
 * Holds one user's ID, job ID, full name and user name, all as strings.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class ReferAfatUserInfo
    {
        public string UserID { get; set; }

        public string JobID { get; set; }

        public string FullName { get; set; }

        public string UserName { get; set; }
    }
}
