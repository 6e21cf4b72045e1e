/*
 * Holds one agent's location fix: coordinates, the client's millisecond Unix time string, server
 * receipt time, display name, Persian date, a freshness flag and a report counter.
 */
using System;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    public class AgentPosition
    {
        
        public long  Id { get; set; }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Time { get; set; }
        public string DateP { get; set; }
        public DateTime Date { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }
        public string UserId { get; set; }

        public long Count { get; set; }
    }
}
