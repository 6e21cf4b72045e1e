/*
 * Fixed option lists for filters and search boxes. Each class pairs an int ID with a display
 * Title, and has an instance method that builds a new hard-coded list of its own type. To call the
 * method, a caller needs an instance, whose own ID and Title the method ignores. IDs are only
 * positions inside one list: the same ID can carry different titles in different lists.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;


namespace AutomationWeb.DataModelLayer.StaticClassValue
{
    
    /// <summary>
    /// Operation-type choices for the project-control report: IDs 0 to 2, with ID 0 as the first
    /// entry.
    /// </summary>
    public class ReportControlProjehTypeModel
    {


        public int ID { get; set; }
        public string Title { get; set; }


        /// <summary>
        /// Builds a new list on each call, so a caller that edits the result does not change what
        /// later calls return.
        /// </summary>
        public List<ReportControlProjehTypeModel> GetReportControlProjehTypeModels()
        {
            return new List<ReportControlProjehTypeModel>() {

                    new ReportControlProjehTypeModel() { ID = 0, Title ="همه عملیات ها"},
                    new ReportControlProjehTypeModel() { ID = 1, Title ="دیسک آیش"},
                    new ReportControlProjehTypeModel() { ID = 2, Title ="شخم برگردان 1"}
            };

        }
    }

    /// <summary>
    /// Year choices. The ID is the position, not the year: ID 1 carries Title "1401", so code that
    /// needs the year must read Title, not ID.
    /// </summary>
    public class ReportControlProjehYearTypeModel
    {


        public int ID { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Adding a year means appending an entry with the next ID, 3, so the existing ID-to-year
        /// pairs stay the same.
        /// </summary>
        public List<ReportControlProjehYearTypeModel> GetReportControlProjehYearTypeModels()
        {
            return new List<ReportControlProjehYearTypeModel>() {

                   new ReportControlProjehYearTypeModel() { ID = 0, Title ="1400"},
                     new ReportControlProjehYearTypeModel() { ID = 1, Title ="1401"},
                     new ReportControlProjehYearTypeModel() { ID = 2, Title ="1402"}
            };

        }
    }



    /// <summary>
    /// Urgency choices, with IDs 0 to 3. A filter that receives an ID gets only the position within
    /// this list.
    /// </summary>
    public class ImmediatelyTypeModel
    {


        public int ID { get; set; }
        public string Title { get; set; }


        /// <summary>
        /// Returns four entries in a fixed order, with IDs 0 through 3.
        /// </summary>
        public List<ImmediatelyTypeModel> GetImmediatelyTypeModels()
        {
            return new List<ImmediatelyTypeModel>() {

                    new ImmediatelyTypeModel() { ID = 0, Title ="همه" },
                    new ImmediatelyTypeModel() { ID = 1, Title ="عادی" },
                    new ImmediatelyTypeModel() { ID = 2, Title ="فوری" },
                    new ImmediatelyTypeModel() { ID = 3, Title ="آنی" },
            };

        }
    }
    /// <summary>
    /// Search fields for the irrigation-status list: a placeholder at ID 0, then IDs 1 to 4. Its ID
    /// 2 and the irrigation search list's ID 2 have different titles.
    /// </summary>
    public class AbyariStatusSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<AbyariStatusSearchTypeModel> GetAbyariStatusTypeModel()
        {
            return new List<AbyariStatusSearchTypeModel>() {

                    new AbyariStatusSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new AbyariStatusSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new AbyariStatusSearchTypeModel() { ID = 2, Title ="فرستنده"},
                     new AbyariStatusSearchTypeModel() { ID = 3, Title ="تاریخ دریافت"},
                        new AbyariStatusSearchTypeModel() { ID = 4, Title ="شماره سند"}
            };

        }
    }

    /// <summary>
    /// Search fields for the manhole list: a placeholder at 0 and three fields, IDs 1 to 3.
    /// </summary>
    public class MenholSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<MenholSearchTypeModel> GetMenholSearchTypeModel()
        {
            return new List<MenholSearchTypeModel>() {

                    new MenholSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new MenholSearchTypeModel() { ID = 1, Title ="نام منهول"},
                     new MenholSearchTypeModel() { ID = 2, Title ="فرستنده"},
                     new MenholSearchTypeModel() { ID = 3, Title ="تاریخ دریافت"}
            };

        }
    }

    /// <summary>
    /// The same five titles in the same order as the pest, cutting and planting search lists. Each
    /// list is built separately, so changing one leaves the others as they are.
    /// </summary>
    public class TZBazoeeSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<TZBazoeeSearchTypeModel> GetTBazoeeTypeModel()
        {
            return new List<TZBazoeeSearchTypeModel>() {

                    new TZBazoeeSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new TZBazoeeSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new TZBazoeeSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new TZBazoeeSearchTypeModel() { ID = 3, Title ="فرستنده"},
                     new TZBazoeeSearchTypeModel() { ID = 4, Title ="تاریخ دریافت"}
            };

        }
    }

    /// <summary>
    /// The five-entry search list shared in content with the other three: ID 0 is the placeholder,
    /// and IDs 1 to 4 are fields.
    /// </summary>
    public class AfatSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<AfatSearchTypeModel> GetAfatTypeModel()
        {
            return new List<AfatSearchTypeModel>() {

                    new AfatSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new AfatSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new AfatSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new AfatSearchTypeModel() { ID = 3, Title ="فرستنده"},
                     new AfatSearchTypeModel() { ID = 4, Title ="تاریخ دریافت"}
            };

        }
    }

    /// <summary>
    /// Same titles and IDs as the pest and planting lists; the search code picks the field by the
    /// number alone.
    /// </summary>
    public class GhalamehSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<GhalamehSearchTypeModel> GetGhalamehTypeModel()
        {
            return new List<GhalamehSearchTypeModel>() {

                    new GhalamehSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new GhalamehSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new GhalamehSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new GhalamehSearchTypeModel() { ID = 3, Title ="فرستنده"},
                     new GhalamehSearchTypeModel() { ID = 4, Title ="تاریخ دریافت"}
            };

        }
    }

    /// <summary>
    /// Planting search fields, with IDs 0 to 4 in the shared order.
    /// </summary>
    public class KeshtSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<KeshtSearchTypeModel> GetKeshtTypeModel()
        {
            return new List<KeshtSearchTypeModel>() {

                    new KeshtSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new KeshtSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new KeshtSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new KeshtSearchTypeModel() { ID = 3, Title ="فرستنده"},
                     new KeshtSearchTypeModel() { ID = 4, Title ="تاریخ دریافت"}
            };

        }
    }

    /// <summary>
    /// The shared five entries plus ID 5. Only here and in the sent-items list does a fifth search
    /// field exist.
    /// </summary>
    public class AbyariSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<AbyariSearchTypeModel> GetAbyariTypeModel()
        {
            return new List<AbyariSearchTypeModel>() {

                    new AbyariSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new AbyariSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new AbyariSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new AbyariSearchTypeModel() { ID = 3, Title ="فرستنده"},
                     new AbyariSearchTypeModel() { ID = 4, Title ="تاریخ دریافت"},
                       new AbyariSearchTypeModel() { ID = 5, Title ="شماره سند"}
            };

        }
    }



    /// <summary>
    /// Search fields for sent irrigation items. IDs 0 to 2 and 5 have the same titles as the
    /// irrigation search list, but IDs 3 and 4 have other titles. Code that handles both lists by
    /// ID must treat 3 and 4 differently for each.
    /// </summary>
    public class SendAbyariSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<SendAbyariSearchTypeModel> GetSendAbyariTypeModel()
        {
            return new List<SendAbyariSearchTypeModel>() {

                    new SendAbyariSearchTypeModel() { ID = 0, Title ="---انتخاب---"},
                     new SendAbyariSearchTypeModel() { ID = 1, Title ="عملیات"},
                     new SendAbyariSearchTypeModel() { ID = 2, Title ="نام مزرعه"},
                     new SendAbyariSearchTypeModel() { ID = 3, Title ="نام گیرنده"},
                      new SendAbyariSearchTypeModel() { ID = 4, Title ="تاریخ ارسالی"},
                      new SendAbyariSearchTypeModel() { ID = 5, Title ="شماره سند"}
            };

        }
    }
}
