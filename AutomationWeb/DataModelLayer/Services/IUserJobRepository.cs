/*
 * Declares five void delete operations, each keyed by a single int id. With no return value,
 * callers learn nothing about whether a matching record existed.
 */
namespace AutomationWeb.DataModelLayer.Services
{
public interface IUserJobRepository
{
    void DeleteJobFromUser(int UserEntesabJobID);
    void DeleteOprationFromUser(int UserEntesabUserToPeymankarID);
    void DeleteJobFromPeymankar(int EntesabPeymanKarID);
    /// <summary>
    /// This has the same signature as IUserMazraeeRepository.DeleteMazraeeFromUser, so one class
    /// can satisfy both interfaces with a single public method.
    /// </summary>
    void DeleteMazraeeFromUser(int UserEntesabMazraeeID);
    void DeleteMenholFromUser(int UserEntesabMenholID);
}
}
