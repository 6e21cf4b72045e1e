/*
 * Carries the admin area's shared imports as an empty internal class, so each view in the area
 * starts with the same set of using directives.
 */
#pragma checksum "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\_ViewImports.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ecfe1a960252dd09efa5d774f2ad497f29ae7cb7"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using AutomationWeb;
    using AutomationWeb.Areas.AdminArea.Controllers;
    using AutomationWeb.Areas.AdminArea.Models;
    using AutomationWeb.Areas.AdminArea.Models.Pager.Implementation;
    using AutomationWeb.Areas.AdminArea.Services.Implementation;
    using AutomationWeb.Areas.ManagementArea.Controllers;
    using AutomationWeb.CommenLayer;
    using AutomationWeb.Controllers;
    using AutomationWeb.CustomException;
    using AutomationWeb.DataModelLayer;
    using AutomationWeb.DataModelLayer.Entities;
    using AutomationWeb.DataModelLayer.Entities.Identity;
    using AutomationWeb.DataModelLayer.Services;
    using AutomationWeb.Models;
    using AutomationWeb.Models.JsonViewModels;
    using AutomationWeb.MVCFilters;
    using AutomationWeb.Resources;
    using AutomationWeb.Services.Implementation;
    using Google.Authenticator;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.Extensions.Logging;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Recaptcha.Web;
    using Recaptcha.Web.Mvc;
    using AutomationWeb.Areas.AdminArea.Models;
    /// <summary>
    /// The same SHA1 hash and path appear in the sidebar page's second checksum attribute. That
    /// shared value is how a view is tied to this imports file.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    internal class Areas_AdminArea_Views__ViewImports
    {
    }
}
#pragma warning restore 1591
