using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections;
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.Services
{
    /// <summary>
    /// Contractor lookups scoped to a user, for autocomplete and editing.
    /// </summary>
    public interface IPeymankarRepository
    {
        //AutoCompelete Peymankar Entesab CHecked
        List<PeymankarUserGheymatViewModel> GetForSerchInAutoCompeletPeymankarReport(string term, string userid);

        //Select Operation For Peyma
        List<PeymankarUserGheymatViewModel> FillOperitionPeymankar(int idoperation, string userid);

        //AutoCompelete Peymankar Entesab 
        List<PeymankarUserGheymatViewModel> GetForSerchInAutoCompeletPeymankar(string term, string userid);

        //AutoComplete Peymankar Entesab Edit
        string GetForSerchInAutoCompeletPeymankarEdit(int pid, string userid);

        //Operation Zaraee
        IList<KeyValueModel> GetOperationList(int id);
    }
}
