/*
 * Flat record of a named report at a latitude/longitude pair, with a user id, a validity flag and
 * mz id/name; the date is a DateTime while the time is a separate string.
 */
using System;

namespace AutomationWeb.DataModelLayer.Entities
{
    public class AgentReport
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Time { get; set; }
        public string UserId { get; set; }
        public long Id { get; set; }

        public bool IsValid { get; set; }

        public int mzId { get; set; }
        public string mzName { get; set; }
    }
}
