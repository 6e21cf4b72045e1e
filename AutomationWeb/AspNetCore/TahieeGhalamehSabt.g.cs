#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    
    
    
    
    
    #line 1 "ActiveMonitoring/Areas/AdminArea/Views/_ViewImports.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    
    #line default
    #line hidden
    using System.Threading.Tasks;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line default
    #line hidden
    
    
    
    
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"2acdcca2f015b101a0279437a15f0cf8393dfbea", @"/Areas/AdminArea/Views/TahieeGhalameh/TahieeGhalamehSabt.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public partial class Areas_AdminArea_Views_TahieeGhalameh_TahieeGhalamehSabt : Microsoft.AspNetCore.Mvc.Razor.RazorPage<AutomationWeb.DataModelLayer.ViewModels.TahieeGhalamehViewModel>
    {
        #pragma warning disable 1998
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
#line 3 "ActiveMonitoring/Areas/AdminArea/Views/TahieeGhalameh/TahieeGhalamehSabt.cshtml"
  
    ViewData["Title"] = "تهیه غلام مه";

#line default
#line hidden
            DefineSection("ViewCustomCSS", async() => {
                WriteLiteral("\r\n");
            }
            );
            WriteLiteral("\r\n");
            DefineSection("ViewCustomJS", async() => {
                WriteLiteral("\r\n\r\n\r\n");
                WriteLiteral("\r\n\r\n    <script>\r\n\r\n        function n() {\r\n            //اگر یک مزرعه انتخاب شده\r\n            var getid = $(\'#sltMazraee\').val();\r\n            var getidOpration = $(\'#OpertionChartID\').val();\r\n            var getYear = $(\'#Year\').val();\r\n            var getMonth = $(\'#Month\').val();\r\n            var getCreateDate = $(\'#CreateDate\').val();\r\n            var getMahalErsal = $(\'#MahalErsal\').val();\r\n            var getNoeeTaheeGhalameh = $(\'#NoeeTaheeGhalameh\').val();\r\n            var getIDNameDastgah = $(\'#IDNameDastgah\').val();\r\n            var getDescription = $(\'#Description\').val();\r\n            var getCountBandelBorideEmroz = $(\'#CountBandelBorideEmroz\').val();\r\n            var getCountJarimehBandelBorideh = $(\'#CountJarimehBandelBorideh\').val();\r\n\r\n            var getHektarGhalamehDastiEmroz = $(\'#HektarGhalamehEmroz\').val();\r\n\r\n            var getHektarGhalamehEmrozMashini = $(\'#HektarGhalamehEmrozMashini\').val();\r\n\r\n            var");
                WriteLiteral(" getCountBandelBargiri = $(\'#CountBandelBargiri\').val();\r\n            var getCountJarimehBandelBargiri = $(\'#CountJarimehBandelBargiri\').val();\r\n            var getCountTreily10TonEmroz = $(\'#CountTreily10TonEmroz\').val();\r\n            var getCountTreily5TonEmroz = $(\'#CountTreily5TonEmroz\').val();\r\n            var getCountTreily10TonMashiniEmroz = $(\'#CountTreily10TonMashiniEmroz\').val();\r\n            var getCountTreily5TonMashiniEmroz = $(\'#CountTreily5TonMashiniEmroz\').val();\r\n            var getopCreateDate = $(\'#CreateDate\').val();\r\n            var getsumDarsadOft = $(\'#sumDarsadOft\').val();\r\n\r\n\r\n\r\n            /*var getTaeedBandelBorideTaEmroz = $(\'#TaeedBandelBorideTaEmroz\').val();*/\r\n            /*console.log(getCountBandelBorideEmroz);*/\r\n                $.ajax({\r\n                    type: \'post\',\r\n                    url: \'");
#line 1158 "ActiveMonitoring/Areas/AdminArea/Views/TahieeGhalameh/TahieeGhalamehSabt.cshtml"
                     Write(Url.Action("getMazaree","TahieeGhalameh"));

#line default
#line hidden
                WriteLiteral("\',\r\n                    data: {\r\n                        id: getid, idgetidOpration: getidOpration, getYear: getYear,\r\n                        getMonth: getMonth, getCreateDate: getCreateDate, getMahalErsal: getMahalErsal, getNoeeTaheeGhalameh: getNoeeTaheeGhalameh,\r\n                        getIDNameDastgah: getIDNameDastgah, getDescription: getDescription, getCountBandelBorideEmroz: getCountBandelBorideEmroz,\r\n                        getCountJarimehBandelBorideh: getCountJarimehBandelBorideh, getHektarGhalamehDastiEmroz: getHektarGhalamehDastiEmroz,\r\n                        getHektarGhalamehEmrozMashini: getHektarGhalamehEmrozMashini, getCountBandelBargiri: getCountBandelBargiri,\r\n                        getCountJarimehBandelBargiri: getCountJarimehBandelBargiri, getCountTreily10TonEmroz: getCountTreily10TonEmroz,\r\n                        getCountTreily5TonEmroz: getCountTreily5TonEmroz, getCountTreily10TonMashiniEmroz: getCountTreily10TonMashiniEmroz,\r\n                        getCountTreily5TonMashiniEmroz:");
                WriteLiteral(" getCountTreily5TonMashiniEmroz, getopCreateDate: getopCreateDate\r\n\r\n\r\n\r\n\r\n                    },\r\n\r\n                    success: function (result) {\r\n\r\n                        console.log(result);\r\n                      /*  alert(0);*/\r\n\r\n                        //\r\n\r\n                        $(\'#sumHektarGhalamehTaEmroz\').html(result.sumHektarGhalamehTaEmroz);\r\n                        $(\"input[name=\'sumHektarGhalamehTaEmroz\']\").val(result.sumHektarGhalamehTaEmroz);\r\n                        //$(\'#sumHektarGhalamehTaEmroz\').next().val(result.sumHektarGhalamehTaEmroz);\r\n\r\n                        $(\'#sumBandelBoridehTaEmroz\').html(result.sumBandelBoridehTaEmroz);\r\n                        $(\"input[name=\'sumBandelBoridehTaEmroz\']\").val(result.sumBandelBoridehTaEmroz);\r\n\r\n                        $(\'#sumTaiidBandelBoridehEmroz\').html(result.sumTaiidBandelBoridehEmroz);\r\n                        $(\"input[name=\'sumTaiidBandelBoridehEmroz\']\").val(result.sumTaiidBandelBoridehEmroz);\r\n\r\n                        $(\'#sumTaee");
                WriteLiteral("dBandelBoridehTaEmroz\').html(result.sumTaeedBandelBoridehTaEmroz);\r\n                        $(\"input[name=\'sumTaeedBandelBoridehTaEmroz\']\").val(result.sumTaeedBandelBoridehTaEmroz);\r\n\r\n                        $(\'#sumHektarGhalamehTaEmrozMashini\').html(result.sumHektarGhalamehTaEmrozMashini);\r\n                        $(\"input[name=\'sumHektarGhalamehTaEmrozMashini\']\").val(result.sumHektarGhalamehTaEmrozMashini);\r\n\r\n                        $(\'#sumCountBandelBargiriTaEmroz\').html(result.sumCountBandelBargiriTaEmroz);\r\n                        $(\"input[name=\'sumCountBandelBargiriTaEmroz\']\").val(result.sumCountBandelBargiriTaEmroz);\r\n\r\n                        $(\'#sumCountBandelBargiriTaeedShodeh\').html(result.sumCountBandelBargiriTaeedShodeh);\r\n                        $(\"input[name=\'sumCountBandelBargiriTaeedShodeh\']\").val(result.sumCountBandelBargiriTaeedShodeh);\r\n\r\n                        $(\'#sumCountTreily10TonTaEmroz\').html(result.sumCountTreily10TonTaEmroz);\r\n                        $(\"input[name=\'sumCountTreil");
                WriteLiteral("y10TonTaEmroz\']\").val(result.sumCountTreily10TonTaEmroz);\r\n\r\n                        $(\'#sumCountTreily5TonTaEmroz\').html(result.sumCountTreily5TonTaEmroz);\r\n                        $(\"input[name=\'sumCountTreily5TonTaEmroz\']\").val(result.sumCountTreily5TonTaEmroz);\r\n\r\n                        $(\'#sumCountTreily10TonMashiniTaEmroz\').html(result.sumCountTreily10TonMashiniTaEmroz);\r\n                        $(\"input[name=\'sumCountTreily10TonMashiniTaEmroz\']\").val(result.sumCountTreily10TonMashiniTaEmroz);\r\n\r\n                        $(\'#sumCountTreily5TonmashiniTaEmroz\').html(result.sumCountTreily5TonmashiniTaEmroz);\r\n                        $(\"input[name=\'sumCountTreily5TonmashiniTaEmroz\']\").val(result.sumCountTreily5TonmashiniTaEmroz);\r\n\r\n                        $(\'#sumCreateDatee\').html(result.sumCreateDatee);\r\n                        $(\'#sumLastBorideh\').html(result.sumLastBorideh);\r\n                        $(\'#sumEkhtelaf\').html(result.sumEkhtelaf);\r\n\r\n                        $(\'#sumDarsadOft\').html(result.sum");
                WriteLiteral(@"DarsadOft);
                        $(""input[name='sumDarsadOft']"").val(result.sumDarsadOft);




                        if (result.status == ""success"") {

                            $('#Hektar').empty();
                            $('#opidVariteh').empty();
                            $('#opidSen').empty();
                            $('#opidNameBlook').empty();
                            $('#opidNameOffice').empty();
                            $('#opidStatus').empty();
                            //$('#EmrozAbyari').empty();
                            //$('#Abyaritakmily').empty();
                            //$('#EmrozCod').empty();
                            //$('#KodTakmili').empty();
                            $.each(result.operationList, function (i) {

                                $('#Hektar').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname));

                                $('#o");
                WriteLiteral(@"pidVariteh').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname1));

                                $('#opidSen').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname2));

                                $('#opidNameBlook').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname3));

                                $('#opidNameOffice').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname4));

                                $('#opidStatus').append($(""<option></option>"")
                                    .val(result.operationList[i].id).html(result.operationList[i].cname5));




                            });

                        }



                    }
    ");
                WriteLiteral(@"            });


                $('#divZirOpration').removeClass('hidden');
            }


            $(""#sltMazraee"").on('change', function (e) {
                if ($(""#sltMazraee"").prop('selectedIndex') == 0) {
                    $('#divZirOpration').addClass('hidden');
                }
                else {
                    n();
                }






                $(""#CountBandelBorideEmroz"").on('input', function (e) {
              /*      alert('نمونه');*/

                    n();
                });

                $(""#CountJarimehBandelBorideh"").on('input', function (e) {
                    /*      alert('نمونه');*/

                    n();


                });
                $(""#HektarGhalamehEmroz"").on('input', function (e) {
                    /* alert('نمونه');*/

                    n();
                });
                $(""#HektarGhalamehEmrozMashini"").on('input', function (e) {
                /* alert('نمونه');*/

      ");
                WriteLiteral(@"              n();
                });

                $(""#CountBandelBargiri"").on('input', function (e) {


                    n();
                });
                $(""#CountJarimehBandelBargiri"").on('input', function (e) {


                    n();
                });
                $(""#CountTreily10TonEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreily5TonEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreily10TonMashiniEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreily5TonMashiniEmroz"").on('input', function (e) {


                    n();
                });

            });

    </script>

    <script>
        $('#CreateDate').on('keyup', function (event) {
            var arregex = /^[/0-9۰-۹]*$/;
            if (event.key.length == 1 && !arregex.test(event.key)) {
                $('#CreateDate').val(""");
                WriteLiteral(@""");
            }
        });
    </script>

    <script>
        function toEnglishNumber(strNum, name) {
            var pn = [""۰"", ""۱"", ""۲"", ""۳"", ""۴"", ""۵"", ""۶"", ""۷"", ""۸"", ""۹"", ""/""];
            var en = [""0"", ""1"", ""2"", ""3"", ""4"", ""5"", ""6"", ""7"", ""8"", ""9"", ""/""];

            var cache = strNum;
            for (var i = 0; i < 10; i++) {
                var regex_fa = new RegExp(pn[i], 'g');
                cache = cache.replace(regex_fa, en[i]);
            }
            $('#' + name).val(cache);
        }
    </script>

    <script>

        $(document).ready(function () {

            $("".numclass"").keyup(function (e) {
                //alert('123');
                $(this).val($(this).val().replace(/[\/]/g, '.'));
            });


            $(""#userfullname"").autocomplete({
                source: function (request, response) {
                    $.getJSON(""/AdminArea/TahieeGhalameh/SearchInPeymankarTaheehGhalameh"", {
                        term: $(""#userfullname"").val(" +
                    ").trim()\r\n                    },\r\n                        response)\r\n                },\r\n                select: function (e, u) {\r\n                    var uid = u.item;\r\n                    /*  alert(uid.id);*/\r\n\r\n\r\n\r\n                    $(\"#divopertion55\").css(\'display\', \'none\');\r\n                    $(\"#divopertion72\").css(\'display\', \'none\');\r\n\r\n                    $(\"#divopertion\" + uid.idoperation).css(\'display\', \'block\');\r\n\r\n\r\n\r\n                    $(\"#IDPeymankar\").val(uid.id);\r\n                    $(\"#IDMonyGharadad\").val(uid.idmony);\r\n                    $(\"#OpertionChartID\").val(uid.idoperation);\r\n                },\r\n                minLength: 2,\r\n            });\r\n        });\r\n    </script>\r\n\r\n\r\n");
                WriteLiteral("\r\n");
                WriteLiteral("\r\n\r\n");
                WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n");
                WriteLiteral("\r\n");
            }
            );
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
