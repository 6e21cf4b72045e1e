using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Ends assignments by soft delete: each method keeps the row, sets its status flag false and
    /// stamps the end time with local server time.
    /// </summary>
    public class UserJobRepository : IUserJobRepository
    {
        private readonly ApplicationDbContex _conrext;
        public UserJobRepository(ApplicationDbContex db)
        {
            _conrext = db;
        }
        public void DeleteOprationFromUser(int UserEntesabUserToPeymankarID)
        {
            // The query runs twice, once for FirstOrDefault and once for Count; an unknown ID
            // matches nothing, so no row is touched and nothing is thrown.
            var entesabPeymankar = _conrext.Tbl_EntesabPeymankarToUser.Where(uj => uj.UserEntesabUserToPeymankarID == UserEntesabUserToPeymankarID);
            var de = entesabPeymankar.FirstOrDefault();
            if (entesabPeymankar.Count() > 0)
            {
                de.EndEntesabDate = DateTime.Now;
                de.StstusEntesab = false;
                // The row was loaded through this context and is already tracked, so Attach and
                // the Modified state make every column save, not just the two changed.
                _conrext.Tbl_EntesabPeymankarToUser.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();
            }
        }
        public void DeleteJobFromUser(int UserEntesabJobID)
        {
            var EntesabJobUser = _conrext.Tbl_EntesabJobs.Where(uj => uj.UserEntesabJobID == UserEntesabJobID);
            var de = EntesabJobUser.FirstOrDefault();
            if (EntesabJobUser.Count() > 0)
            {
                de.EndEntesabJobDate = DateTime.Now;
                de.StstusEntesabJob = false;
                _conrext.Tbl_EntesabJobs.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();            
            }
        }
        /// <summary>
        /// Here the end time goes into PeymankarStartEnd, this table's end-date column.
        /// </summary>
        public void DeleteJobFromPeymankar(int EntesabPeymanKarID)
        {
            var EntesabJobUser = _conrext.Tbl_EntesabPeymankar.Where(uj => uj.EntesabPeymanKarID == EntesabPeymanKarID);
            var de = EntesabJobUser.FirstOrDefault();
            if (EntesabJobUser.Count() > 0)
            {
                de.PeymankarStartEnd = DateTime.Now;
                de.StstusEntesabPeymankar = false;
                _conrext.Tbl_EntesabPeymankar.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();
            }
        }


        /// <summary>
        /// Same rule as the mazraee method in UserMazraeeRepository; a change to one should be
        /// matched in the other.
        /// </summary>
        public void DeleteMazraeeFromUser(int UserEntesabEntaesabID)
        {
            var EntesabJobUser = _conrext.Tbl_MazraeeManageEntesab.Where(uj => uj.UserEntesabMazraeeID == UserEntesabEntaesabID);
            var de = EntesabJobUser.FirstOrDefault();
            if (EntesabJobUser.Count() > 0)
            {
                de.EndEntesabMazareeManageDate = DateTime.Now;
                de.StstusEntesabMazareeManage = false;
                _conrext.Tbl_MazraeeManageEntesab.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();
            }
        }



        /// <summary>
        /// Calling this again on an ended row stamps a new end time over the old one.
        /// </summary>
        public void DeleteMenholFromUser(int UserEntesabMenholID)
        {
            var EntesabJobUser = _conrext.Tbl_MenholManageEntesab.Where(uj => uj.UserEntesabMenholID == UserEntesabMenholID);
            var de = EntesabJobUser.FirstOrDefault();
            if (EntesabJobUser.Count() > 0)
            {
                de.EndEntesabMenholManageDate = DateTime.Now;
                de.StstusEntesabMenholManage = false;
                _conrext.Tbl_MenholManageEntesab.Attach(de);
                _conrext.Entry(de).State = EntityState.Modified;
                _conrext.SaveChanges();
            }
        }

    }
}
