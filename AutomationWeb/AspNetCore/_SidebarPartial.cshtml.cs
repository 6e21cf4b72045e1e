/*
 * Renders the admin area's sidebar navigation for the signed-in user as a Razor page with a
 * dynamic model. ExecuteAsync loads the user's record through the injected unit of work and user
 * manager. It then calls two year-based services and the access-right service, and runs several
 * job queries keyed on the user's Id and PeymankarId. The markup comes from the access-right menu
 * list alone: each active top-level entry writes its stored icon HTML inside an li element,
 * between fixed opening and closing markup. Every query goes through the injected properties, so
 * they must be set before ExecuteAsync runs.
 */
#pragma checksum "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\Shared\_SidebarPartial.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "59929000856024e1da9f036eabfa37605a00b866"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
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
    #line 1 "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\_ViewImports.cshtml"
    using AutomationWeb.Areas.AdminArea.Models;
    
    #line default
    #line hidden
    /// <summary>
    /// Records SHA1 hashes of the sidebar view and of the _ViewImports file it depends on, each
    /// keyed by its app-relative path; Razor hosting uses them to match this class to those source
    /// files.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"59929000856024e1da9f036eabfa37605a00b866", @"/Areas/AdminArea/Views/Shared/_SidebarPartial.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public class Areas_AdminArea_Views_Shared__SidebarPartial : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Static, read-only attribute values shared by every render of this page. Each pairs an
        /// anchor tag helper attribute name (asp-controller or asp-action) with a fixed route
        /// value. DoubleQuotes sets how the value is written back into the markup.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "Dashbord", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// The asp-action value Index goes with the asp-controller value above it to name one
        /// controller and action pair.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-action", "Index", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// From here on, each controller name is a separate value. Several of these can share the
        /// asp-action values defined nearby, such as Index.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "UserManager", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "Peymankar", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_4 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "GheymatGharadadHajmOperation", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_5 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "Dastgah", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_6 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ChartJobs", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_7 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "Report", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_8 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "OpertionChart", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_9 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ManageMazraee", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_10 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "OfficeChart", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_11 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AddEntesabJobToUser", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_12 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "EntesabPeymankar", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_13 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "EntesabPeymankarToUser", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_14 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ManageMazraeeEntesab", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_15 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "SystemPart", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_16 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AccessRight", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_17 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "RolePattern", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_18 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ManageControlProjeh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This action name is a separate value, in the same way as the Index action on 55.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_19 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-action", "AddManageControlProjeh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_20 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ManageControlProjehAmaliyat", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_21 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariSabt", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_22 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariList", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_23 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariRecive", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_24 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariReferall", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_25 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariStatus", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_26 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariStatusList", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_27 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariReciveStatus", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_28 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "AbyariStatusReferall", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_29 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportAbyari", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_30 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportTaheeGhalameh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_31 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportKeshtTaheeGhalameh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_32 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportTaheeGhalamehKeshtRozaneh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_33 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportTaheeGhalamehKeshtRozaneh1", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_34 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportKeshtTaheeGhalamehKholaseh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_35 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "ReportControlProjeh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_36 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "TahieeGhalameh", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_37 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "Kesht", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_38 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "LetterMangment", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This action name is also a separate value. It can be combined with the controller value
        /// just above it, in the same way as 55 and 73.
        /// </summary>
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_39 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-action", "CreateLetter", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_40 = new Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("asp-controller", "LetterList", Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        /// <summary>
        /// Holds the execution context of the tag helper element being rendered; it is replaced for
        /// each element, so it carries no state between elements.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs the tag helpers attached to an element against the current execution context; one
        /// runner serves the whole page instance.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Scratch buffer for a tag helper attribute value that has been rendered to a string.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Backing field for the lazily created scope manager; it stays null until
        /// __tagHelperScopeManager is first read.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Creates the scope manager on first access and returns the same instance afterwards. The
        /// page's StartTagHelperWritingScope and EndTagHelperWritingScope are passed in, so a tag
        /// helper's child content is written into its own buffer rather than straight to the page
        /// output.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Holds the anchor tag helper instance used when an element with asp-controller or
        /// asp-action attributes is rendered.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.TagHelpers.AnchorTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_AnchorTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Renders the page in a fixed order. All data is loaded first, then the opening markup is
        /// written, then one li per top-level menu, then the closing markup. The awaited calls at
        /// the top therefore finish before any HTML is written.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#line 2 "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\Shared\_SidebarPartial.cshtml"
  
    // GetUserId reads the user id claim from the current principal. That id is used to load the
    // full user record, whose Id and PeymankarId drive the queries below.
    var person = await _context.RepositoryApplicationUsers.GetByIdAsync(_usermanager.GetUserId(User));

    //دریافت روزهای وضعیت صورت هزینه براساس سال جاری
    var resultApi = await new GheymatGharadadHajmOperationService().GetCurrentYearGheymatGharadadInJalali();
    // A failed service result yields null here instead of throwing, so the page renders even when
    // the service call fails.
    var lastStatusCurrentDayGheymatGharadad = resultApi.IsSuccess ? resultApi.Data : null;
    //دریافت روزهای وضعیت صورت هزینه براساس سال جاری
    resultApi = await new OperationInYearsService().GetCurrentYearOperationInYearJalali();
    // resultApi is reused for each service call. Data from the earlier call has to be read (as on
    // 121) before this assignment overwrites the variable.
    var lastStatusCurrentDayRoozaneh = resultApi.IsSuccess ? resultApi.Data : null;
    //جدول انتساب به کاربر تستی
    var listAccessUserJobs = _context.ApplicationUserJobs.TableNoTracking;
    // A new AccessRightService is built on each render from the three injected services. The call
    // is synchronous, and person?.Id passes null when no user record was loaded.
    resultApi = new AccessRightService(_usermanager, _context, _httpContext).GetAccessRightByUserId(person?.Id);
    // The cast assumes Data holds a List<Menu> on success. On failure this is an empty list, so
    // the menu loop further down writes no entries and the sidebar still renders.
    var listAccessUserIncludeMenu = resultApi.IsSuccess ? (List<Menu>)resultApi.Data : new List<Menu>();

    // Runs the deferred query from 126: only active rows belonging to this user are kept, reduced
    // to their JobsId values. Duplicate job ids stay in the list.
    var jobIds = listAccessUserJobs.Where(c => c.IsActive &&
                                                     c.ApplicationUserId == person.Id)
                                                     .Select(c => c.JobsId)
                                                     .ToList();


    // Awaited query over the job rows whose PeymankarId equals the user's, keeping each row's
    // JobId. A user with no matching rows gets an empty list.
    var peymankarJobList = await _context.applicationPeymankarJob.TableNoTracking
                                                   .Where(c => c.PeymankarId == person.PeymankarId)
                                                   .ProjectTo<int>(c => c.JobId)
                                                   .ToListAsync();
    // Uses the same filter as 132 (active and owned by this user) and projects to JobsId, but runs
    // asynchronously.
    var userJobList = await _context.ApplicationUserJobs.TableNoTracking
                                                   .Where(c => c.IsActive && c.ApplicationUserId == person.Id)
                                                   .ProjectTo<int>(c => c.JobsId)
                                                   .ToListAsync();
    //جدول انتساب به پیمانکار
    var listAccessUserWithPeymankarJobs = _context.applicationPeymankarJob.TableNoTracking;
    // Uses the same PeymankarId filter and JobId selection as 138, but runs synchronously with
    // ToList.
    var peymankarjobIds = listAccessUserWithPeymankarJobs.Where(c => c.PeymankarId == person.PeymankarId)
                                                   .Select(c => c.JobId)
                                                   .ToList();
                                                   #line default
                                                   #line hidden
            // BeginContext marks a literal block of 144 characters starting at offset 3329 of the
            // view source, and EndContext closes it. The true flag marks the block as literal text
            // rather than code output.
            BeginContext(3329, 144, true);
            // Written without encoding. It opens the sidebar containers and the ul element that
            // the loop below fills; the closing tags come only at 188.
            WriteLiteral(@"
<div class=""sidebar sidebar-main sidebar-default"">
    <div class=""sidebar-content"">
        <!-- Main navigation -->

        <div class=""sidebar-category sidebar-category-visible"">
            <div class=""category-content no-padding"">

                <ul class=""navigation navigation-main navigation-accordion"">
");
            EndContext();
#line 44 "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\Shared\_SidebarPartial.cshtml"
                     // Only menus that are active and have a null ParentId get an entry, so child
                     // menus never appear in this list. Example: A is active with ParentId null, B
                     // is active with ParentId set to A, and C is inactive with ParentId null;
                     // only A produces an li.
                     foreach (var menu in listAccessUserIncludeMenu.Where(c => c.IsActive && c.ParentId == null))
                    {

#line default
#line hidden
            // Starts the li for the current menu entry. The literal includes the leading
            // indentation, which is why its length is 32.
            BeginContext(3637, 32, true);
            WriteLiteral("                        <li>");
            EndContext();
#line 46 "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\Shared\_SidebarPartial.cshtml"
                       // Html.Raw writes IconHtmlString without HTML encoding, so whatever markup
                       // the menu record stores is emitted as-is inside the li.
                       Write(Html.Raw(menu.IconHtmlString));

#line default
#line hidden
            BeginContext(3670, 15, true);
            // Closes the li for this menu entry and adds line breaks. It runs once per matching
            // menu, so an empty menu list writes no li at all.
            WriteLiteral("</li>\r\n\r\n\r\n");
            EndContext();
#line 49 "C:\Users\Administrator\Desktop\melbeza-monitoring\01-melbeza-monitoring._Web\Areas\AdminArea\Views\Shared\_SidebarPartial.cshtml"
                         }

#line default
#line hidden
            BeginContext(3733, 88, true);
            // Closes the ul and the containers opened at 154, in reverse order. This literal is
            // written even when the loop produced no entries, so the markup always stays balanced.
            WriteLiteral("\r\n\r\n\r\n\r\n                </ul>\r\n            </div>\r\n        </div>\r\n<!-- /main navigation -->\r\n\r\n    </div>\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are filled from dependency injection before
        /// ExecuteAsync runs. The private setter keeps page code from replacing them.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Identity.UserManager<AutomationWeb.DataModelLayer.Entities.ApplicationUsers> _usermanager { get; private set; }
        /// <summary>
        /// The unit of work behind every data access above: the user repository, the user-job table
        /// and the contractor-job table. It is also passed to AccessRightService.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public AutomationWeb.DataModelLayer.Services.IUnitOfWork _context { get; private set; }
        /// <summary>
        /// Passed only to AccessRightService on 127; the page itself does not read the HTTP context
        /// through it.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContext { get; private set; }
        /// <summary>
        /// Supplies model expressions to tag helpers that bind to model properties.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// URL helper, available to route-based tag helpers and page code.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// View component helper, available for invoking view components from the page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// JSON helper, available for serializing values into the page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is used on 175 to write the menu icon markup without encoding.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
