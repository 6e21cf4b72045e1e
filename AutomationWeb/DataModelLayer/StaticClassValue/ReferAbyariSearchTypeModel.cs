/*
 * Supplies the same kind of ID and title list as the received variant above, but IDs 4 and 5 name
 * the recipient and the referral date instead of the sender and the received date.
 */
using System.Collections.Generic;

namespace AutomationWeb.DataModelLayer.StaticClassValue
{
    public class ReferAbyariSearchTypeModel
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public List<ReferAbyariSearchTypeModel> GetReferAbyariTypeModel()
        {
            // Each call builds a new list, so a caller that edits its copy leaves other callers'
            // lists unchanged.
            return new List<ReferAbyariSearchTypeModel>()
            {
                new ReferAbyariSearchTypeModel(){ID=0,Title="---انتخاب---"},
                new ReferAbyariSearchTypeModel(){ID=1,Title="عملیات" },
                new ReferAbyariSearchTypeModel(){ID=2,Title="نام مزرعه" },
                new ReferAbyariSearchTypeModel(){ID=3,Title="نام ایجاد کننده" },
                new ReferAbyariSearchTypeModel(){ID=4,Title="نام گیرنده" },
                new ReferAbyariSearchTypeModel(){ID=5,Title="تاریخ ارجاع" },
                new ReferAbyariSearchTypeModel(){ID=6,Title="شماره سند" },




            };
        }
    }
}
