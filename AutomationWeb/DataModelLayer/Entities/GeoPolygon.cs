using System;
using System.Linq;

namespace AutomationWeb.DataModelLayer.Entities
{
    /// <summary>
    /// Holds polygon vertices in order; checkInside also joins the last vertex back to the first.
    /// </summary>
    public class GeoPolygon
    {
        private GeoPoint[] points;

        public GeoPolygon(GeoPoint[] p)
        {
            points = p;
        }

        /// <summary>
        /// Checks only the segment's bounding box, so it serves as an on-segment test only once
        /// direction has returned 0.
        /// </summary>
        bool onLine(GeoLine l1, GeoPoint p)
        {
            if(p.Latitude <= Math.Max(l1.P1.Latitude, l1.P2.Latitude)
            && p.Latitude >= Math.Min(l1.P1.Latitude, l1.P2.Latitude)
            && p.Longitude <= Math.Max(l1.P1.Longitude, l1.P2.Longitude)
            && p.Longitude >= Math.Min(l1.P1.Longitude, l1.P2.Longitude))
                return true;

            return false;
        }

        /// <summary>
        /// Cross product sign. E.g. a=(0,0), b=(1,0), c=(1,1) as (lat, lon) gives val=1, so 1.
        /// </summary>
        int direction(GeoPoint a, GeoPoint b, GeoPoint c)
        {
            double val = (b.Latitude - a.Latitude) * (c.Longitude - b.Longitude)
                        -(b.Longitude - a.Longitude) * (c.Latitude - b.Latitude);

            if (val == 0)
                return 0; //colinear
            else if (val < 0)
                return 2; //anti-clockwise
            else return 1; //clockwise
        }


        bool isIntersect(GeoLine l1, GeoLine l2)
        {
            int dir1 = direction(l1.P1, l1.P2, l2.P1); //(p1, p2, p3)
		    int dir2 = direction(l1.P1, l1.P2, l2.P2); //(p1, p2, p4)
		
		    int dir3 = direction(l2.P1, l2.P2, l1.P1); //(p3, p4, p1)
		    int dir4 = direction(l2.P1, l2.P2, l1.P2); //(p3, p4, p2)
		
		    //General Case 
		    if(dir1 != dir2 && dir3 != dir4)
			    return true; 

		    //when p1, p2 and p3 are colinear and 
		    //p3 lies on segment p1p2
		    if(dir1 == 0 && onLine(l1, l2.P1)) 
			    return true; 
		
		    //when p1, p2 and p4 are colinear and 
		    //p4 lies on segment p1p2
		    if(dir2 == 0 && onLine(l1, l2.P2)) 
			    return true; 
		
		    //when p3, p4 and p1 are colinear and 
		    //p1 lies on segment p3p4
		    if(dir3 == 0 && onLine(l2, l1.P1)) 
			    return true; 
		
		    //when p3, p4 and p2 are colinear and 
		    //p2 lies on segment p3p4
		    if(dir4 == 0 && onLine(l2, l1.P2)) 
			    return true; 
		
		    return false; 
        }

        /// <summary>
        /// Counts the sides crossed by a segment from p along its latitude to longitude 9999; an
        /// odd count means inside. An empty vertex array throws.
        /// </summary>
        public bool checkInside(GeoPoint p)
        {
            GeoLine extreme = new GeoLine { P1 = p, P2 = new GeoPoint { Longitude = 9999, Latitude = p.Latitude } }; 
		    int count = 0, i = 0; 
		    do
		    { 
			    GeoLine side = new GeoLine { P1 = points[i], P2 = points[(i + 1) % points.Length] }; 
			    if (isIntersect(side, extreme)) 
			    { 
                    //if p is colinear with the side
                    //return if p lies on the side
                    if(direction(side.P1, p, side.P2) == 0)
				        return onLine(side, p); 

				    count++; 
			    } 
			    // Wraps to 0 after the closing side, which ends the loop.
			    i = (i + 1) % points.Length; 
		    }while (i != 0);

            return count % 2 == 1;
        }

        /// <summary>
        /// True on any zero cross product and false on the first sign change; fewer than two
        /// vertices gives true.
        /// </summary>
        public bool IsInside(GeoPoint point)
        {
            var diff = points.Skip(1).Select((p, i) => 
                (point.Latitude-points[i].Latitude)*(p.Longitude-points[i].Longitude) - 
                (point.Longitude - points[i].Longitude)*(p.Latitude-points[i].Latitude)).ToList();

            if (diff.Any(p => p == 0))
                return true;

            for(int i = 1; i < diff.Count(); i++)
            {
                if (diff[i] * diff[i - 1] < 0)
                    return false;
            }
            return true;

        }
    }
}
