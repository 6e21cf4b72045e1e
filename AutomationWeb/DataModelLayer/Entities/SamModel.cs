/*
 * Stock record for one Sam item holding input, output and on-hand quantities, a unit id, and
 * string dates and types. It declares no relationships.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{  public  class Sam
    {
          [Key]
          public int SamID { get; set; }
          public string SamName { get; set; }
          public string KalaCode { get; set; }
          public int IDVahed { get; set; }
          /// <summary>
          /// MizanInput, MizanOutput and Mojody are stored independently, and Mojody is not
          /// computed from the other two here, so writers set each one.
          /// </summary>
          public int MizanInput { get; set; }
          public int MizanOutput { get; set; }
          public int Mojody { get; set; }
          public string DateCreate { get; set; }
          public string Year { get; set; }
          public string NoeeMohasbeh { get; set; }
          public int Tartib { get; set; }
          public string NoeeSam { get; set; }
    }
}
