/*
 * Plain latitude and longitude pair in doubles; as a class it is shared by reference, so two
 * holders of one object see each other's changes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public  class GeoPoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
