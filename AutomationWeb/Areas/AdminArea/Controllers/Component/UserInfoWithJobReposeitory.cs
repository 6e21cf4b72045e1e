/*
 * Builds a view of one user, joined with the post from an active assignment, from the
 * application's database context. One query reads the user row and that assignment's job together,
 * then maps them into a UserInfoWithJobViewModel.
 */
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.ViewModels;
using System.Linq;

namespace AutomationWeb.Areas.AdminArea.Controllers.Component
{
    public class UserInfoWithJobReposeitory : IUserInfoWithJobReposeitory
    {
        /// <summary>
        /// Database context given by the constructor, used for every lookup.
        /// </summary>
        readonly ApplicationDbContex _context;
        public UserInfoWithJobReposeitory(ApplicationDbContex context)
        {
            _context = context;
        }

        /// <summary>
        /// The user with the post they hold now (an active assignment), or null for an unknown user.
        /// </summary>
        public UserInfoWithJobViewModel UserInfoWithJob(string UserId)
        {
            // When no user has this id, FirstOrDefault yields null.
            return (from u in _context.Users
                    where u.Id == UserId
                    let job = _context.Tbl_EntesabJobs.Where(e => e.UserID == u.Id && e.StstusEntesabJob).Select(e => e.Jobs).FirstOrDefault()
                    select new UserInfoWithJobViewModel
                    {
                        // Without an active assignment, JobID is 0 and JobName is null. With
                        // several active assignments, the first returned is used, as no order is
                        // set.
                        UserId = u.Id,
                        FullName = u.UserFirstName + " " + u.UserFamily,
                        UserName = u.UserName,
                        JobID = job == null ? 0 : job.jobsChartID,
                        JobName = job == null ? null : job.JobsChartName,
                        SignatursePath = u.SignatursePath
                    }).FirstOrDefault();
        }
    }
}
