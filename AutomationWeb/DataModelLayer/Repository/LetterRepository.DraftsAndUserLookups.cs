using AutoMapper;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
        #region Methods


        public void ExitLetterFromDraft(int LetterID, string userid)
        {
            var letters = _context.Tbl_Letter.Where(l => l.LetterID == LetterID);
            Letter letter = letters.FirstOrDefault();
            // The query is run again to count; when no row matches, letter is null and the method
            // returns without error.
            if (letters.Count()>0)
            {
                // Single throws unless the user has exactly one active job post, so a user with
                // none or with two active posts makes this method fail before anything is saved.
                int useridjob= _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob==true).Select(uj => uj.jobsChartID).Single();
                // The number is the active job chart ID, a slash, then the letter ID; job 12 and
                // letter 345 give "12/345", which stays unique per letter.
                letter.LetterNumber= useridjob.ToString()+"/"+LetterID.ToString();
                // IsInDraft is set to true here when the letter leaves draft, so code reading this
                // flag must follow that meaning.
                letter.IsInDraft = true;
                // Attach plus the Modified state marks every column for update, not just the
                // changed ones, so the whole row is written back.
                _context.Tbl_Letter.Attach(letter);
                _context.Entry(letter).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitAbyariFromJob(int AbyariID, string userid)
        {
            var letters = _context.Tbl_AbyariReferal.Where(l => l.AbyariID == AbyariID);
            AbyariReferal letter = letters.FirstOrDefault();
            if (letters.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                // ReciveJobID is stored as text, so the active job ID is written as its decimal
                // string.
                letter.ReciveJobID = useridjob.ToString();
                _context.Tbl_AbyariReferal.Attach(letter);
                _context.Entry(letter).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitGalamehFromDraft(int GalamehID, string userid)
        {
            var galamehs = _context.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID);
            TahieeGhalameh Galameh = galamehs.FirstOrDefault();
            if (galamehs.Count() > 0)
            {
                // The job ID is not used below, but the lookup still throws unless the user has
                // exactly one active post, which blocks the save.
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                // DraftType 2 is the state these report types take once sent; the send date uses
                // local server time.
                Galameh.DraftType = 2;
                Galameh.SendSanadDate = DateTime.Now;
                _context.Tbl_TahieeGhalameh.Attach(Galameh);
                _context.Entry(Galameh).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitAfatFromDraft(int AfatID, string userid)
        {
            var afats = _context.Tbl_Afat.Where(l => l.AfatID == AfatID);
            Afat afat = afats.FirstOrDefault();
            if (afats.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                afat.DraftType = 2;
                afat.SendSanadDate = DateTime.Now;
                _context.Tbl_Afat.Attach(afat);
                _context.Entry(afat).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitTBazoeeFromDraft(int TBazoeeID, string userid)
        {
            var TBazoees = _context.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID);
            TBazooee TBazoee = TBazoees.FirstOrDefault();
            if (TBazoees.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                TBazoee.DraftType = 2;
                TBazoee.SendSanadDate= DateTime.Now;
                _context.Tbl_TBazooee.Attach(TBazoee);
                _context.Entry(TBazoee).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitKeshtFromDraft(int KeshtID, string userid)
        {
            var keshts = _context.Tbl_Kesht.Where(l => l.KeshtID == KeshtID);
            Kesht kesht = keshts.FirstOrDefault();
            if (keshts.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                kesht.DraftType = 2;
                kesht.SendSanadDate = DateTime.Now;
                _context.Tbl_Kesht.Attach(kesht);
                _context.Entry(kesht).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }


        public void ExitAbyarFromDraft(int AbyariID, string userid)
        {
            var abyars = _context.Tbl_Abyari.Where(l => l.AbyariID == AbyariID);
            Abyari Abyar = abyars.FirstOrDefault();
            if (abyars.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                Abyar.DraftType = 2;
                Abyar.SendSanadDate = DateTime.Now;
                _context.Tbl_Abyari.Attach(Abyar);
                _context.Entry(Abyar).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitAbyariStatusFromDraft(int AbyariStatusID, string userid)
        {
            var abyarsta = _context.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == AbyariStatusID);
            AbyariStatus Abyar = abyarsta.FirstOrDefault();
            if (abyarsta.Count() > 0)
            {
                int useridjob = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                // Same "job/ID" pattern as letter numbers; job 7 and status 40 give "7/40".
                Abyar.NumberDoc = useridjob.ToString() + "/" + AbyariStatusID.ToString();
                Abyar.IsInDraft = true;
                _context.Tbl_AbyariStatus.Attach(Abyar);
                _context.Entry(Abyar).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }


        public string GetUserJob(string UserID)
        {
            var q = (from uj in _context.Tbl_EntesabJobs
                                 join jc in _context.Tbl_Jobs
                                 on uj.jobsChartID equals jc.jobsChartID
                                 where ((uj.UserID == UserID) && (uj.StstusEntesabJob == true))
                                 select jc.JobsChartName);

            // "0" stands for "no active job" so callers get a string instead of an exception; two
            // active posts still make Single throw.
            if (q.Count()==0)
            {
                return "0";
            }
            return q.Single();
            
        }


        public string GetUserSignature(string UserID)
        {
            // Single throws when no user has this ID; the path itself may be null.
            return _context.Users.Where(u => u.Id == UserID).Select(u => u.SignatursePath).Single();
        }

        public string GetuserIdFromJobID(int jobid)
        {
            // FirstOrDefault returns null when no user holds this job actively, and picks one
            // arbitrarily if several do.
            return (from uj in _context.Tbl_EntesabJobs
             join job in _context.Tbl_Jobs
             on uj.jobsChartID equals job.jobsChartID
             where ((uj.jobsChartID == jobid)&&(uj.StstusEntesabJob==true))
             select uj.UserID).FirstOrDefault();
        }


        public string GetJobID(int jobid)
        {
            // This returns the given job ID back as text, but only after Single confirms exactly
            // one active assignment to that job exists; otherwise it throws.
            return _context.Tbl_EntesabJobs.Where(uj => uj.jobsChartID == jobid).Where(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single().ToString();
        }


        public string GetuserIdInfo(string Getuserid)
        {
            // Single throws when the ID matches no user.
            return _context.Users.Where(u => u.Id == Getuserid).Select(u => u.UserFamily).Single();
        }

        public string GetuserIdInfoSignatur(string Getuserid)
        {
            return _context.Users.Where(u => u.Id == Getuserid).Select(u => u.SignatursePath).Single();
        }
        #endregion
    }
}
