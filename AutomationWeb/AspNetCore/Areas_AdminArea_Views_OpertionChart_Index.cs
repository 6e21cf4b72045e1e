/*
 * Renders an admin page that shows agricultural operations as a tree and lets the user open an add
 * or edit page for a selected node. ExecuteAsync first stores the page title in ViewData, then
 * writes the static markup: two link buttons, a hint, and an empty tree container. It then
 * registers the AdminScripts section, whose script builds a jsTree in that container. The tree
 * data is written unescaped from ViewBag.OpertionJson, so that value must be set before rendering
 * and must be text that is valid where the script expects the tree data.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
#nullable restore
#line (3,1)-(5,1) "D:\پروژه ها\SMS 8-1\Areas\AdminArea\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line (9,1)-(9,58) "D:\پروژه ها\SMS 8-1\Areas\AdminArea\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line (11,1)-(11,54) "D:\پروژه ها\SMS 8-1\Areas\AdminArea\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// These attributes pair the class with SHA1 hashes of the page markup and of the area's shared
    /// imports, which lets the hosting layer tell whether either source has changed.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"503bc77619f4f0f49173680ee25a1d10721ff75f", @"/Areas/AdminArea/Views/OpertionChart/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public class Areas_AdminArea_Views_OpertionChart_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Output is written in call order. The AdminScripts body is not written here; it runs only
        /// when a layout renders a section with that name.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 2 "D:\پروژه ها\SMS 8-1\Areas\AdminArea\Views\OpertionChart\Index.cshtml"
  
    // The title goes into ViewData rather than into the markup, so code outside this page, such as
    // a layout, can read it under the "Title" key.
    ViewData["Title"] = "مدیریت عملیات های کشاورزی شرکت نمونه";

#line default
#line hidden
#nullable disable
            // Both buttons start with href="#", so clicking one before any node is selected only
            // follows the page anchor; the script replaces the href once a selection exists.
            WriteLiteral("\r\n<div class=\"constant\">\r\n    <div class=\"panel panel-heading\" style=\"box-shadow:3px 1px 1px 0 gray;border-radius:2px;\">\r\n        <span style=\"font-weight:bold\">\r\n            <i class=\"icon-office \"></i>\r\n            مدیریت عملیات های کشاورزی شرکت نمونه\r\n        </span>\r\n    </div>\r\n    <div style=\"margin-bottom:5px;\">\r\n        <a class=\"btn customgreen1\" href=\"#\" id=\"navigationtoadd\">\r\n            <i class=\"glyphicon glyphicon-plus\"></i>\r\n            افزودن عملیات\r\n        </a>\r\n\r\n        <a class=\"btn customyellow1 \" href=\"#\" id=\"navigationtoedit\">\r\n            <i class=\"glyphicon glyphicon-edit\"></i>\r\n            ویرایش عملیات\r\n        </a>\r\n    </div>\r\n    <div class=\"alert\" style=\"border:1px solid gray; font-weight:bold;margin-top:15px;text-align:center; font-size:15px;\">\r\n        جهت افزودن و ویرایش عملیات ابتدا یک عملیات را انتخاب نمایید\r\n    </div>\r\n\r\n    <div class=\"panel panel-body container-fluid overflow-auto\" style=\"border-radius:2px;height:450px;box-shadow:3px 1px 1px 0 gray;\">\r\n");
            // The container id must match the selector in the script, or the tree is never
            // attached.
            WriteLiteral("\r\n        <div id=\"jstreeopraetion\">\r\n\r\n        </div>\r\n    </div>\r\n\r\n\r\n</div>\r\n\r\n");
            DefineSection("AdminScripts", async() => {
                // On each selection change the script builds postedItems from the selected nodes,
                // taking each node's text, id and first parent. It then binds a click handler to
                // both buttons, which sets the clicked link's href from the first selected item
                // just before navigation happens. For example, selecting node 7 with text X makes
                // the add link /AdminArea/OpertionChart/AddOpertionChart?id=7&parentname=X.
                WriteLiteral("\r\n    <script>\r\n    $(function () {\r\n        $(\"#jstreeopraetion\").on(\"changed.jstree\", function (e, data) {\r\n\r\n            var i, j;\r\n            var postedItems = [];\r\n\r\n            j = data.selected.length;\r\n            for (var i = 0; i < j; i++) {\r\n                /*  var id = data.selected[i];*/\r\n\r\n                postedItems.push({\r\n                    text: data.instance.get_node(data.selected[i]).text,\r\n                    id: data.selected[i],\r\n                    parent:data.node.parents[0]\r\n                });\r\n                //نمایش آیدی و شغل\r\n                //alert(postedItems[0].id + ' ' + postedItems[0].text);\r\n\r\n                if (data.selected.length) {\r\n\r\n                    $(\"#navigationtoadd,#navigationtoedit\").click(function () {\r\n                        if (this.id ==\"navigationtoadd\") {\r\n                            //add\r\n                            var id = postedItems[0].id;\r\n                            var parentname = postedItems[0].text;\r\n                            $(\"#navigationtoadd\").attr(\"href\", \"/AdminArea/OpertionChart/AddOpertionChart?id=\" + id + \"&parentname=\" + parentname);\r\n                        }\r\n                        else if (this.id == \"navigationtoedit\") {\r\n                            //edit\r\n                            var id = postedItems[0].id;\r\n                            var parentname = postedItems[0].text;\r\n                            $(\"#navigationtoedit\").attr(\"href\", \"/AdminArea/OpertionChart/EditOpertionChart?id=\" + id + \"&parentname=\" + parentname);\r\n                        }\r\n\r\n                    });\r\n                }\r\n            }\r\n\r\n        }).jstree({\r\n            \"core\": {\r\n                \"themes\": {\r\n                    \"variant\": \"large\"\r\n                },\r\n                \"data\":  ");
#nullable restore
#line 59 "D:\پروژه ها\SMS 8-1\Areas\AdminArea\Views\OpertionChart\Index.cshtml"
                 // Html.Raw writes the ViewBag value without HTML encoding, so the text is
                 // inserted directly into the script as the tree's data.
                 Write(Html.Raw(ViewBag.OpertionJson));

#line default
#line hidden
#nullable disable
                // Once the tree finishes loading, open_all expands every node, so the whole
                // hierarchy is visible without manual expanding.
                WriteLiteral(@",
            },
            ""checkbox"": {
                ""keep_selected_style"": false
            },
        }).on(""loaded.jstree"", function () {
            $.jstree.reference('#jstreeopraetion').open_all();
        });
    })
    </script>
");
            }
            );
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are set by the view engine before ExecuteAsync runs; their
        /// private setters keep page code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is the helper the script section uses to write the tree data unencoded.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
