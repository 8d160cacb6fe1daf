/*
 * Supplies Baidu satellite tiles through one shared instance. The base class answers the tiles it
 * returns an image for. Every other tile is fetched over HTTP from an address built from a server
 * number, the tile position, the zoom and Version.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Baidu satellite images, on Baidu's tile grid.
    /// </summary>
    public class BaiduSatelliteMapProvider : BaiduMapProviderBase
    {
        public static readonly BaiduSatelliteMapProvider Instance = new BaiduSatelliteMapProvider();

        public static readonly string SatelliteUrlFormat = "http://shangetu{0}.map.bdimg.com/it/u=x={1};y={2};z={3};v={4};type=sate&fm=46";

        /// <summary>
        /// A public, changeable field: Name, CnName and every tile address read it on each call, so
        /// changing it changes all three.
        /// </summary>
        public string Version = ConstVar.BAIDU_VER_SATELLITE;

        readonly Guid id = new Guid("E3A1B7C4-5D2F-4B9A-8C61-7F0E2D4A9B38");

        BaiduSatelliteMapProvider()
        {
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return "Baidu卫星图(无坐标偏移)" + Version + "版"; }
        }

        public override string CnName
        {
            get { return "百度卫星图(无坐标偏移 " + Version + "版)"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Tiles outside Baidu's grid are handled by the base.
            PureImage outside = base.GetTileImage(pos, zoom);
            if (outside != null)
            {
                return outside;
            }
            // Fills the format's slots in order: server, x, y, zoom, version.
            return GetTileImageUsingHttp(string.Format(SatelliteUrlFormat, GetServerNum(pos, maxServer), pos.X, pos.Y, zoom, Version));
        }
    }
}
