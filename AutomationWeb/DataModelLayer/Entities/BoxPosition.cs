/*
 * Plain name plus latitude/longitude pair, with no key or relationships.
 */
namespace AutomationWeb.DataModelLayer.Entities
{
    public class BoxPosition
    {
        public string Name { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
