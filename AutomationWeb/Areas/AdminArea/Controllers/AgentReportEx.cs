/*
 * Computes the great-circle distance in meters between two latitude/longitude points. It also
 * carries one summary row per mazraee of an agent's reports, with the report records behind that
 * row, for the dashboard table.
 */
using AutomationWeb.DataModelLayer.Entities;
using System;
using System.Collections.Generic;

namespace AutomationWeb.Areas.AdminArea.Controllers
{
    public class AgentReportEx
    {
        
            public string Name { get; set; }
            public string mzName { get; set; }

            public string Dist { get; set; }

            public string TimeIn { get; set; }

            public string From { get; set; }
            public string To { get; set; }
            public string UserId { get; set; }

            public List<AgentReport> Records { get; set; }


        /// <summary>
        /// Uses the spherical law of cosines: the central angle in degrees times 60 times 1.1515
        /// gives miles, then kilometers, then meters. One degree of latitude along a meridian gives
        /// about 111,189 m.
        /// </summary>
        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            double lat1_rad = (Math.PI * lat1) / 180.0;
            double lat2_rad = (Math.PI * lat2) / 180.0;
            double theta = lon1 - lon2;
            double theta_rad = (Math.PI * theta) / 180.0;

            double dist = Math.Sin(lat1_rad) * Math.Sin(lat2_rad) + Math.Cos(lat1_rad) * Math.Cos(lat2_rad) * Math.Cos(theta_rad);

            // Rounding can push the cosine just past 1 for identical points, and Acos would then
            // return NaN, so the value is clamped to [-1, 1].
            dist = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dist)));
            dist = (dist * 180) / Math.PI; // Radians to degrees
            dist = dist * 60 * 1.1515;
            dist = dist * 1.609344;       // Miles to KiloMeter

            return (dist * 1000.0);
        }
    }
}
