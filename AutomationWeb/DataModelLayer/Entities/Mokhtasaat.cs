/*
 * Stores a center point, a Khat value and box coordinates for one farm, all as strings.
 */
using System.ComponentModel.DataAnnotations;


namespace AutomationWeb.DataModelLayer.Entities
{

    public class Mokhtasaat
    {
        [Key]
        public int IDMoKhtasatMazaree { get; set; }
        
        /// <summary>
        /// IDMazraee has no navigation or ForeignKey attribute, so no relationship is mapped from
        /// this side.
        /// </summary>
        public int IDMazraee { get; set; }

        public string LatitudeMazraeeCenter { get; set; }
      
        public string LongitudeMazraeeCenter { get; set; }

        public string Khat { get; set; }

        public string LatitudeBox { get; set; }

        public string LongitudeBox { get; set; }
    }

    

}
