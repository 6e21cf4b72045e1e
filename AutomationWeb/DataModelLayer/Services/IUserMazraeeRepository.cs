/*
 * Declares one void delete operation keyed by a single int id.
 */
namespace AutomationWeb.DataModelLayer.Services
{
public interface IUserMazraeeRepository
{
    void DeleteMazraeeFromUser(int UserEntesabMazraeeID);
}
}
