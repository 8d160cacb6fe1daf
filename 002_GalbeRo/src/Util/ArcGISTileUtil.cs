using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AGS;

namespace GalbeRo.Util
{
    public static class ArcGISTileUtil
    {
        /// <summary>
        /// Both readers return null for every input, so callers must handle a null tiling scheme.
        /// </summary>
        public static ArcGISTilingSchema ReadTilingSchemeFromTPK(string path)
        {
            return  null;
        }

        public static ArcGISTilingSchema ReadTilingSchemeFromCache(string configXml)
        {
            return null;
        }
    }
}
