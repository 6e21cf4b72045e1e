/*
 * Reads users and contractor records for lookup and search screens, walks the job chart to find
 * the users below a given user, marks sent or referred items as read, stamps an end date, and
 * searches cost-center codes. Every method works directly on the shared _context. The user and
 * contractor searches project rows into view models, then switch to in-memory filtering with
 * AsEnumerable. The update methods load one matching row, change one field and save at once.
 * ChartLevelUsers runs one database query for each job-chart node it visits.
 */
using System.Collections.Generic;
using System.Linq;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using System.Collections;
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using Microsoft.EntityFrameworkCore;
using AutoMapper;
using System.Linq.Expressions;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {
		/// <summary>
		/// Returns the Id it was given only when exactly one user has it; Single throws when no
		/// user or more than one matches, so this acts as an existence check that fails loudly.
		/// </summary>
		public string GetuserId(string Getuserid)
        {
            return (from u in _context.Users
                         where u.Id == Getuserid
                         select u.Id).Single();
        }

		public List<PeymankarUserViewModel> UserPeymankarSearchAsli(string inputsearch = "")
            {
                // The projection before AsEnumerable runs in the database; everything after it,
                // including the filter, runs in memory over every contractor row.
                IEnumerable<PeymankarUserViewModel> query = (from pey in _context.Tbl_PeymankarUser
                                                         select new PeymankarUserViewModel
                                                         {
                                                             IDPeymankar = pey.IDPeymankar,
                                                             NamePeymankar = pey.NamePeymankar,
                                                             FamilyPeymankar = pey.FamilyPeymankar,
                                                             FullNamePeymankar = pey.NamePeymankar + " " + pey.FamilyPeymankar,
                                                             FatherName = pey.FatherName,
                                                             NumberGharadad = pey.NumberGharadad,
                                                             StartGharardad = pey.StartGharardad,
                                                             EndGharardad = pey.EndGharardad,
                                                             Activity = pey.Activity,
                                                             ComponyName = pey.ComponyName,
                                                             CodeMeli = pey.CodeMeli
                                                         }).AsEnumerable();

            // A null term skips filtering and returns all rows. The default empty string does not:
            // every non-null field contains "", so the filter keeps each row where any searched
            // field is non-null. Matching uses string.Contains in memory, so it is ordinal and
            // case-sensitive; "ali" does not match "Ali".
            if (inputsearch != null)
            {
                query = query.Where(l => l.FullNamePeymankar?.Contains(inputsearch) == true
                || l.NamePeymankar?.Contains(inputsearch) == true
                || l.CodeMeli?.Contains(inputsearch) == true
                || l.FamilyPeymankar?.Contains(inputsearch) == true
                || l.FatherName?.Contains(inputsearch) == true
                || l.ComponyName?.Contains(inputsearch) == true
                || l.NumberGharadad?.Contains(inputsearch) == true).ToList();
            }
            return query.ToList();
        }
        /// <summary>
        /// Uses the same projection as UserPeymankarSearchAsli with no filter, so it returns every
        /// contractor row.
        /// </summary>
        public List<PeymankarUserViewModel> UserPeymankar()
        {
			var peymankarUsers = (from pey in _context.Tbl_PeymankarUser
                          select new PeymankarUserViewModel
                          {
                              IDPeymankar = pey.IDPeymankar,
                              NamePeymankar = pey.NamePeymankar,
                              FamilyPeymankar = pey.FamilyPeymankar,
                              FullNamePeymankar = pey.NamePeymankar + " " + pey.FamilyPeymankar,
                              FatherName = pey.FatherName,
                              NumberGharadad = pey.NumberGharadad,
                              StartGharardad = pey.StartGharardad,
                              EndGharardad = pey.EndGharardad,
                              Activity = pey.Activity,
                              ComponyName = pey.ComponyName,
                              CodeMeli = pey.CodeMeli
                          }).AsEnumerable();
            return peymankarUsers.ToList();
        }
        public List<UserViewModel> UserManagerSearchAsli(string inputsearch = "")
                {
                     // As with the contractor search, the projection runs in the database and the
                     // filter runs in memory.
                     IEnumerable<UserViewModel> query = (from us in _context.Users
                                    select new UserViewModel
                                    {
                                        Id = us.Id,
                                        UserFirstName = us.UserFirstName,
                                        UserFamily = us.UserFamily,
                                        fullname = us.UserFirstName + " " + us.UserFamily,
                                        PersonelCode = us.PersonelCode,
                                        UserName = us.UserName,
                                        Activity = us.Activity,
                                        PhoneNumber = us.PhoneNumber.ToString(),
                                        ImagePath = us.ImagePath.ToString(),
                                        SignatursePath = us.SignatursePath.ToString()
                                    }).AsEnumerable();

                // The null and empty-string rules of UserPeymankarSearchAsli apply here, over
                // fullname, UserName and PersonelCode only.
                if (inputsearch != null)
                {
                    query = query.Where(l => l.fullname?.Contains(inputsearch) == true
                    || l.UserName?.Contains(inputsearch) == true
                    || l.PersonelCode?.Contains(inputsearch) == true).ToList();
                }
                return query.ToList();
            }

                public List<UserViewModel> UserManagerSerch(string inputsearch = "")
                {
                     // The inner join keeps only users with at least one row in Tbl_EntesabJobs,
                     // and a user with several such rows appears once per row.
                     IEnumerable<UserViewModel> query = (from us in _context.Users
                                    join en in _context.Tbl_EntesabJobs on us.Id equals en.UserID
                                    select new UserViewModel
                                    {
                                        Id = us.Id,
                                        UserFirstName = us.UserFirstName,
                                        UserFamily = us.UserFamily,
                                        fullname = us.UserFirstName + " " + us.UserFamily,
                                        PersonelCode = us.PersonelCode,
                                        UserName = us.UserName,
                                        Activity = us.Activity,
                                        PhoneNumber = us.PhoneNumber,
                                        ImagePath = us.ImagePath,
                                        SignatursePath = us.SignatursePath
                                    }).AsEnumerable();

                if (inputsearch != null)
                {
                    // Only fullname is searched here, without the null-conditional checks the
                    // other searches use; matching is again ordinal and case-sensitive in memory.
                    query = query.Where(l => l.fullname.Contains(inputsearch)).ToList();
                }
                return query.ToList();
            }      
        public IList<UserViewModel> ChartLevelUsers(string userId)
        {
            // Matches on UserName, not Id, despite the parameter name. A user with no job entry
            // has no one below them.
            var level = (from u in _context.Users
                         join j in _context.Tbl_EntesabJobs on u.Id equals j.UserID
                         where u.UserName == userId
                         select j.jobsChartID).FirstOrDefault();
            if (level == 0)
                return new List<UserViewModel>();

            // func is declared as null first so that the lambda can call itself through the
            // variable.
            Func<int, List<int>> func = null;
            // Given a job id, finds the jobs whose JobsChartLevel points at it, then recurses into
            // each one. Example: if jobs 7 and 8 have JobsChartLevel 5 and job 9 has
            // JobsChartLevel 7, func(5) yields [7, 8, 9].
            func = new Func<int, List<int>>(i =>
             {
                 List<int> jobIds = new List<int>();
                 var childJobIds = (from q in _context.Tbl_Jobs
                             where q.JobsChartLevel == i
                             select q.jobsChartID).ToList();

                 jobIds.AddRange(childJobIds);
                 if (childJobIds != null && childJobIds.Count > 0)
                 {
                     foreach (var childJobId in childJobIds)
                         jobIds.AddRange(func(childJobId));
                 }
                 return jobIds;
             }
            );

            // chartList holds only descendant jobs; the caller's own job id is not in it, so users
            // who share the caller's job are returned only if they also hold a descendant job.
            List<int> chartList = func(level);

			 // chartList.Contains becomes an IN filter on the job ids; an empty chartList gives an
			 // empty user list and so an empty result.
			 var userList = (from m in _context.Tbl_EntesabJobs
                               join u in _context.Users on m.UserID equals u.Id
                               where chartList.Contains(m.jobsChartID)
                               select u.UserName).ToList();

            // Selecting from Users by name returns each matching user once, even when they hold
            // several descendant jobs; only name, code and Id fields are filled.
            return (from u in _context.Users
                    where userList.Contains(u.UserName)
                    select new UserViewModel
                    {
                        UserName = u.UserName,
                        UserFirstName = u.UserFirstName,
                        UserFamily = u.UserFamily,
                        fullname = u.UserFirstName + " " + u.UserFamily,
                        Id = u.Id,
                        PersonelCode = u.PersonelCode
                    }).ToList();
        }

		 public void UpdateLetterListStatus(int LetterID)
            {
                //Update Status
                var letterSends = _context.Tbl_LetterSend
                    .Where(l => l.LetterID == LetterID);
                // Only the first matching send row is marked read; any other rows for the same
                // letter keep their state.
                var letterSend = letterSends.FirstOrDefault();
                // Count runs a second query; when it is zero, letterSend is null and nothing is saved.
                if (letterSends.Count() > 0)
                {
                    letterSend.ReadType = true;
                    _context.Tbl_LetterSend.Attach(letterSend);
                    _context.Entry(letterSend).State = EntityState.Modified;
                    _context.SaveChanges();
                }
            }
            public void GetRecordWithUpdateEndDateAbyari(int GetIDAbyari)
                {
                    //Update Status
                    var abyaris = _context.Tbl_Abyari
                        .Where(l => l.AbyariID == GetIDAbyari);
                    // SingleOrDefault throws if more than one row has this AbyariID; when none
                    // matches it gives null, and the Count check below skips the update.
                    var abyari = abyaris.SingleOrDefault();
                    if (abyaris.Count() > 0)
                    {
                        // DateTime.Now records the server's local time, not UTC.
                        abyari.EndDateAmaliyat = DateTime.Now;
                        _context.Tbl_Abyari.Attach(abyari);
                        _context.Entry(abyari).State = EntityState.Modified;
                        _context.SaveChanges();
                    }
                }




                public void UpdateAbyariListStatus(int AbyariID)
                {
                    //Update Status
                    var abyariSends = _context.Tbl_AbyariSend
                        .Where(l => l.AbyariID == AbyariID);
                    // As in UpdateLetterListStatus, only the first send row for this id is marked
                    // read and saved.
                    var abyariSend = abyariSends.FirstOrDefault();
                    if (abyariSends.Count() > 0)
                    {
                        abyariSend.ReadType = true;
                        _context.Tbl_AbyariSend.Attach(abyariSend);
                        _context.Entry(abyariSend).State = EntityState.Modified;
                        _context.SaveChanges();
                    }
                }
                public void UpdateAbyariListStatusReciveRead(int AbyariID)
                {
                    var abyariReferals = _context.Tbl_AbyariReferal
                        .Where(l => l.AbyariID == AbyariID);
                    // Only the first referral row for this id is changed.
                    var abyariReferal = abyariReferals.FirstOrDefault();
                    if (abyariReferals.Count() > 0)
                    {
                        // The received-read flag here is set to the number 1, not to true.
                        abyariReferal.ReadTypeRecive = 1;
                        _context.Tbl_AbyariReferal.Attach(abyariReferal);
                        _context.Entry(abyariReferal).State = EntityState.Modified;
                        _context.SaveChanges();
                    }
                }






        public List<MarkazHazinehViewModel> GetForSerchMarkazHazinehViewModel(string term)
        {
            // The inner join drops cost rows whose OfficeID matches no office. Because the Where
            // follows the Select on the query, EF Core translates the fullobject match into SQL,
            // so only matching rows are loaded.
            return (from m in _context.Tbl_HazineFarayand
                    join of in _context.Tbl_Office on m.OfficeID equals of.OfficeChartID
                    select new MarkazHazinehViewModel
                    {
                        // fullobject chains the cost-code label, cost code, office name,
                        // process-code label and process code. Labels sit directly against their
                        // codes with no space, and the empty string adds nothing. Cost code 12,
                        // office A and process code 34 give the first label followed by "12 A ",
                        // then the second label followed by "34". A search term can therefore also
                        // match text inside the labels.
                        fullobject = "کد هزینه" + m.CodeHazineh + " " + of.OfficeChartName + " " + "کد فرآیند" + "" + m.CodeFarayand,
                        CodeFarayand = m.CodeFarayand,
                        CodeHazineh = m.CodeHazineh,
                        ShrahFaryand = m.ShrahFaryand,
                        OfficeName = of.OfficeChartName,
                        OfficeID = of.OfficeChartID,
                        IDCodeHazine = m.IDCodeHazine
                    }).Where(p=>p.fullobject.Contains(term)).ToList();
        }




		 public partial class MarkazHazinehViewModel
            {
                /// <summary>
                /// Inside LetterRepository this nested type is the one that the name
                /// MarkazHazinehViewModel resolves to, so GetForSerchMarkazHazinehViewModel fills
                /// it. IDCodeHazine carries the key of the Tbl_HazineFarayand row.
                /// </summary>
                public int IDCodeHazine { get; set; }
                public string CodeHazineh { get; set; }
                public string CodeFarayand { get; set; }
                /// <summary>
                /// Holds the OfficeChartID of the joined office row, which equals the cost row's
                /// OfficeID.
                /// </summary>
                public int OfficeID { get; set; }
                public string ShrahFaryand { get; set; }
            }
    }
}
