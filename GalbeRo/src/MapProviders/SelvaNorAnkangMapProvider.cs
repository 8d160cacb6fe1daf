/*
 * Serves map tiles from a fixed HTTP address pattern through one shared provider object.
 * GetTileImage asks GetTileUrl for the image layer, which puts the zoom and tile indices into a
 * format string, and passes the address to the inherited HTTP loader. Id, Name and CnName return
 * constant values.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorAnkangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// Assigned once by the static constructor, which the runtime runs before the type is first
        /// used, so all callers share this object.
        /// </summary>
        public static readonly SelvaNorAnkangMapProvider Instance;

        readonly Guid _id = new Guid("FD5ABCDC-D46D-46D8-B638-D80D91850D49");

        /// <summary>
        /// Arguments fill in as zoom {0}, X {1}, Y {2}, so the path reads Y/zoom/X: X=5, Y=7,
        /// zoom=3 gives .../3dtile/7/3/5.JPG.
        /// </summary>
        readonly string _tileUrlFormat = "http://a.tiles.zhengxing.bigemap.cn/ican/?zxmap/dyakgg/3dtile/{2}/{0}/{1}.JPG";
        readonly string _terrainFormat = "http://a.tiles.zhengxing.bigemap.cn/ican/?zxmap/dyakgg/3dter/{2}/{0}/{1}.JPG";
        static SelvaNorAnkangMapProvider()
        {
            Instance = new SelvaNorAnkangMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return "SelvaNorAnkang3DMap"; }
        }

        public override string CnName
        {
            get { return "安康在线地图"; }
        }

        /// <summary>
        /// The image layer ("TileZh") of GetTileUrl, which also gives the terrain ("Demz").
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(GetTileUrl(pos, zoom, "TileZh"));
        }

        private string GetTileUrl(GPoint pos, int zoom, string layer)
        {
            // A null key, or any key other than the two matched, gives an empty string; matching
            // is exact and case-sensitive.
            if (layer == null)
                return "";
            if (layer == "TileZh")
                return string.Format(this._tileUrlFormat, zoom, pos.X, pos.Y);
            if (layer == "Demz")
                return string.Format(this._terrainFormat, zoom, pos.X, pos.Y);
            return "";
        }
    }
}
