/*
 * Writes user activity log rows and reads them back joined to the user table, with an optional
 * text filter. SaveLog stores one row per call and commits it at once; LogUserView builds a single
 * query over the log table and Users.
 */
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using AutoMapper;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    public class LogRepository : ILogRepository
    {
        private readonly ApplicationDbContex _context;
        private readonly IMapper _mapper;

        public LogRepository(ApplicationDbContex context, IMapper mapper)
        {
            _context = context;

        }

        /// <summary>
        /// Every value is stored exactly as passed, including the clock-in time, which is a string.
        /// </summary>
        public void SaveLog(string LogDateClouckIn, string LogUserNameIn, string LogIpConnection, string LogParameter, string LogAction, string LogBrowser)
        {
            _context.Tbl_logUser.Add(new logUser()
            {
                LogAction = LogAction,
                LogBrowser = LogBrowser,
                LogDateClouckIn = LogDateClouckIn,
                LogIpConnection = LogIpConnection,
                LogParameter = LogParameter,
                LogUserNameIn = LogUserNameIn
            });
            // SaveChanges commits this row together with any other pending change tracked by the
            // same context instance.
            _context.SaveChanges();
        }

        /// <summary>
        /// The rows whose user name, user's full name or action holds inputsearch (all rows when it
        /// is empty). The inner join on user name drops any log whose LogUserNameIn has no matching
        /// user.
        /// </summary>
        public List<LogUserViewModel> LogUserView(string inputsearch = "")
        {
           // The whole expression is composed as one query against the context and runs when
           // ToList is called. The full name is built as first name, a space and family name, so a
           // search term that spans the space can match.
           return (from logUsers in _context.Tbl_logUser
                  join user in _context.Users on logUsers.LogUserNameIn equals user.UserName
                  where string.IsNullOrEmpty(inputsearch) || user.UserName.Contains(inputsearch) || (user.UserFirstName + " " + user.UserFamily).Contains(inputsearch) || logUsers.LogAction.Contains(inputsearch)
                   select new LogUserViewModel()
                  {
                      // FullName is built the same way as in the filter, so the value shown is the
                      // same string that was searched.
                      LogAction = logUsers.LogAction,
                      LogBrowser = logUsers.LogBrowser,
                      LogDateClouckIn = logUsers.LogDateClouckIn,
                      LogIpConnection = logUsers.LogIpConnection,
                      LogParameter = logUsers.LogParameter,
                      LogUserNameIn = logUsers.LogUserNameIn,
                      UserLogID = logUsers.UserLogID,
                      FullName = user.UserFirstName + " " + user.UserFamily


                  }).ToList();
        }
    }
}
