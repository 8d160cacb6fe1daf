using System.Collections.Generic;
using GalbeRo.Util;
using GalbeRo.WindowsForms;

namespace GalbeRo
{
    /// <summary>
    /// A set of points with their attributes, as read from a file (Excel, KML, shapefile) or
    /// gathered from a map layer or a POI search, together with how its markers are drawn and
    /// where the points came from. The import dialog fills it, the map tab draws it as a layer
    /// and the export dialog writes it out.
    /// </summary>
    public class FileEntity
    {
        /// <summary>
        /// The points, each with its attributes (name, address...).
        /// </summary>
        public List<PointLatLngWithProperty> Points { get; set; }

        /// <summary>
        /// The name of the file the points were read from, without its extension; the layer made
        /// from them takes this name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The icon the points' markers are drawn with.
        /// </summary>
        public GalbeRoMarkerGoogleType MarkerStyle { get; set; }

        /// <summary>
        /// When the markers show their attributes.
        /// </summary>
        public MarkerTooltipMode TooltipMode { get; set; }

        /// <summary>
        /// The coordinate system of the points (WGS84, GCJ-02 "Mars" or Baidu BD-09); the export
        /// dialog offers the corrections from it.
        /// </summary>
        public OffsetType OffsetType { get; set; }

        /// <summary>
        /// The keyword of the POI search the points came from; the export proposes it as the file
        /// name and the national-format export filters on it.
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// The province the points were searched in; used when an address names none.
        /// </summary>
        public string ProviceName { get; set; }

        /// <summary>
        /// The city the points were searched in; used when an address names none.
        /// </summary>
        public string CityName { get; set; }

        /// <summary>
        /// The district or county the points were searched in; addresses naming another one are
        /// left out of the national-format export.
        /// </summary>
        public string DistrictAndCountyName { get; set; }
    }
}
