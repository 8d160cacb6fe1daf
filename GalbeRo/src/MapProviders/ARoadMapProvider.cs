/*
 * A provider with a shared Instance, a fixed id, an empty Name and a Chinese display name. Each
 * tile is fetched over HTTP from an address built from the tile's position and zoom.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ARoadMapProvider : AMapProviderBase
    {
        public static readonly ARoadMapProvider Instance = new ARoadMapProvider();

        readonly Guid id = new Guid();

        readonly string name = "";
        readonly string cnName = "A道路地图";

        #region AMapProviderBase 成员

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        /// <summary>
        /// The road tile in the street map's style "8", from the road servers (wprd0n).
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The URL template gets six arguments in this order: "rd", the server number, "8", X,
            // Y and zoom. The server number comes from GetServerNum with the position and
            // maxServer. The finished address goes to GetTileImageUsingHttp.
            return GetTileImageUsingHttp(string.Format(ConstVar.AMAP_ROAD_URL, "rd", GetServerNum(pos, maxServer), "8", pos.X, pos.Y, zoom));
        }

        #endregion
    }
}
