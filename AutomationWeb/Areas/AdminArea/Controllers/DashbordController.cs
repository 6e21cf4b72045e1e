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

            var toTableData = new Func<List<List<AgentReport>>, List<AgentReportEx>>((rep) => {
                var data = new List<AgentReportEx>();
                foreach (var reports in rep)
                {
                    var byMz = from r in reports
                               orderby r.mzId, r.Date
                               group r by r.mzId;

                    foreach (var group in byMz)
                    {
                        var rpt = group.ToList();
                        if (rpt.Count > 1)
                        {

                            var dist = 0.0;
                            for (int i = 1; i < rpt.Count; i++)
                            {
                                dist += AgentReportEx.Distance(rpt[i - 1].Latitude, rpt[i - 1].Longitude, rpt[i].Latitude, rpt[i].Longitude);
                            }


                            var timein = rpt.Max(r=>r.Date) - rpt.Min(r=>r.Date);

                            data.Add(new AgentReportEx
                            {
                                Dist = $"{ dist }",
                                From = $"{ rpt.Min(r=>r.Date) }",
                                To = $"{ rpt.Max(r =>r.Date) }",
                                 mzName = rpt[0].mzName,
                                Name = rpt[0].Name,
                                TimeIn = $"{timein.Hours:D02}:{timein.Minutes:D02}",
                                UserId = rpt[0].UserId,
                                Records = rpt
                            });
                        }
                    }


                }

                return data;
            
            });
            if (HttpContext.User.Identity.IsAuthenticated)
            {
                var currentUser = HttpContext.User.Identity.Name;
                IList<UserViewModel> users = letter.ChartLevelUsers(currentUser);
                IList<AgentPosition> agentPositions = new List<AgentPosition>(); ;
                try
                {
                    foreach (UserViewModel user in users)
                    {
                        try
                        {
                            var outer_reprts = mazraee.AgentReport(user.UserName);
                            if (outer_reprts != null && outer_reprts.Count > 0)
                            {
                                _reports.Add(outer_reprts);
                            }
                        }
                        catch { }
                        try
                        {
                            if (memoryCache.TryGetValue(user.UserName, out AgentPosition cp))
                            {
                                cp.Name = user.fullname;

                                var calender = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                                calender = calender.AddSeconds(long.Parse( cp.Time) / 1000);
                                var date = calender.ToLocalTime();

                                PersianCalendar pc = new PersianCalendar();
                                cp.DateP = $"{pc.GetYear(date)}/{pc.GetMonth(date):D02}/{pc.GetDayOfMonth(date):D02} {date.Hour:D02}:{date.Minute:D02}:{date.Second:D02}";


                                cp.IsValid = (DateTime.Now - cp.Date).TotalSeconds < 90;
                                agentPositions.Add(cp);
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
                    if (uid != null && user.Id != uid)
                        continue;

                    var temp = mazraee.AgentPositionList(user.Id);
                    temp = temp.Where(r => (DateTime.Now - r.Date).TotalDays <= 1).ToList();

                    agentPositions.AddRange(temp.Select(r => new AgentPosition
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
                var lastLat = lat;
                var lastLon = lon;
                var lastTime = time;
                var lastDate = DateTime.Now;
                if (memoryCache.TryGetValue(currentUser, out AgentPosition cp))
                {
                    count = cp.Count + 1;
                    if ((DateTime.Now - cp.Date).TotalSeconds < 10)
                    {
                        lat = cp.Latitude;
                        lon = cp.Longitude;
                    }

                    lastTime = cp.Time;
                    lastDate = cp.Date;
                }

                var obj = new AgentPosition
                {
                    Latitude = (lat + lastLat) / 2,
                    Longitude = (lon + lastLon) / 2,
                    Time = time,
                    Date = DateTime.Now,
                    UserId = HttpContext.User.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier).Value,
                    Count = count,
                    IsValid = (DateTime.Now - lastDate).TotalSeconds < 90
                };
                memoryCache.Set(currentUser, obj);

                if (count % 10 == 0)
                {
                    mazraee.AgentPositionNew(obj.UserId, "", obj.Latitude, obj.Longitude, obj.Time);
                }
            }


            return Json(new { });
        }

    }
}
