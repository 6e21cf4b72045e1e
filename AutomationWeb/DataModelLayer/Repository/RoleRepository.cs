using AutomationWeb.DataModelLayer.Services;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Each member resolves one key to a string id; null when nothing matches.
    /// </summary>
    public class RoleRepository : IRoleRepository
    {
        private readonly ApplicationDbContex _context;

        public RoleRepository(ApplicationDbContex context)
        {
            _context = context;
        }

        /// <summary>
        /// The id of a role the user holds.
        /// </summary>
        public string GetRoleId(string userId)
        {
            return _context.UserRoles.Where(r => r.UserId == userId).Select(r => r.RoleId).FirstOrDefault();
        }

        /// <summary>
        /// The id of a user who holds one of the pattern's roles.
        /// </summary>
        public string GetRolePatternId(int RolePatternID)
        {
            return (from d in _context.Tbl_RolePatternDetails
                    join r in _context.UserRoles on d.RoleID equals r.RoleId
                    where d.RolePatternID == RolePatternID
                    select r.UserId).FirstOrDefault();
        }

        /// <summary>
        /// The number of the farm (e.g. 1.1.1.1).
        /// </summary>
        public string GetMazraeeId(int Mazraee_ID)
        {
            return _context.Tbl_MazraeeAsli.Where(m => m.IDMazraee == Mazraee_ID).Select(m => m.NumberMazraee).FirstOrDefault();
        }
    }
}
