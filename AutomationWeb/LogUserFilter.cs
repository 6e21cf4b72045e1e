using AutomationWeb.DataModelLayer.Services;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Globalization;

namespace AutomationWeb
{
    /// <summary>
    /// Writes one user-log row for each action a signed-in user runs: the time (yyyy-MM-dd
    /// HH:mm:ss), user name, IP, path, query string and browser. The row is saved before the
    /// action runs, so the action's own changes are not saved with it.
    /// </summary>
    public class LogUserFilter : IActionFilter
    {
        private readonly ILogRepository _log;

        public LogUserFilter(ILogRepository log)
        {
            _log = log;
        }

        public void OnActionExecuting(ActionExecutingContext context)
        {
            var http = context.HttpContext;
            if (http.User.Identity.IsAuthenticated)
            {
                _log.SaveLog(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), http.User.Identity.Name,
                    http.Connection.RemoteIpAddress?.ToString(), http.Request.QueryString.Value, http.Request.Path.Value, http.Request.Headers.UserAgent.ToString());
            }
        }

        public void OnActionExecuted(ActionExecutedContext context)
        {
        }
    }
}
