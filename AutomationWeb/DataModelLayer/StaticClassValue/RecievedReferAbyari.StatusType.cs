/*
 * Supplies the fixed set of search-criterion choices for a status search: six ID/Title pairs, the
 * first a select prompt with ID 0 and the rest numbered 1 to 5. The list comes from an instance
 * method, so a caller creates an instance through the empty constructor and then calls
 * GetRecievedReferAbyariStatusTypeModel.
 */
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.StaticClassValue
{
    public class RecievedReferAbyariStatusSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Builds a new list on every call, so changes a caller makes to one result never reach the
        /// next one.
        /// </summary>
        public List<RecievedReferAbyariStatusSearchTypeModel> GetRecievedReferAbyariStatusTypeModel()
        {
            return new List<RecievedReferAbyariStatusSearchTypeModel>()
            {
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    // IDs run 0 to 5 in list order, so an entry's index in the returned list
                    // equals its ID.
                    ID=0,
                Title="---انتخاب---"
                },
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    ID=1,
                Title="عملیات"
                },
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    ID=2,
                Title="نام ایجاد کننده"
                },
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    ID=3,
                Title="نام ارسال کننده"
                },
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    ID=4,
                Title="تاریخ دریافت"
                },
                new RecievedReferAbyariStatusSearchTypeModel
                {
                    ID=5,
                Title="شماره سند"
                }
            };
        }
        public RecievedReferAbyariStatusSearchTypeModel()
        {

        }
    }
}
