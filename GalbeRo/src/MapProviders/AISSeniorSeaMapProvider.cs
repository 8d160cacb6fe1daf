/*
 * Singleton AIS sea tile provider: it takes the inherited UrlFormat, replaces three tokens with
 * tile X, tile Y and an inverted zoom, and fetches the tile over HTTP.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class AISSeniorSeaMapProvider : AISSeaMapProviderBase
    {
        public static readonly AISSeniorSeaMapProvider Instance;

        /// <summary>
        /// new Guid throws FormatException if the decoded text is not a valid GUID, and that would
        /// surface from the static constructor as a TypeInitializationException.
        /// </summary>
        private readonly Guid id = new Guid(Com.Upon83.K9MsTsCO8(@"M2JmZjdiMjktNjE3YS00NzQzLWE4NjEtMjRkZmU2MmJjYTVkDNcHLQm/hAXgk6b8gQ=="));

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        private readonly string name = Com.Upon83.BjTzx15yL4qJr(@"Ii7viICSi7eoILSQGrHD0F3fVjOeg4abmty5ir4rfx7ldNHz1lTmScxq2yCSNo/EUtosMoT7d24PTk5qt/XZS+7b");

        public override string Name
        {
            get
            {
                return name;
            }
        }

        private readonly string cnName = Com.Upon83.G5Vz4jhAXt2qQ(@"Yrg746gWwNTQUHRLw6c=");
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        static AISSeniorSeaMapProvider()
        {
            Instance = new AISSeniorSeaMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Zoom is sent inverted as 17 - zoom, so zoom 5 gives 12, zoom 17 gives 0, and zoom 18
            // would give -1.
            string url = UrlFormat

                .Replace(Com.Upon83.Ktuz6dEnE(@"smSmMEDIsn+dD7+g63TO"), pos.X.ToString())

                .Replace(Com.Upon83.Ktuz6dEnE(@"QgOlN7LPFrcKRctnKn5mfw=="), pos.Y.ToString())

                .Replace(Com.Upon83.Ktuz6dEnE(@"WJ/KBW7dL0rxdrdRDcPIaQ=="), ((17 - zoom))
                .ToString());

            var m = GetTileImageUsingHttp(url);

            return m;
        }
    }
}
