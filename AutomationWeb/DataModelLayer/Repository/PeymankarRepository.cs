using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Repository
{
    /// <summary>
    /// Contractors as a user reaches them: the rows are the contractors' priced operations
    /// (PeymankarUserGheymatViewModel), limited to the contractors assigned to the user
    /// (Tbl_EntesabPeymankarToUser).
    /// </summary>
    public class PeymankarRepository : IPeymankarRepository
    {
        private readonly ApplicationDbContex _context;

        public PeymankarRepository(ApplicationDbContex context)
        {
            _context = context;
        }

        /// <summary>
        /// For reports: every contractor the user has been assigned, ended assignments and
        /// deactivated contractors included, whose full name contains term.
        /// </summary>
        public List<PeymankarUserGheymatViewModel> GetForSerchInAutoCompeletPeymankarReport(string term, string userid)
        {
            return Named(term).Where(p => _context.Tbl_EntesabPeymankarToUser.Any(e => e.IDPeymankar == p.IDPeymankar && e.UserID == userid)).ToList();
        }

        public List<PeymankarUserGheymatViewModel> FillOperitionPeymankar(int idoperation, string userid)
        {
            return Assigned(Named(null), userid).Where(p => p.OpertionChartID == idoperation).ToList();
        }

        /// <summary>
        /// For recording work: the active contractors of the user's active assignments whose full
        /// name contains term.
        /// </summary>
        public List<PeymankarUserGheymatViewModel> GetForSerchInAutoCompeletPeymankar(string term, string userid)
        {
            return Assigned(Named(term), userid).ToList();
        }

        /// <summary>
        /// The full name of a contractor the user has been assigned (the record being edited may
        /// predate the assignment's end), or null.
        /// </summary>
        public string GetForSerchInAutoCompeletPeymankarEdit(int pid, string userid)
        {
            return _context.Tbl_PeymankarUser
                .Where(p => p.IDPeymankar == pid && _context.Tbl_EntesabPeymankarToUser.Any(e => e.IDPeymankar == p.IDPeymankar && e.UserID == userid))
                .Select(p => p.NamePeymankar + " " + p.FamilyPeymankar)
                .FirstOrDefault();
        }

        /// <summary>
        /// The operations under operation id in the operation chart.
        /// </summary>
        public IList<KeyValueModel> GetOperationList(int id)
        {
            return _context.Tbl_Opertion.Where(o => o.OpertionChartLevel == id)
                .Select(o => new KeyValueModel { Id = o.OpertionChartID, Value = o.OpertionChartName })
                .ToList();
        }

        private IQueryable<PeymankarUserGheymatViewModel> Named(string term)
        {
            var query = _context.Set<PeymankarUserGheymatViewModel>().AsQueryable();
            if (!string.IsNullOrEmpty(term))
            {
                query = query.Where(p => p.FullNamePeymankar.Contains(term));
            }
            return query;
        }

        private IQueryable<PeymankarUserGheymatViewModel> Assigned(IQueryable<PeymankarUserGheymatViewModel> query, string userid)
        {
            return query.Where(p => p.Activity == 1 && _context.Tbl_EntesabPeymankarToUser.Any(e => e.IDPeymankar == p.IDPeymankar && e.UserID == userid && e.StstusEntesab));
        }
    }
}
