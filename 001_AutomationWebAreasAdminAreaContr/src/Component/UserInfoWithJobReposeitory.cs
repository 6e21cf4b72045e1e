using AutomationWeb.DataModelLayer;

namespace AutomationWeb.Areas.AdminArea.Controllers.Component
{
    public class UserInfoWithJobReposeitory : IUserInfoWithJobReposeitory
    {
        readonly ApplicationDbContex _context;
        /// <summary>
        /// Receives the shared context rather than creating one; the caller owns its lifetime.
        /// </summary>
        public UserInfoWithJobReposeitory(ApplicationDbContex context)
        {
            _context = context;
        }
    }
}
