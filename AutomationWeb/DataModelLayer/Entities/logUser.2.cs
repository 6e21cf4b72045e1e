/*
 * Log row keyed by UserLogID; LogDateClouckIn, user name, IP, parameter, action and browser are
 * all plain strings, so the time is not stored as a date type.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class logUser
    {
        [Key]
        public int UserLogID { get; set; }

        public string LogDateClouckIn { get; set; }
        public string LogUserNameIn { get; set; }
        public string LogIpConnection { get; set; }
        public string LogParameter { get; set; }
        public string LogAction { get; set; }

        public string LogBrowser { get; set; }
    }
}
