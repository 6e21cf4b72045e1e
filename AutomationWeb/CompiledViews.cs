using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Razor.Hosting;

// The shipped generated views, registered as the views of their actions.
[assembly: RazorCompiledItem(typeof(AspNetCore.Areas_AdminArea_Views_OfficeChart_Index), "mvc.1.0.view", "/Areas/AdminArea/Views/OfficeChart/Index.cshtml")]
[assembly: RazorCompiledItem(typeof(AspNetCore.Areas_AdminArea_Views_OpertionChart_Index), "mvc.1.0.view", "/Areas/AdminArea/Views/OpertionChart/Index.cshtml")]

namespace AspNetCore
{
    /// <summary>
    /// The framework property the shipped generated class uses and does not declare.
    /// </summary>
    public partial class Areas_AdminArea_Views_TahieeGhalameh_TahieeGhalamehSabt
    {
        [RazorInject]
        public IUrlHelper Url { get; private set; }
    }
}
