/*
 * Pairs an integer ID with a full-name string as a plain settable data carrier.
 */
using System.ComponentModel.DataAnnotations;


namespace AutomationWeb.DataModelLayer.Repository
{
    public class PeymankarFullNameViewModel
    {
        public int IDPeymankar { get; set; }
        public string FullNamePeymankar { get; set; }

        
    }
}
