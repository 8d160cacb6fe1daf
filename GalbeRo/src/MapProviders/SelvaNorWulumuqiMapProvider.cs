/*
 * Serves map tiles from a fixed HTTP address pattern through one shared provider object.
 * GetTileImage has GetTileUrl build the image-layer address from zoom and tile indices, then
 * fetches it with the inherited HTTP loader. Id, Name and CnName return constant values.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorWulumuqiMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// Set once by the static constructor, which runs before the type is first used, so every
        /// caller shares this one instance.
        /// </summary>
        public static readonly SelvaNorWulumuqiMapProvider Instance;

        readonly Guid _id = new Guid("FD5ABCDC-D46D-46D8-B638-D80D91850D34");

        /// <summary>
        /// Arguments fill in as zoom {0}, X {1}, Y {2}, so the path reads Y/zoom/X: X=4, Y=7,
        /// zoom=6 gives .../3dtile/7/6/4.JPG.
        /// </summary>
        readonly string _tileUrlFormat = "http://a.tiles.zhengxing.bigemap.cn/ican/?zxmap/dywlmqgg/3dtile/{2}/{0}/{1}.JPG";
        readonly string _terrainFormat = "http://a.tiles.zhengxing.bigemap.cn/ican/?zxmap/dywlmqgg/3dter/{2}/{0}/{1}.JPG";
        static SelvaNorWulumuqiMapProvider()
        {
            Instance = new SelvaNorWulumuqiMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return "SelvaNorWulumuqi3DMap"; }
        }

        public override string CnName
        {
            get { return "乌鲁木齐在线地图"; }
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
            // A null key, or any key other than the two matched, gives an empty string; keys must
            // match exactly, including case.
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
