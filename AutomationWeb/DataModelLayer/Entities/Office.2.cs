/*
 * Office chart entry with a name, description, level and Ghaleb string. MazraeeAsli.IDOffice and
 * PeymankarUser.OfficeChartID point at its OfficeChartID key.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
     public class Office
     {
          [Key]
          public int OfficeChartID { get; set; }

          public string OfficeChartName { get; set; }

          public string OfficeChartDescrition { get; set; }

          public int OfficeChartLevel { get; set; }
          public string Ghaleb { get; set; }
     }
}
