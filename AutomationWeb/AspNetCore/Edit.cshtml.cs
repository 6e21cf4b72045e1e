#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"01d456b1c86698ba2ee345ca65a008f89a4498d9", @"/Areas/AdminArea/Views/Kesht/Edit.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA1", @"ecfe1a960252dd09efa5d774f2ad497f29ae7cb7", @"/Areas/AdminArea/Views/_ViewImports.cshtml")]
    public partial class Areas_AdminArea_Views_Kesht_Edit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<AutomationWeb.DataModelLayer.ViewModels.KeshtViewModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes three fixed year options. Each goes through the option tag helper so the one
        /// equal to the surrounding select's bound value is marked selected. With no value
        /// attribute, the browser submits the option's text.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderOptionsAsync()
        {
            // Literal whitespace is copied into the response as is. It only shapes the HTML source
            // between options and has no effect on which option is selected.
            WriteLiteral("\r\n                            ");
            // The last argument identifies this one tag helper run. Each option has its own value.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "01d456b1c86698ba2ee345ca65a008f89a4498d953374", async() => {
                // This text is the label, the submitted value and what the helper compares with
                // the bound value. For example, a model value of 1400 gives this option the
                // selected attribute, while a value of 1399 matches none of the three and leaves
                // none marked.
                WriteLiteral("1400");
            }
            );
            // A new helper is created for every option, and the shared field is overwritten each
            // time. The selected state it applies comes from values the enclosing select helper
            // put into the tag helper context, so an option is marked only when it runs inside
            // that select's scope.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            // Only helpers added to the execution context are run. Without this call the option
            // would be written as plain markup and never marked selected.
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // The runner initializes and processes every helper added to this context. Afterwards,
            // Output carries any attribute the helper added, such as selected.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // The child content, the year text, is produced only if the helper has not already set
            // the content. The helper reads that text to compare it with the bound value.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                // This call runs the child lambda above, so the year text becomes the element's
                // content.
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // The element must be written before End, because End switches the current context
            // back to the enclosing one.
            Write(__tagHelperExecutionContext.Output);
            // Every Begin in this method needs exactly one End, placed after its Write. Otherwise
            // later options would be nested under the wrong parent context.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // The same whitespace separator comes before each option, so the three options line up
            // in the HTML source.
            WriteLiteral("\r\n                            ");
            // This is the second of three blocks that match except for the identifier and the year
            // text. A new year would be added by copying a whole block, from Begin through End,
            // with a fresh identifier.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "01d456b1c86698ba2ee345ca65a008f89a4498d954471", async() => {
                // When 1401 is the bound value, this is the option marked selected.
                WriteLiteral("1401");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n                            ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "01d456b1c86698ba2ee345ca65a008f89a4498d955568", async() => {
                // When 1402 is the bound value, this is the option marked selected.
                WriteLiteral("1402");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // Every option run sees the same selected values from the enclosing select. For
            // example, a multiple select bound to both 1400 and 1402 gets the first and third
            // options marked.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // After this last End, the field again holds the context that was current before the
            // first option opened. Output that follows is then attributed to the enclosing
            // element.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // This final literal uses shallower indentation and ends the option list, matching the
            // markup that surrounds the options.
            WriteLiteral("\r\n                        ");
        }

        /// <summary>
        /// Emits the page scripts after the form, so the elements they select already exist when
        /// they run.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderScriptsAsync()
        {
            // In the first script, the farm select's change handler hides the panel when the first
            // entry is chosen and otherwise calls n(). The input listeners on the entry fields are
            // attached inside that handler, so typing in them sends a request only after the farm
            // select has changed at least once. In the second script, every .numclass field has
            // each slash replaced by a dot on key up, so typing 12/5 leaves 12.5. That script's
            // autocomplete queries a fixed path with the trimmed text, starts at two characters,
            // and stores the chosen item's id in PeymankarNameTaheeGhalameh.
            WriteLiteral("\r\n\r\n\r\n");
            // n() posts every entry field with the chosen farm, year, month and operation on each
            // call. The running totals in the reply are written to a display element and also to
            // an input of the same name, so a submitted form carries the server's figures. The
            // totals are written before the status check, so they update even when status is not
            // success. Only on success are the six detail selects emptied and refilled; each
            // option uses the item's id as its value and a different text field as its label. The
            // panel is unhidden right after the request is sent, without waiting for the reply.
            WriteLiteral(@"

    <script>

        function n() {
            //اگر یک مزرعه انتخاب شده
            var getid = $('#sltMazraee').val();
            var getidOpration = $('#OpertionChartID').val();
            var getYear = $('#Year').val();
            var getManth = $('#Manth').val();
            var getCreateDate = $('#CreateDate').val();
          /*  var getNumberMazraeeTaheeGhalameh = $('#NumberMazraeeTaheeGhalameh').val();*/
            var getShift = $('#Shift').val();
            var getIDCodeDastgah = $('#IDCodeDastgah').val();
            var getCountGroup = $('#CountGroup').val();
            var getHamlTreiliDaronMazraeeKeshtBatraktor = $('#HamlTreiliDaronMazraeeKeshtBatraktor').val();
            var getNameVahedHamlTreiliDaronMazraeeKeshtBatraktor = $('#NameVahedHamlTreiliDaronMazraeeKeshtBatraktor').val();
            var getPaksaziTreili = $('#PaksaziTreili').val();
            var getNameVahedPaksaziTreili = $('#NameVahedPaksaziTreili').val();
            var getHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor = $('#HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor').val();
            var getNameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor = $('#NameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor').val();
            var getEjareeBahaTraktor = $('#EjareeBahaTraktor').val();
            var getNameVahedEjareeBahaTraktor = $('#NameVahedEjareeBahaTraktor').val();
            var getHektarKeshtShodehEmroz = $('#HektarKeshtShodehEmroz').val();
            var getHektarKeshtShodehEmrozMashini = $('#HektarKeshtShodehEmrozMashini').val();
            var getSumHektarDastiMashiniEmroz = $('#SumHektarDastiMashiniEmroz').val();
            var getPadash = $('#Padash').val();
            var getjarimeh = $('#jarimeh').val();
            var getCountBandelKeshtShodeEmroz = $('#CountBandelKeshtShodeEmroz').val();
            var getCountGhalamehDastiFaroEmroz = $('#CountGhalamehDastiFaroEmroz').val();
            var getCountGhalamehMashiniFaroEmroz = $('#CountGhalamehMashiniFaroEmroz').val();
            var getCountTreili10TonGhalameDasti_KestShodeEmroz = $('#CountTreili10TonGhalameDasti_KestShodeEmroz').val();
            var getCountTreili5TonGhalameDasti_KestShodeEmroz = $('#CountTreili5TonGhalameDasti_KestShodeEmroz').val();
            var getCountTreili10TonGhalameMashini_KestShodeEmroz = $('#CountTreili10TonGhalameMashini_KestShodeEmroz').val();
            var getCountTreili5TonGhalameMashini_KestShodeEmroz = $('#CountTreili5TonGhalameMashini_KestShodeEmroz').val();


            /*var getTaeedBandelBorideTaEmroz = $('#TaeedBandelBorideTaEmroz').val();*/
            /*console.log(getCountBandelBorideEmroz);*/
                $.ajax({
                    type: 'post',
                    url: '");
            // Resolved on the server through routing, unlike the fixed lookup paths below. Write
            // HTML-encodes it inside the script string.
            Write(Url.Action("getMazaree", "Kesht"));
            // These keys are the form field names the server receives. Renaming one on either side
            // stops that value from binding.
            WriteLiteral(@"',
                    data: {
                        id: getid, idgetidOpration: getidOpration, getYear: getYear,
                        getManth: getManth, getCreateDate: getCreateDate, getShift: getShift,
                        getIDCodeDastgah: getIDCodeDastgah,  getCountGroup: getCountGroup, getHamlTreiliDaronMazraeeKeshtBatraktor: getHamlTreiliDaronMazraeeKeshtBatraktor,
                        getNameVahedHamlTreiliDaronMazraeeKeshtBatraktor: getNameVahedHamlTreiliDaronMazraeeKeshtBatraktor,
                        getPaksaziTreili: getPaksaziTreili, getNameVahedPaksaziTreili: getNameVahedPaksaziTreili, getHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor: getHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor,
                        getNameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor: getNameVahedHamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor,
                        getEjareeBahaTraktor: getEjareeBahaTraktor, getNameVahedEjareeBahaTraktor: getNameVahedEjareeBahaTraktor,
                        getHektarKeshtShodehEmroz: getHektarKeshtShodehEmroz, getHektarKeshtShodehEmrozMashini: getHektarKeshtShodehEmrozMashini,
                        getSumHektarDastiMashiniEmroz: getSumHektarDastiMashiniEmroz, getSumHektarDastiMashiniEmroz: getSumHektarDastiMashiniEmroz,
                        getPadash: getPadash, getjarimeh: getjarimeh, getCountBandelKeshtShodeEmroz: getCountBandelKeshtShodeEmroz,
                        getCountGhalamehDastiFaroEmroz: getCountGhalamehDastiFaroEmroz, getCountGhalamehMashiniFaroEmroz: getCountGhalamehMashiniFaroEmroz,
                        getCountTreili10TonGhalameDasti_KestShodeEmroz: getCountTreili10TonGhalameDasti_KestShodeEmroz,

                        getCountTreili5TonGhalameDasti_KestShodeEmroz: getCountTreili5TonGhalameDasti_KestShodeEmroz,
                        getCountTreili10TonGhalameMashini_KestShodeEmroz: getCountTreili10TonGhalameMashini_KestShodeEmroz,
                        getCountTreili5TonGhalameMashini_KestShodeEmroz: getCountTreili5TonGhalameMashini_KestShodeEmroz

                    },

                    success: function (result) {
                        //if (getidOpration === 56)
                        //    $('#div111').css('display:block;');
                        //else
                        //    $('#div111').css('display:none;');

                        console.log(result);

                        $('#sumHektarKeshtShodehTaEmroz').html(result.sumHektarKeshtShodehTaEmroz);
                        $(""input[name='sumHektarKeshtShodehTaEmroz']"").val(result.sumHektarKeshtShodehTaEmroz);

                        $('#sumHektarKeshtShodehTaEmrozMashini').html(result.sumHektarKeshtShodehTaEmrozMashini);
                        $(""input[name='sumHektarKeshtShodehTaEmrozMashini']"").val(result.sumHektarKeshtShodehTaEmrozMashini);

                        $('#sumSumHektarDastiMashiniEmroz').html(result.sumSumHektarDastiMashiniEmroz);
                        $(""input[name='sumSumHektarDastiMashiniEmroz']"").val(result.sumSumHektarDastiMashiniEmroz);

                        $('#sumSumHektarDastiMashiniiTaEmroz').html(result.sumSumHektarDastiMashiniiTaEmroz);
                        $(""input[name='sumSumHektarDastiMashiniiTaEmroz']"").val(result.sumSumHektarDastiMashiniiTaEmroz);


                        $('#sumCountBandelKeshtShodeTaEmroz').html(result.sumCountBandelKeshtShodeTaEmroz);
                        $(""input[name='sumCountBandelKeshtShodeTaEmroz']"").val(result.sumCountBandelKeshtShodeTaEmroz);

                        $('#sumCountGhalamehDastiFaroTaEmroz').html(result.sumCountGhalamehDastiFaroTaEmroz);
                        $(""input[name='sumCountGhalamehDastiFaroTaEmroz']"").val(result.sumCountGhalamehDastiFaroTaEmroz);

                        $('#sumCountGhalamehMashiniFaroTaEmroz').html(result.sumCountGhalamehMashiniFaroTaEmroz);
                        $(""input[name='sumCountGhalamehMashiniFaroTaEmroz']"").val(result.sumCountGhalamehMashiniFaroTaEmroz);

                        $('#sumCountTreili10TonGhalameDasti_KestShodeTaEmroz').html(result.sumCountTreili10TonGhalameDasti_KestShodeTaEmroz);
                        $(""input[name='sumCountTreili10TonGhalameDasti_KestShodeTaEmroz']"").val(result.sumCountTreili10TonGhalameDasti_KestShodeTaEmroz);

                        $('#sumCountTreili5TonGhalameDasti_KestShodeTaEmroz').html(result.sumCountTreili5TonGhalameDasti_KestShodeTaEmroz);
                        $(""input[name='sumCountTreili5TonGhalameDasti_KestShodeTaEmroz']"").val(result.sumCountTreili5TonGhalameDasti_KestShodeTaEmroz);

                        $('#sumCountTreili10TonGhalameMashini_KestShodeTaEmroz').html(result.sumCountTreili10TonGhalameMashini_KestShodeTaEmroz);
                        $(""input[name='sumCountTreili10TonGhalameMashini_KestShodeTaEmroz']"").val(result.sumCountTreili10TonGhalameMashini_KestShodeTaEmroz);

                        $('#sumCountTreili5TonGhalameMashini_KestShodeTaEmroz').html(result.sumCountTreili5TonGhalameMashini_KestShodeTaEmroz);
                        $(""input[name='sumCountTreili5TonGhalameMashini_KestShodeTaEmroz']"").val(result.sumCountTreili5TonGhalameMashini_KestShodeTaEmroz);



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
                                    .val(result.operationList[i].id).text(result.operationList[i].cname));

                                $('#opidVariteh').append($(""<option></option>"")
                                    .val(result.operationList[i].id).text(result.operationList[i].cname1));

                                $('#opidSen').append($(""<option></option>"")
                                    .val(result.operationList[i].id).text(result.operationList[i].cname2));

                                $('#opidNameBlook').append($(""<option></option>"")
                                    .val(result.operationList[i].id).text(result.operationList[i].cname3));

                                $('#opidNameOffice').append($(""<option></option>"")
                                    .val(result.operationList[i].id).text(result.operationList[i].cname4));

                                $('#opidStatus').append($(""<option></option>"")
                                    .val(result.operationList[i].id).text(result.operationList[i].cname5));



                            });

                        }



                    }
                });


                $('#divZirOpration').removeClass('hidden');
            }


            $(""#sltMazraee"").on('change', function (e) {
                if ($(""#sltMazraee"").prop('selectedIndex') == 0) {
                    $('#divZirOpration').addClass('hidden');



                }
                else {
                    n();
                }





                $(""#HamlTreiliDaronMazraeeKeshtBatraktor"").on('input', function (e) {
              /*      alert('نمونه');*/

                    n();
                });

                $(""#PaksaziTreili"").on('input', function (e) {
                    /*      alert('نمونه');*/

                    n();


                });
                $(""#HamlTraileAzMazraeeTaheeGhalamehBeMazraeeKeshtBaTraktor"").on('input', function (e) {
                    /* alert('نمونه');*/

                    n();
                });
                $(""#EjareeBahaTraktor"").on('input', function (e) {
                /* alert('نمونه');*/

                    n();
                });

                $(""#HektarKeshtShodehEmroz"").on('input', function (e) {


                    n();
                });
                $(""#HektarKeshtShodehEmrozMashini"").on('input', function (e) {


                    n();
                });
                $(""#Padash"").on('input', function (e) {


                    n();
                });
                $(""#jarimeh"").on('input', function (e) {


                    n();
                });
                $(""#CountBandelKeshtShodeEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountGhalamehDastiFaroEmroz"").on('input', function (e) {


                    n();
                });

                $(""#CountGhalamehMashiniFaroEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreili10TonGhalameDasti_KestShodeEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreili5TonGhalameDasti_KestShodeEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreili10TonGhalameMashini_KestShodeEmroz"").on('input', function (e) {


                    n();
                });
                $(""#CountTreili5TonGhalameMashini_KestShodeEmroz"").on('input', function (e) {


                    n();
                });
            });

    </script>



    <script>

        $(document).ready(function () {



            $("".numclass"").keyup(function (e) {
                //alert('123');
                $(this).val($(this).val().replace(/[\/]/g, '.'));
            });


            $(""#userfullnameTaheehGhalameh"").autocomplete({
                source: function (request, response) {
                    $.getJSON(""/AdminArea/Kesht/SearchInPeymankarTaheehGhalameh"", {
                        term: $(""#userfullnameTaheehGhalameh"").val().trim()
                    },
                        response)
                },
                select: function (e, u) {
                    var uid = u.item;
                    /*  alert(uid.id);*/
                    $(""#PeymankarNameTaheeGhalameh"").val(uid.id);

                },
                minLength: 2,
            });
        });
    </script>

");
            // The planting contractor lookup. On select, all five panels 56 to 60 are hidden first
            // and then only the one named by the item's idoperation is shown; for example,
            // idoperation 58 shows #divopertion58. An idoperation outside 56 to 60 matches no
            // panel, so every panel stays hidden. The item's id, idmony and idoperation then go
            // into hidden fields. OpertionChartID is the value n() later posts as idgetidOpration,
            // so a contractor must be chosen before the totals request carries an operation.
            WriteLiteral(@"



    <script>

        $(document).ready(function () {
            $(""#userfullnameKeshtGhalameh"").autocomplete({
                source: function (request, response) {
                    $.getJSON(""/AdminArea/Kesht/SearchInPeymankarKeshtGhalameh"", {
                        term: $(""#userfullnameKeshtGhalameh"").val().trim()
                    },
                        response)
                },
                select: function (e, u) {
                    var uid = u.item;
                    /*  alert(uid.id);*/
                    //console.log('u>> ', u);

                    //alert(JSON.stringify(u));

                    $(""#divopertion56"").css('display', 'none');
                    $(""#divopertion57"").css('display', 'none');
                    $(""#divopertion58"").css('display', 'none');
                    $(""#divopertion59"").css('display', 'none');
                    $(""#divopertion60"").css('display', 'none');

                    $(""#divopertion"" + uid.idoperation).css('display', 'block');

                    //if (uid.idoperation == 56)
                    //    $(""#divopertion56"").css('display', 'block');



                    $(""#PeymankarIDKeshtDasti"").val(uid.id);
                    $(""#IDMonyGharadad"").val(uid.idmony);
                    $(""#OpertionChartID"").val(uid.idoperation);

                },
                minLength: 2,
            });
        });
    </script>


");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
