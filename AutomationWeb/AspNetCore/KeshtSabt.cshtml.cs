/*
 * Declares the Razor page class for the KeshtSabt view in the AdminArea area, typed to
 * KeshtViewModel, and holds the tag helper state that rendering the page draws on. The scope
 * manager is built lazily on first read and bound to the page's StartTagHelperWritingScope and
 * EndTagHelperWritingScope methods. One field per tag helper type covers form, label, input,
 * validation message, select, option and anchor elements.
 */
#pragma checksum "/Areas/AdminArea/Views/Kesht/KeshtSabt.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ceda5b95a214421e9c23b9baebe88dc108162241"
#pragma warning disable 1591

namespace AspNetCore
{
#line hidden
    using Microsoft.AspNetCore.Mvc;
    
#line 1 "/Areas/AdminArea/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line 2 "/Areas/AdminArea/Views/_ViewImports.cshtml"

#line 3 "/Areas/AdminArea/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line 4 "/Areas/AdminArea/Views/_ViewImports.cshtml"
using AutomationWeb.DataModelLayer.ViewModels;

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ceda5b95a214421e9c23b9baebe88dc108162241", @"/Areas/AdminArea/Views/Kesht/KeshtSabt.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public partial class Areas_AdminArea_Views_Kesht_KeshtSabt : Microsoft.AspNetCore.Mvc.Razor.RazorPage<AutomationWeb.DataModelLayer.ViewModels.KeshtViewModel>
    {
        /// <summary>
        /// Holds the tag helper execution context and is null until it is assigned.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
#pragma warning disable 169
        private string __tagHelperStringValueBuffer;
#pragma warning restore 169
        /// <summary>
        /// Backing store for the property below; it starts null so the getter can tell whether a
        /// manager exists yet.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Builds the manager only on the first read; every later read returns that same
                // object.
                if (__backed__tagHelperScopeManager == null)
                {
                    // The page's own scope-start and scope-end methods are passed as delegates, so
                    // the manager can open and close output buffers for tag helper content.
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Each field from here on holds the instance of one tag helper type used by this view.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.LabelTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.InputTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_InputTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.ValidationMessageTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ValidationMessageTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.SelectTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        private Microsoft.AspNetCore.Mvc.TagHelpers.AnchorTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_AnchorTagHelper;
    }
}
#pragma warning restore 1591
