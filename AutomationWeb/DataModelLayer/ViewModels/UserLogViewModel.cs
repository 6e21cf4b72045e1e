/*
 * Carries one user log entry as seven plain strings, from LogDateClouckIn through UserID, with no
 * validation attributes, so times and addresses are not type-checked.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
    public class UserLogViewModel
    {
       
        public string LogDateClouckIn { get; set; }
        public string LogUserNameIn { get; set; }
        public string LogIpConnection { get; set; }
        public string LogParameter { get; set; }
        public string LogAction { get; set; }
        public string LogBrowser { get; set; }
        public string UserID { get; set; }
    }
}
