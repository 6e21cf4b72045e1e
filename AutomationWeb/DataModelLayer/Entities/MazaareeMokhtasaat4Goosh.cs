/*
 * Stores X and Y coordinate values as strings for an IDMazraee and NumberMazraee, with an Office
 * string; no relationship is declared.
 */
using System.ComponentModel.DataAnnotations;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class MazaareeMokhtasaat4Goosh
    {
        [Key]
        public int IDMokhtasaat4Goosh { set; get; }
        public string Office { set; get; }
        public int IDMazraee { set; get; }
        public string NumberMazraee { set; get; }
        public string X_Mokhtasaat4Goosh { set; get; }
        public string Y_Mokhtasaat4Goosh { set; get; }
    }
}
