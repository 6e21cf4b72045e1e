/*
 * Flat data holder with no behavior that keeps a record's center and box coordinates beside its
 * descriptive fields.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
   public class MazareeMokhtasat
    {
        public int IDMoKhtasatMazaree { get; set; }
        public int IDMazraee { get; set; }
        /// <summary>
        /// The coordinates are strings, so any numeric use needs parsing, and whether a comma or a
        /// dot is the decimal separator depends on the culture used; Hekter alone is a double.
        /// </summary>
        public string LatitudeMazraeeCenter { get; set; }

        public string LongitudeMazraeeCenter { get; set; }

        public string Khat { get; set; }
        public string LatitudeBox { get; set; }

        public string LongitudeBox { get; set; }
        public string NumberMazraee { get; set; }
        public string Name { get; set; }
        public string variteh { get; set; }

        public string Sen { get; set; }

        public double Hekter { get; set; }
        public string statusFeli { get; set; }

        public string statusGhabl { get; set; }
 
    }
}
