/*
 * Soft-closes a row rather than deleting it: rows are matched on UserEntesabMazraeeID, and the
 * first match gets the current local time as its end date and a false status flag before the
 * injected context saves it.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
namespace AutomationWeb.DataModelLayer.Repository
{
    public class UserMazraeeRepository : IUserMazraeeRepository
    {
        private readonly ApplicationDbContex _context;
        public UserMazraeeRepository(ApplicationDbContex db)
        {
            _context = db;
        }
        
        public void DeleteMazraeeFromUser(int UserEntesabEntaesabID)
        {
            var mazraeeEntesabs = _context.Tbl_MazraeeManageEntesab.Where(uj => uj.UserEntesabMazraeeID == UserEntesabEntaesabID);
            var mazraeeEntesab = mazraeeEntesabs.FirstOrDefault();
            // A missing ID leaves the table unchanged. With several matches only the first is
            // closed, though Count still counts them all.
            if (mazraeeEntesabs.Count() > 0)
            {
                mazraeeEntesab.EndEntesabMazareeManageDate = DateTime.Now;
                mazraeeEntesab.StstusEntesabMazareeManage = false;
                _context.Tbl_MazraeeManageEntesab.Attach(mazraeeEntesab);
                _context.Entry(mazraeeEntesab).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }
    }
}
