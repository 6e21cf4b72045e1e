#pragma warning disable 1591

namespace AspNetCore
{
    #line 1 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

    #line default
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 2 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

#line default
#line hidden
#line 3 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

#line default
#line hidden
#line 4 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

#line default
#line hidden
#line 5 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

#line default
#line hidden
#line 6 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"

#line default
#line hidden
#line 7 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"
    using Microsoft.Extensions.Configuration;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"d24c9122576012830d04b449b31139aa388f4275", @"/Areas/AdminArea/Views/SystemPart/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public class Areas_AdminArea_Views_SystemPart_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#line 5 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"
  
    ViewData["Title"] = "مدیریت اجزای دسترسی سامانه شرکت نمونه";

#line default
#line hidden
            WriteLiteral("\r\n<div class=\"constant\">\r\n    <div class=\"panel panel-heading\" style=\"box-shadow:3px 1px 1px 0 gray;border-radius:2px;\">\r\n        <span style=\"font-weight:bold\">\r\n            <i class=\"icon-accessibility \"></i>\r\n            مدیریت اجزای دسترسی سامانه شرکت نمونه\r\n        </span>\r\n    </div>\r\n    <div style=\"margin-bottom:5px;\">\r\n        <a class=\"btn customgreen1\" href=\"#\" id=\"navigationtoadd\">\r\n            <i class=\"glyphicon glyphicon-plus\"></i>\r\n            تعریف دسترسی \r\n        </a>\r\n\r\n    \r\n    </div>\r\n    <div class=\"alert\" style=\"border:1px solid gray; font-weight:bold;margin-top:15px;text-align:center; font-size:15px;\">\r\n        جهت تعریف دسترسی ابتدا یک جزء از درخت زیر انتخاب نمایید\r\n    </div>\r\n\r\n    <div class=\"panel panel-body container-fluid overflow-auto\" style=\"border-radius:2px;height:450px;box-shadow:3px 1px 1px 0 gray;\">\r\n\r\n        <div id=\"jstreesyspart\">\r\n\r\n        </div>\r\n    </div>\r\n\r\n\r\n</div>\r\n\r\n");
            DefineSection("AdminScripts", async() => {
                WriteLiteral(@"
    <script>
    $(function () {
        $(""#jstreesyspart"").on(""changed.jstree"", function (e, data) {

            var i, j;
            var postedItems = [];

            j = data.selected.length;
            for (var i = 0; i < j; i++) {
                /*  var id = data.selected[i];*/

                postedItems.push({
                    text: data.instance.get_node(data.selected[i]).text,
                    id: data.selected[i],
                    parent:data.node.parents[0]
                });
                //نمایش آیدی و شغل
                //alert(postedItems[0].id + ' ' + postedItems[0].text);

                if (data.selected.length) {

                    $(""#navigationtoadd"").click(function () {
                        if (this.id ==""navigationtoadd"") {
                            //add
                            var id = postedItems[0].id;
                            var parentname = postedItems[0].text;
                            $(""#navigationtoadd"").attr(""h");
                WriteLiteral("ref\", \"/AdminArea/SystemPart/AddSystemPart?id=\" + id + \"&parentname=\" + parentname);\r\n                        }\r\n                   \r\n\r\n                    });\r\n                }\r\n            }\r\n\r\n        }).jstree({\r\n            \"core\": {\r\n                \"themes\": {\r\n                    \"variant\": \"large\"\r\n                },\r\n                \"data\":  ");
#line 75 "/Areas/AdminArea/Views/SystemPart/Index.cshtml"
                    Write(Html.Raw(ViewBag.SystemPart));

#line default
#line hidden
                WriteLiteral(@",
            },
            ""checkbox"": {
                ""keep_selected_style"": false
            },
        }).on(""loaded.jstree"", function () {
            $.jstree.reference('#jstreesyspart').open_all();
        });
    })
    </script>
");
            }
            );
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
