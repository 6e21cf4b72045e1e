/*
 * Declares log writing and reading: SaveLog takes every field as a string, including the clock
 * time, and LogUserView takes optional search text.
 */
using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.Services
{
    public interface ILogRepository
    {
        void SaveLog(string LogDateClouckIn, string LogUserNameIn, string LogIpConnection, string LogParameter, string LogAction, string LogBrowser);
        List<LogUserViewModel> LogUserView(string inputsearch="");
    }
}
