/*
 * Builds a fixed list of ID and title pairs whose Persian titles name the fields a search can
 * filter on, such as farm name, sender name, received date and document number. Nothing is cached,
 * so each call returns a new list from an instance.
 */
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.StaticClassValue
{
    public class RecievedReferAbyariSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<RecievedReferAbyariSearchTypeModel> GetRecievedReferAbyariTypeModel()
        {
            // IDs run 0 to 6 in order, and ID 0 holds a select prompt rather than a field.
            return new List<RecievedReferAbyariSearchTypeModel>()
            {
                new RecievedReferAbyariSearchTypeModel(){ID=0,Title="---انتخاب---"},
                new RecievedReferAbyariSearchTypeModel(){ID=1,Title="عملیات" },
                new RecievedReferAbyariSearchTypeModel(){ID=2,Title="نام مزرعه" },
                new RecievedReferAbyariSearchTypeModel(){ID=3,Title="نام ایجاد کننده" },
                new RecievedReferAbyariSearchTypeModel(){ID=4,Title="نام ارسال کننده" },
                new RecievedReferAbyariSearchTypeModel(){ID=5,Title="تاریخ دریافت" },
                new RecievedReferAbyariSearchTypeModel(){ID=6,Title="شماره سند" },

            };
        }
    }

}
