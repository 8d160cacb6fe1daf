/*
 * Reuses the tile requests of its TiandituAnnoMapProvider4326 base and only blocks zoom level 6.
 * The static constructor does nothing but create the shared Instance. Overlays lists the
 * Heilongjiang provider without annotation before this one and caches that array after the first
 * read.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;
using System.Windows;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-黑龙江电子地图提供者
    /// </summary>
    public class TiandituHeilongjiangMapProvider : TiandituAnnoMapProvider4326
    {
        public static readonly TiandituHeilongjiangMapProvider Instance;


        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;


        static TiandituHeilongjiangMapProvider()
        {

            Instance = new TiandituHeilongjiangMapProvider();

        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // Built once; every later read returns the same array instance.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] 
					{ 
						TiandituHeilongjiangWithoutAnnoMapProvider.Instance,
                        this
					};
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Zoom 6 yields null without calling the base class. Every other level, such as 5 or
            // 7, is handed to base.GetTileImage unchanged.
            if (zoom == 6)
            {
                return null;
            }
            return base.GetTileImage(pos, zoom);
        }
    }
}
