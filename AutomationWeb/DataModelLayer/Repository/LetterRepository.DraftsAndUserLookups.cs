/*
 * Moves records of several kinds out of draft state and looks up user, job and signature data
 * through the shared context _context. Each Exit method loads a record by its key and does nothing
 * when none is found. Otherwise it resolves the caller's single active job assignment from
 * Tbl_EntesabJobs, changes fields and saves at once. Letter and AbyariStatus records get a
 * document number built from the job chart id and the record id, while most other kinds get
 * DraftType 2 and a send time. The lookup methods read the same active-assignment table or the
 * Users set.
 */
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


        /// <summary>
        /// Builds LetterNumber as "&lt;active jobsChartID&gt;/&lt;LetterID&gt;", so job 12 and
        /// letter 345 give "12/345".
        /// </summary>
        public void ExitLetterFromDraft(int LetterID, string userid)
        {
            var letters = _context.Tbl_Letter.Where(l => l.LetterID == LetterID);
            Letter letter = letters.FirstOrDefault();
            // Count runs a second query against the database. When it returns zero, the method
            // ends without any change, so an unknown id is silently ignored.
            if (letters.Count()>0)
            {
                // Single throws unless the user has exactly one assignment with StstusEntesabJob
                // true. The letter is then left unsaved when the user has no active job or
                // several.
                int userJobId= _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob==true).Select(uj => uj.jobsChartID).Single();
                letter.LetterNumber= userJobId.ToString()+"/"+LetterID.ToString();
                letter.IsInDraft = true;
                // Attaching and then marking the entry Modified makes SaveChanges write every
                // mapped column of the row, not only the changed ones.
                _context.Tbl_Letter.Attach(letter);
                _context.Entry(letter).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Only sets ReciveJobID to the caller's active job chart id as text. If several referrals
        /// share the AbyariID, the first one returned is the one changed.
        /// </summary>
        public void ExitAbyariFromJob(int AbyariID, string userid)
        {
            var abyariReferals = _context.Tbl_AbyariReferal.Where(l => l.AbyariID == AbyariID);
            AbyariReferal abyariReferal = abyariReferals.FirstOrDefault();
            if (abyariReferals.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                abyariReferal.ReciveJobID = userJobId.ToString();
                _context.Tbl_AbyariReferal.Attach(abyariReferal);
                _context.Entry(abyariReferal).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        public void ExitGalamehFromDraft(int GalamehID, string userid)
        {
            var galamehs = _context.Tbl_TahieeGhalameh.Where(l => l.GalamehID == GalamehID);
            TahieeGhalameh galameh = galamehs.FirstOrDefault();
            if (galamehs.Count() > 0)
            {
                // Single throws here too when the user lacks exactly one active assignment, so the
                // save below never runs in that case.
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                // DraftType 2 together with SendSanadDate marks the record as sent. The time comes
                // from DateTime.Now, the server's local clock.
                galameh.DraftType = 2;
                galameh.SendSanadDate = DateTime.Now;
                _context.Tbl_TahieeGhalameh.Attach(galameh);
                _context.Entry(galameh).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Same steps as ExitGalamehFromDraft, applied to Tbl_Afat.
        /// </summary>
        public void ExitAfatFromDraft(int AfatID, string userid)
        {
            var afats = _context.Tbl_Afat.Where(l => l.AfatID == AfatID);
            Afat afat = afats.FirstOrDefault();
            if (afats.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                afat.DraftType = 2;
                afat.SendSanadDate = DateTime.Now;
                _context.Tbl_Afat.Attach(afat);
                _context.Entry(afat).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Same steps as ExitGalamehFromDraft, applied to Tbl_TBazooee.
        /// </summary>
        public void ExitTBazoeeFromDraft(int TBazoeeID, string userid)
        {
            var tbazooees = _context.Tbl_TBazooee.Where(l => l.TBazoeeID == TBazoeeID);
            TBazooee tbazooee = tbazooees.FirstOrDefault();
            if (tbazooees.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                tbazooee.DraftType = 2;
                tbazooee.SendSanadDate= DateTime.Now;
                _context.Tbl_TBazooee.Attach(tbazooee);
                _context.Entry(tbazooee).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Same steps as ExitGalamehFromDraft, applied to Tbl_Kesht.
        /// </summary>
        public void ExitKeshtFromDraft(int KeshtID, string userid)
        {
            var keshts = _context.Tbl_Kesht.Where(l => l.KeshtID == KeshtID);
            Kesht kesht = keshts.FirstOrDefault();
            if (keshts.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                kesht.DraftType = 2;
                kesht.SendSanadDate = DateTime.Now;
                _context.Tbl_Kesht.Attach(kesht);
                _context.Entry(kesht).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }


        /// <summary>
        /// Same steps as ExitGalamehFromDraft, applied to Tbl_Abyari and keyed by AbyariID.
        /// </summary>
        public void ExitAbyarFromDraft(int AbyariID, string userid)
        {
            var abyaris = _context.Tbl_Abyari.Where(l => l.AbyariID == AbyariID);
            Abyari abyari = abyaris.FirstOrDefault();
            if (abyaris.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                abyari.DraftType = 2;
                abyari.SendSanadDate = DateTime.Now;
                _context.Tbl_Abyari.Attach(abyari);
                _context.Entry(abyari).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Keyed by IDStatusAbyari and numbered like ExitLetterFromDraft, but the number is stored
        /// in NumberDoc. Job 7 and status 20 give "7/20".
        /// </summary>
        public void ExitAbyariStatusFromDraft(int AbyariStatusID, string userid)
        {
            var abyariStatuses = _context.Tbl_AbyariStatus.Where(l => l.IDStatusAbyari == AbyariStatusID);
            AbyariStatus abyariStatus = abyariStatuses.FirstOrDefault();
            if (abyariStatuses.Count() > 0)
            {
                int userJobId = _context.Tbl_EntesabJobs.Where(u => u.UserID == userid && u.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single();
                abyariStatus.NumberDoc = userJobId.ToString() + "/" + AbyariStatusID.ToString();
                abyariStatus.IsInDraft = true;
                _context.Tbl_AbyariStatus.Attach(abyariStatus);
                _context.Entry(abyariStatus).State = EntityState.Modified;
                _context.SaveChanges();
            }
        }


        /// <summary>
        /// Joins the user's active assignments to Tbl_Jobs to get the job's display name.
        /// </summary>
        public string GetUserJob(string UserID)
        {
            var jobNames = (from uj in _context.Tbl_EntesabJobs
                                 join jc in _context.Tbl_Jobs
                                 on uj.jobsChartID equals jc.jobsChartID
                                 where ((uj.UserID == UserID) && (uj.StstusEntesabJob == true))
                                 select jc.JobsChartName);

            // Returns the string "0" when the user holds no active job, so callers must compare
            // against that value rather than null.
            if (jobNames.Count()==0)
            {
                return "0";
            }
            // Single throws if more than one active assignment joins to a job name.
            return jobNames.Single();
            
        }


        /// <summary>
        /// Single throws when no user has this id. A null SignatursePath column comes back as null.
        /// </summary>
        public string GetUserSignature(string UserID)
        {
            return _context.Users.Where(u => u.Id == UserID).Select(u => u.SignatursePath).Single();
        }

        public string GetuserIdFromJobID(int jobid)
        {
            // The join keeps only assignments whose job exists in Tbl_Jobs. FirstOrDefault yields
            // null when the job has no active holder and the first match when it has several.
            return (from uj in _context.Tbl_EntesabJobs
             join job in _context.Tbl_Jobs
             on uj.jobsChartID equals job.jobsChartID
             where ((uj.jobsChartID == jobid)&&(uj.StstusEntesabJob==true))
             select uj.UserID).FirstOrDefault();
        }


        public string GetJobID(int jobid)
        {
            // The result always equals jobid as text. The query only confirms that exactly one
            // active assignment exists for that job and throws otherwise.
            return _context.Tbl_EntesabJobs.Where(uj => uj.jobsChartID == jobid).Where(uj => uj.StstusEntesabJob == true).Select(uj => uj.jobsChartID).Single().ToString();
        }


        public string GetuserIdInfo(string Getuserid)
        {
            // Returns UserFamily for the user, and Single throws when the id matches no user.
            return _context.Users.Where(u => u.Id == Getuserid).Select(u => u.UserFamily).Single();
        }

        public string GetuserIdInfoSignatur(string Getuserid)
        {
            // Runs the same query as GetUserSignature.
            return _context.Users.Where(u => u.Id == Getuserid).Select(u => u.SignatursePath).Single();
        }
        #endregion
    }
}
