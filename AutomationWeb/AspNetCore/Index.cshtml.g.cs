#pragma checksum "E:\project\exampile\AutomationNorlalia\AutomationWeb\Areas\AdminArea\Views\OfficeChart\Index.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "ccbc12a90ccc6539c97dd672a3b84799b7a431b8"
namespace AspNetCore
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "E:\project\exampile\AutomationNorlalia\AutomationWeb\Areas\AdminArea\Views\_ViewImports.cshtml"
using AutomationWeb;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ccbc12a90ccc6539c97dd672a3b84799b7a431b8", @"/Areas/AdminArea/Views/OfficeChart/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public class Areas_AdminArea_Views_OfficeChart_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#line 4 "E:\project\exampile\AutomationNorlalia\AutomationWeb\Areas\AdminArea\Views\OfficeChart\Index.cshtml"
            ViewData["Title"] = "مدیریت ادارات شرکت نمونه";

#line default
#line hidden
            WriteLiteral(@"
<div class=""constant"">
    <div class=""panel panel-heading"" style=""box-shadow:3px 1px 1px 0 gray;border-radius:2px;"">
        <span style=""font-weight:bold"">
            <i class=""icon-office ""></i>
            مدیریت ادارات شرکت نمونه
        </span>
    </div>
    <div style=""margin-bottom:5px;"">
        <a class=""btn customgreen1"" href=""#"" id=""navigationtoadd"">
            <i class=""glyphicon glyphicon-plus""></i>
            افزودن اداره
        </a>

        <a class=""btn customyellow1 "" href=""#"" id=""navigationtoedit"">
            <i class=""glyphicon glyphicon-edit""></i>
            ویرایش اداره
        </a>
    </div>
    <div class=""alert"" style=""border:1px solid gray; font-weight:bold;margin-top:15px;text-align:center; font-size:15px;"">
        جهت افزودن و ویرایش ابتدا یک اداره را انتخاب نمایید
    </div>

    <div class=""panel panel-body container-fluid overflow-auto"" style=""border-radius:2px;height:450px;box-shadow:3px 1px 1px 0 gray;"">

        <div id=""jstre");
            WriteLiteral(@"eoffice"">

        </div>
    </div>


</div>

");
            DefineSection("AdminScripts", async() => {
                WriteLiteral(@"
    <script>
    $(function () {
        $(""#jstreeoffice"").on(""changed.jstree"", function (e, data) {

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

                    $(""#navigationtoadd,#navigationtoedit"").click(function () {
                        if (this.id ==""navigationtoadd"") {
                            //add
                            var id = postedItems[0].id;
                            var parentname = postedItems[0].text;
                            $(""#navigati");
                WriteLiteral("ontoadd\").attr(\"href\", \"/AdminArea/OfficeChart/AddOfficeChart?id=\" + id + \"&parentname=\" + parentname);\r\n                        }\r\n                        else if (this.id == \"navigationtoedit\") {\r\n                            //edit\r\n                            var id = postedItems[0].id;\r\n                            var parentname = postedItems[0].text;\r\n                            $(\"#navigationtoedit\").attr(\"href\", \"/AdminArea/OfficeChart/EditOfficeChart?id=\" + id + \"&parentname=\" + parentname);\r\n                        }\r\n\r\n                    });\r\n                }\r\n            }\r\n\r\n        }).jstree({\r\n            \"core\": {\r\n                \"themes\": {\r\n                    \"variant\": \"large\"\r\n                },\r\n                \"data\":  ");
#line 61 "E:\project\exampile\AutomationNorlalia\AutomationWeb\Areas\AdminArea\Views\OfficeChart\Index.cshtml"
                   Write(Html.Raw(ViewBag.OfficeJson));

#line default
#line hidden
                WriteLiteral(@",
            },
            ""checkbox"": {
                ""keep_selected_style"": false
            },
        }).on(""loaded.jstree"", function () {
            $.jstree.reference('#jstreeoffice').open_all();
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
