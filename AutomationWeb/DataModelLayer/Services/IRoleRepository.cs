using AutomationWeb.DataModelLayer.Entities;

namespace AutomationWeb.DataModelLayer.Services
{
    /// <summary>
    /// Each method resolves one key to a string identifier.
    /// </summary>
    public interface IRoleRepository
    {
        //Get Role
        string GetRoleId(string userId);

        //Find User By UserPatternID
        string GetRolePatternId(int RolePatternID);

        //Find Row By MazraeeId
        string GetMazraeeId(int Mazraee_ID);
    }
}
