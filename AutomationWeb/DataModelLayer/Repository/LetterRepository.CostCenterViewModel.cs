/*
 * Nests a plain view-model class inside LetterRepository that carries three settable values: a
 * draft type, an office name and a string.
 */
using AutomationWeb.DataModelLayer.Services;

namespace AutomationWeb.DataModelLayer.Repository
{
    public partial class LetterRepository : ILetterRepository
    {

        #region mygraph_sarchart
        public partial class MarkazHazinehViewModel
        {

            /// <summary>
            /// A byte holds only values 0 through 255.
            /// </summary>
            public byte DraftType { get; set; }
            public string OfficeName { get; set; }
            public string fullobject { get; set; }
        }
        #endregion
    }
}
