/*
 * A polyline geometry whose Points return the list given at construction and whose GeoType is
 * always Polyline.
 */
using System.Collections.Generic;

namespace GalbeRo.CommonTypes 
{
    public class Polyline : Geometry
    {
        private List<Point2D> myPoints;
        public override GeometryType GeoType
        {
            get { return GeometryType.Polyline; }
        }

        /// <summary>
        /// 点集合
        /// </summary>
        public override List<Point2D> Points
        {
            get { return myPoints; }
        }
        /// <summary>
        /// This constructor leaves myPoints null, and Points has no setter, so Points stays null.
        /// </summary>
        public Polyline()
        {
        }

        public Polyline(List<Point2D> points)
        {
            myPoints = points;
        }
    }
    
}
