/*
 * Declares a single-method contract that maps a user id string to a UserInfoWithJobViewModel,
 * leaving how the model is built to implementing classes.
 */
using AutomationWeb.CommonLayer.PublicClass;
using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.Entities;
using AutomationWeb.DataModelLayer.Services;
using AutomationWeb.DataModelLayer.ViewModels;
using Microsoft.AspNetCore.Identity;

namespace AutomationWeb.Areas.AdminArea.Controllers.Component
{
    public interface IUserInfoWithJobReposeitory
    {
        UserInfoWithJobViewModel UserInfoWithJob(string UserId);
    }
}
