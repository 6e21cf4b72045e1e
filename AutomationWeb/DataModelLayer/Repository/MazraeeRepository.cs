using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Farms, manholes and field agents: the farm lists of the forms (a user's farms are those of
    /// their active assignments), the dashboard's map layers and the agents' positions.
    /// </summary>
    public class MazraeeRepository : IMazraeeRepository
    {
        /// <summary>
        /// Every query and the single write in this repository run on this context.
        /// </summary>
        private readonly ApplicationDbContex _context;

        public MazraeeRepository(ApplicationDbContex context)
        {
            _context = context;
        }

        /// <summary>
        /// The box of each farm (LatitudeBox/LongitudeBox of Tbl_MazaareeMokhtasaat), named by the
        /// farm's number; boxes without readable coordinates are left out.
        /// </summary>
        public List<BoxPosition> BoxPostionList()
        {
            var boxes = (from m in _context.Tbl_MazaareeMokhtasaat
                         join a in _context.Tbl_MazraeeAsli on m.IDMazraee equals a.IDMazraee
                         select new { a.NumberMazraee, m.LatitudeBox, m.LongitudeBox }).ToList();
            // Each kept coordinate is parsed twice, once in the filter and once in the projection;
            // for example "31.5" passes, while "31,5" or null is filtered out.
            return boxes.Where(b => ToDouble(b.LatitudeBox).HasValue && ToDouble(b.LongitudeBox).HasValue)
                .Select(b => new BoxPosition { Name = b.NumberMazraee, Latitude = ToDouble(b.LatitudeBox).Value, Longitude = ToDouble(b.LongitudeBox).Value })
                .ToList();
        }

        /// <summary>
        /// Every manhole with readable coordinates.
        /// </summary>
        public List<MenholePosition> MenholePostionList()
        {
            // Only the three needed columns are read before parsing in memory.
            var menholes = _context.Tbl_MenholManage.Select(m => new { m.NameManhol, m.Latitude, m.Longitude }).ToList();
            return menholes.Where(m => ToDouble(m.Latitude).HasValue && ToDouble(m.Longitude).HasValue)
                .Select(m => new MenholePosition { Name = m.NameManhol, Latitude = ToDouble(m.Latitude).Value, Longitude = ToDouble(m.Longitude).Value })
                .ToList();
        }

        /// <summary>
        /// Today's positions of the agent (found by user name or personnel code) that fall inside a
        /// farm, each with the farm: the farm's outline is its four corners in
        /// Tbl_MazaareeMokhtasaat4Goosh (X longitude, Y latitude), in the order they were stored.
        /// </summary>
        public List<AgentReport> AgentReport(string personnelCode)
        {
            // Either the user name or the personnel code may match; with no OrderBy,
            // FirstOrDefault returns an arbitrary one of several matches.
            var user = _context.Users.Where(u => u.UserName == personnelCode || u.PersonelCode == personnelCode)
                .Select(u => new { u.Id, FullName = u.UserFirstName + " " + u.UserFamily }).FirstOrDefault();
            if (user == null)
            {
                // An unknown agent gives an empty report rather than an error.
                return new List<AgentReport>();
            }
            // DateTime.Today is local midnight, so the filter keeps every position from midnight
            // on, sorted by Date so the report comes out in time order.
            DateTime today = DateTime.Today;
            var positions = _context.Tbl_AgentPosition.Where(p => p.UserId == user.Id && p.Date >= today).OrderBy(p => p.Date).ToList();
            // Corners are sorted by their id before GroupBy, which keeps element order within each
            // group, so each outline's vertices follow storage order. A farm with fewer than three
            // corners, or any corner that does not parse, gets no outline at all; Y feeds latitude
            // and X longitude, and the farm number comes from its first corner row.
            var farms = _context.Tbl_MazaareeMokhtasaat4Goosh.OrderBy(c => c.IDMokhtasaat4Goosh).ToList()
                .GroupBy(c => c.IDMazraee)
                .Where(g => g.Count() >= 3 && g.All(c => ToDouble(c.X_Mokhtasaat4Goosh).HasValue && ToDouble(c.Y_Mokhtasaat4Goosh).HasValue))
                .Select(g => new
                {
                    IDMazraee = g.Key,
                    g.First().NumberMazraee,
                    Outline = new GeoPolygon(g.Select(c => new GeoPoint { Latitude = ToDouble(c.Y_Mokhtasaat4Goosh).Value, Longitude = ToDouble(c.X_Mokhtasaat4Goosh).Value }).ToArray())
                }).ToList();

            var reports = new List<AgentReport>();
            foreach (var position in positions)
            {
                // The first farm whose outline contains the point wins, so with overlapping
                // outlines the farm whose corners appear earlier is chosen; positions outside
                // every outline are left out of the report.
                var farm = farms.FirstOrDefault(f => f.Outline.checkInside(new GeoPoint { Latitude = position.Latitude, Longitude = position.Longitude }));
                if (farm != null)
                {
                    reports.Add(new AgentReport
                    {
                        Id = position.Id,
                        Latitude = position.Latitude,
                        Longitude = position.Longitude,
                        Date = position.Date,
                        Time = position.Time,
                        IsValid = position.IsValid,
                        UserId = position.UserId,
                        Name = user.FullName,
                        mzId = farm.IDMazraee,
                        mzName = farm.NumberMazraee
                    });
                }
            }
            return reports;
        }

        /// <summary>
        /// Returns all of the user's positions, on every date and whatever their IsValid value,
        /// oldest first.
        /// </summary>
        public List<AgentPosition> AgentPositionList(string userId)
        {
            return _context.Tbl_AgentPosition.Where(p => p.UserId == userId).OrderBy(p => p.Date).ToList();
        }

        /// <summary>
        /// The dashboard passes the signed-in user's id; the position is stored under it, which
        /// AgentPositionList and AgentReport read, and under the user's full name when no name is
        /// given.
        /// </summary>
        public void AgentPositionNew(string userId, string name, double lat, double lng, string time)
        {
            // The user is looked up only to supply a fallback name; an unknown userId still saves
            // a row.
            var user = _context.Users.Where(u => u.Id == userId)
                .Select(u => new { FullName = u.UserFirstName + " " + u.UserFamily }).FirstOrDefault();
            // With an empty name and a known user, the full name is stored; with an empty name and
            // no user, the empty or null name is stored as given. Date takes the server's local
            // time, while Time keeps the caller's string, and IsValid is always set true here.
            _context.Tbl_AgentPosition.Add(new AgentPosition
            {
                UserId = userId,
                Name = string.IsNullOrEmpty(name) && user != null ? user.FullName : name,
                Latitude = lat,
                Longitude = lng,
                Time = time,
                Date = DateTime.Now,
                IsValid = true
            });
            // Each call saves one new row straight away.
            _context.SaveChanges();
        }

        /// <summary>
        /// The farms with coordinates, with their crop-year row (all years when year is empty):
        /// variety, age, area and the current and previous status.
        /// </summary>
        public List<MazareeMokhtasat> MazareeMokhtasatInfo(string year)
        {
            // The inner joins give one row per crop-year row of a farm, and farms lacking
            // coordinates or any crop-year row are absent; a null or empty year keeps all years.
            return (from m in _context.Tbl_MazaareeMokhtasaat
                    join a in _context.Tbl_MazraeeAsli on m.IDMazraee equals a.IDMazraee
                    join f in _context.Tbl_MazareeBankDashtAndAyesh on a.IDMazraee equals f.IDMazraee
                    where string.IsNullOrEmpty(year) || f.YearZeraee == year
                    select new MazareeMokhtasat
                    {
                        // The navigation properties in this projection become joins in SQL.
                        // statusGhabl is a subquery that compares the status id as text with
                        // IDStatusCurrentGhabl, giving null when no status matches.
                        IDMoKhtasatMazaree = m.IDMoKhtasatMazaree,
                        IDMazraee = m.IDMazraee,
                        LatitudeMazraeeCenter = m.LatitudeMazraeeCenter,
                        LongitudeMazraeeCenter = m.LongitudeMazraeeCenter,
                        Khat = m.Khat,
                        LatitudeBox = m.LatitudeBox,
                        LongitudeBox = m.LongitudeBox,
                        NumberMazraee = a.NumberMazraee,
                        Name = f.NameBloke,
                        variteh = f.Variteh_FK.NoeeVarite,
                        Sen = f.Sen_FK.NameSen,
                        Hekter = f.HektarAsli,
                        statusFeli = f.MazraeeStatus_FK.Status,
                        statusGhabl = _context.Tbl_MazraeeStatus.Where(s => s.IDStatusMazaree.ToString() == f.IDStatusCurrentGhabl).Select(s => s.Status).FirstOrDefault()
                    }).ToList();
        }

        /// <summary>
        /// The user's manholes: active assignments only.
        /// </summary>
        public List<MenholManageEntesabViewModel> MenholManageEntesabInfo(string userid)
        {
            // The joins drop assignments whose manhole or user row is missing, and only active
            // assignments pass the filter.
            return (from e in _context.Tbl_MenholManageEntesab
                    join m in _context.Tbl_MenholManage on e.IDMenholManage equals m.IDMenholManage
                    join u in _context.Users on e.UserID equals u.Id
                    where e.UserID == userid && e.StstusEntesabMenholManage
                    select new MenholManageEntesabViewModel
                    {
                        UserEntesabMenholID = e.UserEntesabMenholID,
                        UserID = e.UserID,
                        FirstName = u.UserFirstName,
                        family = u.UserFamily,
                        FullName = u.UserFirstName + " " + u.UserFamily,
                        IDMenholManage = m.IDMenholManage,
                        StartEntesabMenholManageDate = e.StartEntesabMenholManageDate,
                        EndEntesabMenholManageDate = e.EndEntesabMenholManageDate,
                        StstusEntesabMenholManage = e.StstusEntesabMenholManage,
                        StstusEntesabMenholManageText = e.StstusEntesabMenholManage ? "فعال" : "غیر فعال",
                        NameManhol = m.NameManhol,
                        Office = m.Office,
                        Tolid = m.Tolid,
                        Manhol = m.Manhol,
                        BM_Latral = m.BM_Latral,
                        Zamin = m.Zamin,
                        Manhol_Bala = m.Manhol_Bala
                    }).ToList();
        }

        /// <summary>
        /// Every manhole whose name, office or production unit contains inputsearch (all when it is
        /// empty).
        /// </summary>
        public List<MenholManageEntesabViewModel> MenholManageEntesabInfoSearch(string inputsearch = "")
        {
            // The filter is composed onto the query, so it runs in SQL, not in memory.
            var query = _context.Tbl_MenholManage.AsQueryable();
            if (!string.IsNullOrEmpty(inputsearch))
            {
                query = query.Where(m => m.NameManhol.Contains(inputsearch) || m.Office.Contains(inputsearch) || m.Tolid.Contains(inputsearch));
            }
            // Only Tbl_MenholManage is read, so the assignment and user fields of the view model
            // stay at their defaults.
            return query.Select(m => new MenholManageEntesabViewModel
            {
                IDMenholManage = m.IDMenholManage,
                NameManhol = m.NameManhol,
                Office = m.Office,
                Tolid = m.Tolid,
                Manhol = m.Manhol,
                BM_Latral = m.BM_Latral,
                Zamin = m.Zamin,
                Manhol_Bala = m.Manhol_Bala
            }).ToList();
        }

        /// <summary>
        /// Exact match on the level; no match gives an empty list.
        /// </summary>
        public List<AlafHarz> AlafHarzViewModelInfo(int levelID)
        {
            return _context.Tbl_AlafHarz.Where(a => a.AlafLevel == levelID).ToList();
        }

        /// <summary>
        /// The farms of the user's active assignments.
        /// </summary>
        public List<Vm_TblMazareeBankDashtAndAyeshViewModel> EntesabMazareeBankDashtAndAyeshInfo(string userid)
        {
            // Each call runs the assignment query afresh.
            return UserFarms(userid).ToList();
        }

        /// <summary>
        /// The same farms as EntesabMazareeBankDashtAndAyeshInfo: no code names the statuses that
        /// would set a bank farm apart, so the form lists all of the user's farms with their status.
        /// </summary>
        public List<Vm_TblMazareeBankDashtAndAyeshViewModel> EntesabMazareeBankDashtInfo(string userid)
        {
            return UserFarms(userid).ToList();
        }

        /// <summary>
        /// Every farm whose number, block, variety or office contains inputsearch (all when it is
        /// empty).
        /// </summary>
        public List<Vm_TblMazareeBankDashtAndAyeshViewModel> MazareeBankDashtAndAyeshInfo(string inputsearch = "")
        {
            // The view model is mapped as a queryable set of the context, so the search is
            // translated to SQL; a null or empty inputsearch returns every row.
            var query = _context.Set<Vm_TblMazareeBankDashtAndAyeshViewModel>().AsQueryable();
            if (!string.IsNullOrEmpty(inputsearch))
            {
                query = query.Where(f => f.NumberMazraee.Contains(inputsearch) || f.NameBloke.Contains(inputsearch)
                    || f.NameVariteh.Contains(inputsearch) || f.OfficeName.Contains(inputsearch));
            }
            return query.ToList();
        }

        public List<Vm_TblMazareeBankDashtAndAyeshViewModel> MazareeBankDashtAndAyeshInfoBlook(string NameBlook)
        {
            // Exact equality on the block name, not a substring search.
            return _context.Set<Vm_TblMazareeBankDashtAndAyeshViewModel>().Where(f => f.NameBloke == NameBlook).ToList();
        }

        /// <summary>
        /// Each recorded volume with its project, office and operation. HajmGhabelAnjam is what is
        /// left of the project's volume after everything recorded against it.
        /// </summary>
        public List<Vw_ControlProjehSabtAmaliyatViewModel> ControlProjehSabtAmaliyatViewModelInfo()
        {
            // The inner join lists only projects with at least one recorded volume, one row per
            // record.
            return (from s in _context.Tbl_ControlProjehSabtAmaliyat
                    join p in _context.Tbl_ControlProjeh on s.IDProjeh equals p.IDProjeh
                    select new Vw_ControlProjehSabtAmaliyatViewModel
                    {
                        IDProjeh = p.IDProjeh,
                        CreateDate = s.CreateDate,
                        HajmAnjamShodeh = s.HajmAnjamShodeh,
                        YearCreate = s.YearCreate,
                        NameOffice = p.Offices.OfficeChartName,
                        Operation = p.Operations.OpertionChartName,
                        OfficeChartID = p.OfficeChartID,
                        OpertionChartID = p.OpertionChartID,
                        HajmGhabelAnjam = p.HajmAmaliyat - _context.Tbl_ControlProjehSabtAmaliyat.Where(x => x.IDProjeh == p.IDProjeh).Sum(x => x.HajmAnjamShodeh),
                        UserID = s.UserID,
                        StartDateProjeh = p.StartDateProjeh,
                        EndDateProjeh = p.EndDateProjeh,
                        CountDayProjeh = p.CountDayProjeh,
                        HajmAmaliyat = p.HajmAmaliyat,
                        YearZeraee = s.YearZeraee
                    }).ToList();
        }

        public List<Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel> MazareeBankDashtAndAyeshOnKeshtInfo()
        {
            // No user filter: every farm in the view, in the planting shape.
            return OnKesht(_context.Set<Vm_TblMazareeBankDashtAndAyeshViewModel>()).ToList();
        }

        /// <summary>
        /// The farms of the user's active assignments, in the planting form's shape.
        /// </summary>
        public List<Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel> EntesabMazareeBankDashtAndAyeshOnKeshtInfo(string userid)
        {
            return OnKesht(UserFarms(userid)).ToList();
        }

        private IQueryable<Vm_TblMazareeBankDashtAndAyeshViewModel> UserFarms(string userid)
        {
            // Any becomes an EXISTS test, so a farm with several active assignments still appears
            // once; assignments link by the planted-farm id IDMazareeKshtShodeh, and only those
            // with StstusEntesabMazareeManage true count.
            return _context.Set<Vm_TblMazareeBankDashtAndAyeshViewModel>()
                .Where(f => _context.Tbl_MazraeeManageEntesab.Any(e => e.IDMazareeKshtShodeh == f.IDMazareeKshtShodeh && e.UserID == userid && e.StstusEntesabMazareeManage));
        }

        private static IQueryable<Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel> OnKesht(IQueryable<Vm_TblMazareeBankDashtAndAyeshViewModel> farms)
        {
            // Copies the view's columns one by one; left as IQueryable so the projection joins the
            // caller's SQL query.
            return farms.Select(f => new Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel
            {
                IDMazareeKshtShodeh = f.IDMazareeKshtShodeh,
                IDMazraee = f.IDMazraee,
                IDStatusCurrentGhabl = f.IDStatusCurrentGhabl,
                YearStatusCurrentGhabl = f.YearStatusCurrentGhabl,
                IDStatusCurrent = f.IDStatusCurrent,
                YearStatusCurrent = f.YearStatusCurrent,
                SystemKesht = f.SystemKesht,
                NoeeKesht = f.NoeeKesht,
                IDVariteh = f.IDVariteh,
                IDSen = f.IDSen,
                HektarAsli = f.HektarAsli,
                HektarKeshtShodeh = f.HektarKeshtShodeh,
                YearKesht = f.YearKesht,
                YearAyesh = f.YearAyesh,
                NameBloke = f.NameBloke,
                IPS = f.IPS,
                StatusArazi = f.StatusArazi,
                DateStartKesht = f.DateStartKesht,
                DateEndKesht = f.DateEndKesht,
                DateJalasehAyesh = f.DateJalasehAyesh,
                UserID = f.UserID,
                DateCreate = f.DateCreate,
                DateStartAyesh = f.DateStartAyesh,
                DateEndAyesh = f.DateEndAyesh,
                YearZeraee = f.YearZeraee,
                NumberMazraee = f.NumberMazraee,
                NameVariteh = f.NameVariteh,
                NameSen = f.NameSen,
                OfficeName = f.OfficeName,
                Status = f.Status
            });
        }

        /// <summary>
        /// Coordinates are stored as text; null when the text is not a number.
        /// </summary>
        private static double? ToDouble(string text)
        {
            double value;
            // NumberStyles.Float allows whitespace, a sign, a decimal point and an exponent but no
            // thousands separator, and the invariant culture fixes the point as decimal separator;
            // for example "51.4" gives 51.4 on any server, while "51,4", an empty string or null
            // give null.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : (double?)null;
        }
    }
}
