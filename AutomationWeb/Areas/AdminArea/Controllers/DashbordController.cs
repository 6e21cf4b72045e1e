/*
 * Serves the admin dashboard: map data for fields, manholes and boxes, per-agent position
 * histories, and live agent tracking. Agents post fixes to LiveLocation, which keeps the latest
 * fix in the memory cache under their identity name and writes every tenth one through the
 * repository. GetLocationList reads those cached fixes for every user that the current user's
 * chart level exposes and pairs them with per-mazraee report summaries. The crop year comes from
 * the shared cache entry "year", read once when the controller is constructed.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using AutomationWeb.DataModelLayer.Services;
using System.Collections.Generic;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using System.Linq;
using System.Globalization;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    [Area("AdminArea")]
    public class DashbordController : Controller
    {
        private IMemoryCache memoryCache;
        private readonly ILetterRepository letter;
        private readonly IMazraeeRepository mazraee;
        private string _year;
        public DashbordController(IMemoryCache mc, ILetterRepository rep, IMazraeeRepository m)
        {
            memoryCache = mc;
            letter = rep;
            mazraee =m;
            // A missing "year" entry leaves _year empty, so MazraeGeoInfo skips its year filter
            // and passes an empty year to the repository.
            if (!mc.TryGetValue("year", out _year))
            {
                _year = String.Empty;
            }

        }
        public IActionResult Index()
        {
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var currentUser = HttpContext.User.Identity.Name;
                ViewBag.year = _year;
                IList<UserViewModel> users = letter.ChartLevelUsers(currentUser);
            }
            return View();
        }
        public IActionResult DashbordAbyariKodDahiRozaneh()
        {
            return View();
        }

        public IActionResult GetLocationList()
        {
            IActionResult result = null;
            var _reports = new List<List<AgentReport>>();

            // Turns each user's report list into summary rows. Reports are sorted by mzId, then
            // Date, and grouped by mzId, and only groups with at least two reports produce a row.
            var toTableData = new Func<List<List<AgentReport>>, List<AgentReportEx>>((rep) => {
                var data = new List<AgentReportEx>();
                foreach (var reports in rep)
                {
                    var byMz = from r in reports
                               orderby r.mzId, r.Date
                               group r by r.mzId;

                    foreach (var group in byMz)
                    {
                        var mazraeeReports = group.ToList();
                        if (mazraeeReports.Count > 1)
                        {

                            var dist = 0.0;
                            // Distance is the sum of the legs between consecutive reports in date
                            // order, so three fixes A, B and C give d(A,B) + d(B,C) in meters.
                            for (int i = 1; i < mazraeeReports.Count; i++)
                            {
                                dist += AgentReportEx.Distance(mazraeeReports[i - 1].Latitude, mazraeeReports[i - 1].Longitude, mazraeeReports[i].Latitude, mazraeeReports[i].Longitude);
                            }


                            // TimeIn is formatted from the span's Hours and Minutes components
                            // only, so a first report at 08:10 and a last at 09:15 give "01:05".
                            var timein = mazraeeReports.Max(r=>r.Date) - mazraeeReports.Min(r=>r.Date);

                            data.Add(new AgentReportEx
                            {
                                Dist = $"{ dist }",
                                From = $"{ mazraeeReports.Min(r=>r.Date) }",
                                To = $"{ mazraeeReports.Max(r =>r.Date) }",
                                 mzName = mazraeeReports[0].mzName,
                                Name = mazraeeReports[0].Name,
                                TimeIn = $"{timein.Hours:D02}:{timein.Minutes:D02}",
                                UserId = mazraeeReports[0].UserId,
                                Records = mazraeeReports
                            });
                        }
                    }


                }

                return data;
            
            });
            // For an unauthenticated caller no JSON is built, and the method returns the null
            // result.
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var currentUser = HttpContext.User.Identity.Name;
                IList<UserViewModel> users = letter.ChartLevelUsers(currentUser);
                IList<AgentPosition> agentPositions = new List<AgentPosition>(); ;
                try
                {
                    foreach (UserViewModel user in users)
                    {
                        // Each user's report lookup and cached-position read is wrapped
                        // separately, so a failure for one user skips only that piece and the loop
                        // goes on.
                        try
                        {
                            var userReports = mazraee.AgentReport(user.UserName);
                            if (userReports != null && userReports.Count > 0)
                            {
                                _reports.Add(userReports);
                            }
                        }
                        catch { }
                        try
                        {
                            // Reads the fix that LiveLocation stored under this user's name. Users
                            // with no cached fix are left out of positions.
                            if (memoryCache.TryGetValue(user.UserName, out AgentPosition cachedPosition))
                            {
                                cachedPosition.Name = user.fullname;

                                var utcTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                // Time is the client's timestamp in milliseconds since the Unix
                                // epoch. Dividing by 1000 drops the milliseconds before the value
                                // is converted to server local time. A non-numeric value throws,
                                // and the catch then skips this user's position.
                                utcTime = utcTime.AddSeconds(long.Parse( cachedPosition.Time) / 1000);
                                var date = utcTime.ToLocalTime();

                                PersianCalendar persianCalendar = new PersianCalendar();
                                // Builds the Persian year/month/day with zero-padded month, day
                                // and time, for example 1402/07/05 14:03:09.
                                cachedPosition.DateP = $"{persianCalendar.GetYear(date)}/{persianCalendar.GetMonth(date):D02}/{persianCalendar.GetDayOfMonth(date):D02} {date.Hour:D02}:{date.Minute:D02}:{date.Second:D02}";


                                // A fix counts as live only if the server received it less than 90
                                // seconds ago.
                                cachedPosition.IsValid = (DateTime.Now - cachedPosition.Date).TotalSeconds < 90;
                                agentPositions.Add(cachedPosition);
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                catch { }

                var agentData = toTableData(_reports);
                result= Json(new { positions = agentPositions.ToArray(), reports = agentData.ToArray() });

            }

            return result;
        }


        public IActionResult MazraeGeoInfo()
        {
            var mzList =  mazraee.MazareeBankDashtAndAyeshInfo("");

            if (!string.IsNullOrEmpty(_year)) {
                mzList = mzList.Where(r => r.YearZeraee == _year)
                    .ToList();
            }

            // Points come from the repository for the cached year, and an empty year is passed
            // through as is.
            var points = mazraee.MazareeMokhtasatInfo(_year);

            return Json(points.ToArray());

        }

        public IActionResult MenholeInfo()
        {
            var points = mazraee.MenholePostionList();
            return Json(points.ToArray());
        }

        public IActionResult BoxInfo()
        {
            var points = mazraee.BoxPostionList();
            return Json(points.ToArray());
        }

        public IActionResult AgentPositionInfo(string uid)
        {
            IActionResult result = null;
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var currentUser = HttpContext.User.Identity.Name;
                IList<UserViewModel> users = letter.ChartLevelUsers(currentUser);
                var agentPositions = new List<AgentPosition>();
                foreach (UserViewModel user in users)
                {
                    // When uid is given, only the user whose Id matches is processed, and the loop
                    // breaks after that user. A null uid collects every visible user.
                    if (uid != null && user.Id != uid)
                        continue;

                    var userPositions = mazraee.AgentPositionList(user.Id);
                    // Keeps only fixes whose Date falls within the last 24 hours of server time.
                    userPositions = userPositions.Where(r => (DateTime.Now - r.Date).TotalDays <= 1).ToList();

                    // Copies repository rows field by field into AgentPosition objects for the
                    // JSON result. DateP and Count keep their defaults.
                    agentPositions.AddRange(userPositions.Select(r => new AgentPosition
                    {
                        Date = r.Date,
                        Id = r.Id,
                        IsValid = r.IsValid,
                        Latitude = r.Latitude,
                        Longitude = r.Longitude,
                        Name = r.Name,
                        Time = r.Time,
                        UserId = r.UserId
                    }).ToList());

                    if (uid != null)
                        break;

                }
                result = Json(agentPositions);
            }
            return result;
        }

        public IActionResult LiveLocation(double lat, double lon, string time)
        {

            string msg = $"({lat},{lon}) @ {time}";

            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var currentUser = HttpContext.User.Identity.Name;

                long count = 0;
                // Saves the incoming coordinates before lat and lon may be overwritten below, so
                // the stored point is the average of the two.
                var lastLat = lat;
                var lastLon = lon;
                var lastTime = time;
                var lastDate = DateTime.Now;
                if (memoryCache.TryGetValue(currentUser, out AgentPosition cachedPosition))
                {
                    // count is 0 for a user's first fix and rises by one per call while the cache
                    // entry exists.
                    count = cachedPosition.Count + 1;
                    // When the previous fix is under 10 seconds old, the new point is the midpoint
                    // of the cached and incoming fixes; a cached latitude of 35.0 and an incoming
                    // 35.2 store 35.1. Otherwise lat equals lastLat, and the incoming point is
                    // stored unchanged.
                    if ((DateTime.Now - cachedPosition.Date).TotalSeconds < 10)
                    {
                        lat = cachedPosition.Latitude;
                        lon = cachedPosition.Longitude;
                    }

                    lastTime = cachedPosition.Time;
                    lastDate = cachedPosition.Date;
                }

                // IsValid reflects the gap since the previous fix. On a first fix lastDate is now,
                // so IsValid is true.
                var position = new AgentPosition
                {
                    Latitude = (lat + lastLat) / 2,
                    Longitude = (lon + lastLon) / 2,
                    Time = time,
                    Date = DateTime.Now,
                    UserId = HttpContext.User.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier).Value,
                    Count = count,
                    IsValid = (DateTime.Now - lastDate).TotalSeconds < 90
                };
                // Set with no options stores the entry with no expiration, replacing the previous
                // fix under the same name key.
                memoryCache.Set(currentUser, position);

                // Persists fixes with counts 0, 10, 20 and so on, so the first fix and every tenth
                // one after it reach the repository.
                if (count % 10 == 0)
                {
                    mazraee.AgentPositionNew(position.UserId, "", position.Latitude, position.Longitude, position.Time);
                }
            }


            return Json(new { });
        }

    }
}
