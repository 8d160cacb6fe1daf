/*
 * Holds a KML placemark's name, style URL, description and geometry, each a plain get/set property
 * with no checks, so any of them may stay null.
 */
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.CommonTypes
{
    public class KmlPlaceMark
    {
        private string name;
        private string styleUrl;
        private string description;
        private GalbeRo.CommonTypes.Geometry geometry;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string StyleUrl
        {
            get { return styleUrl; }
            set { styleUrl = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The geometry type is the one from GalbeRo.CommonTypes, written out in full.
        /// </summary>
        public GalbeRo.CommonTypes.Geometry Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }
    }
}
