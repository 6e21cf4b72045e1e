/*
 * Closes assignment rows instead of deleting them: each method filters one table of the injected
 * context by the given ID, stamps the first match's end date with the current local time, sets its
 * status flag to false and saves. The methods repeat this pattern over different tables and share
 * only the context. An ID with no match leaves the database untouched.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    public class UserJobRepository : IUserJobRepository
    {
        /// <summary>
        /// This is the only state the methods share, and each method commits through its own
        /// SaveChanges call.
        /// </summary>
        private readonly ApplicationDbContex _context;
        public UserJobRepository(ApplicationDbContex db)
        {
            _context = db;
        }
        public void DeleteOprationFromUser(int UserEntesabUserToPeymankarID)
        {
            // The query is deferred, so FirstOrDefault and Count each send a separate query for
            // the same filter.
            var entesabPeymankar = _context.Tbl_EntesabPeymankarToUser.Where(uj => uj.UserEntesabUserToPeymankarID == UserEntesabUserToPeymankarID);
            var entesab = entesabPeymankar.FirstOrDefault();
            // With no match, entesab is null and this guard skips the update. With duplicate
            // matches, Count exceeds one but only the first row is closed.
            if (entesabPeymankar.Count() > 0)
            {
                entesab.EndEntesabDate = DateTime.Now;
                entesab.StstusEntesab = false;
                _context.Tbl_EntesabPeymankarToUser.Attach(entesab);
                // Marking the whole entry Modified makes SaveChanges write every column of the
                // row, not only the two changed ones.
                _context.Entry(entesab).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }
        public void DeleteJobFromUser(int UserEntesabJobID)
        {
            var entesabJobs = _context.Tbl_EntesabJobs.Where(uj => uj.UserEntesabJobID == UserEntesabJobID);
            var entesabJob = entesabJobs.FirstOrDefault();
            if (entesabJobs.Count() > 0)
            {
                entesabJob.EndEntesabJobDate = DateTime.Now;
                entesabJob.StstusEntesabJob = false;
                _context.Tbl_EntesabJobs.Attach(entesabJob);
                _context.Entry(entesabJob).State = EntityState.Modified;
                _context.SaveChanges();            
            }
        }
        public void DeleteJobFromPeymankar(int EntesabPeymanKarID)
        {
            var entesabPeymankars = _context.Tbl_EntesabPeymankar.Where(uj => uj.EntesabPeymanKarID == EntesabPeymanKarID);
            var entesabPeymankar = entesabPeymankars.FirstOrDefault();
            if (entesabPeymankars.Count() > 0)
            {
                // PeymankarStartEnd is the field this method stamps as the closing time.
                entesabPeymankar.PeymankarStartEnd = DateTime.Now;
                entesabPeymankar.StstusEntesabPeymankar = false;
                _context.Tbl_EntesabPeymankar.Attach(entesabPeymankar);
                _context.Entry(entesabPeymankar).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }


        /// <summary>
        /// This repeats the filter and update of UserMazraeeRepository.DeleteMazraeeFromUser, so a
        /// change to one should be mirrored in the other.
        /// </summary>
        public void DeleteMazraeeFromUser(int UserEntesabEntaesabID)
        {
            var mazraeeEntesabs = _context.Tbl_MazraeeManageEntesab.Where(uj => uj.UserEntesabMazraeeID == UserEntesabEntaesabID);
            var mazraeeEntesab = mazraeeEntesabs.FirstOrDefault();
            if (mazraeeEntesabs.Count() > 0)
            {
                mazraeeEntesab.EndEntesabMazareeManageDate = DateTime.Now;
                mazraeeEntesab.StstusEntesabMazareeManage = false;
                _context.Tbl_MazraeeManageEntesab.Attach(mazraeeEntesab);
                _context.Entry(mazraeeEntesab).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }



        public void DeleteMenholFromUser(int UserEntesabMenholID)
        {
            var menholEntesabs = _context.Tbl_MenholManageEntesab.Where(uj => uj.UserEntesabMenholID == UserEntesabMenholID);
            var menholEntesab = menholEntesabs.FirstOrDefault();
            // With zero matches nothing is saved, and menholEntesab would be null past this point.
            if (menholEntesabs.Count() > 0)
            {
                menholEntesab.EndEntesabMenholManageDate = DateTime.Now;
                menholEntesab.StstusEntesabMenholManage = false;
                _context.Tbl_MenholManageEntesab.Attach(menholEntesab);
                _context.Entry(menholEntesab).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

    }
}
