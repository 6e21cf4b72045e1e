/*
 * Plain pair of GeoPoint references, P1 and P2, both null until set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class GeoLine
    {
        public GeoPoint P1 { get; set; }
        public GeoPoint P2 { get; set; }
    }
}
