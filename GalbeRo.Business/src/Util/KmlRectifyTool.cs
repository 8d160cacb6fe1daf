/*
 * Offers six instance methods, each taking a SharpKml Geometry and named for a pair of coordinate
 * systems. Every one returns null whatever it is given, a null geo included, so a caller gets no
 * geometry back from any of them.
 */
#region using

using GalbeRo;
using SharpKml.Engine;
using SharpKml.Dom;
using Geometry = SharpKml.Dom.Geometry;
using Placemark = SharpKml.Dom.Placemark;
using Vector = SharpKml.Base.Vector;

#endregion

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// Has no fields, so any instance serves as well as another and calls cannot affect each other.
    /// </summary>
    public class KmlRectifyTool
    {
        #region WGS84转GCJ02
        public Geometry WGS84ListToGCJ02KmlGeo(Geometry geo)
        {
            return null;
        }
        #endregion

        #region GCJ02转WGS84
        public Geometry GCJ02ListToWGS84KmlGeo(Geometry geo, double recX = 0, double recY = 0)
        {
            return null;
        }
        #endregion

        #region WGS84转BD09
        public Geometry WGS84ListToBD09KmlGeo(Geometry geo)
        {
            return null;
        }
        #endregion

        #region BD09转WGS84
        public Geometry BD09ListToWGS84KmlGeo(Geometry geo)
        {
            return null;
        }
        #endregion

        #region GCJ02转BD09
        public Geometry GCJ02ListToBD09KmlGeo(Geometry geo)
        {
            return null;
        }
        #endregion

        #region BD09转GCJ02
        public Geometry BD09ListToGCJ02KmlGeo(Geometry geo)
        {
            return null;
        }
        #endregion
    }
}
