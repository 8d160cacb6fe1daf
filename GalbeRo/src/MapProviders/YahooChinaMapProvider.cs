/*
 * Fetches street map tiles from a fixed URL template with column, row and zoom filled in, exposed
 * through a single static Instance.
 */
using System;
namespace GalbeRo.MapProviders
{
    public class YahooChinaMapProvider : YahooMapProviderBase
    {
        public static readonly YahooChinaMapProvider Instance;
        public string Version;

        /// <summary>
        /// A fixed GUID, unlike the providers that call Guid.NewGuid, so Id stays the same across
        /// runs.
        /// </summary>
        private readonly Guid id = new Guid("A40A4B2D-65C6-5E92-CB5A-2B432CC7C9D0");
        private readonly string name = "YahooChinaMap";
        private readonly string cnname = "雅虎中国地图";
        static readonly string urlFormat;

        private YahooChinaMapProvider() { }
        static YahooChinaMapProvider()
        {
            // Placeholders take X, row Y and zoom in that order; the static constructor runs once,
            // before Instance is first read, so the template is set for every call.
            urlFormat = "http://maps.yimg.cn/image?v=3.07&t=m&x={0}&y={1}&z={2}";
            Instance = new YahooChinaMapProvider();
        }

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
            get { return cnname; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            var oo = GetTileImageUsingHttp(String.Format(urlFormat, pos.X, pos.Y, zoom));
            return oo;
        }

        private string GetEncString(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
