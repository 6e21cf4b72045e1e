using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Holds only the farm-assignment soft delete, matching the one in UserJobRepository.
    /// </summary>
    public class UserMazraeeRepository : IUserMazraeeRepository
    {
        private readonly ApplicationDbContex _conrext;
        public UserMazraeeRepository(ApplicationDbContex db)
        {
            _conrext = db;
        }
        
        public void DeleteMazraeeFromUser(int UserEntesabEntaesabID)
        {
            var EntesabJobUser = _conrext.Tbl_MazraeeManageEntesab.Where(uj => uj.UserEntesabMazraeeID == UserEntesabEntaesabID);
            var de = EntesabJobUser.FirstOrDefault();
            // With no matching row this is skipped and the call does nothing, so a missing ID is
            // silently ignored.
            if (EntesabJobUser.Count() > 0)
            {
                de.EndEntesabMazareeManageDate = DateTime.Now;
                de.StstusEntesabMazareeManage = false;
                _conrext.Tbl_MazraeeManageEntesab.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();
            }
        }
    }
}
