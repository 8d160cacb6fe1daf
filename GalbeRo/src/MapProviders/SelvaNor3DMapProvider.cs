/*
 * Declares two abstract map-provider bases and four city providers derived from the online base.
 * Each base holds a read-only static URL template that its static constructor sets once. Each city
 * provider exposes a single shared Instance that its own static constructor builds. Every property
 * and tile method shown returns null or Guid.Empty, so the only live state is the static template
 * text and the singleton instances.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public abstract partial class SelvaNor3DOnlineMapProviderBase:GalbeRoProvider 
    {
        /// <summary>
        /// Each base class owns its own copy. Every city provider below derives from this online
        /// base, so all of them share this address, not the one in SelvaNor3DMapProviderBase.
        /// </summary>
        public static readonly string UrlFormat = null;
        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Parameterless and empty, so it adds no setup beyond the GalbeRoProvider constructor;
        /// city constructors chain to it implicitly.
        /// </summary>
        public SelvaNor3DOnlineMapProviderBase()
        {
        }

        /// <summary>
        /// Returns null, so code reading Projection from any city provider gets null rather than a
        /// projection object.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null rather than an array, even an empty one, so callers iterating Overlays must
        /// check for null first.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return null;
            } 
        }

        /// <summary>
        /// Runs once, before the type is first used and after the null field initializer, so
        /// UrlFormat holds this template from then on; being readonly, it can be assigned only
        /// here.
        /// </summary>
        static SelvaNor3DOnlineMapProviderBase()
        {
            UrlFormat = "http://upd.eduship.com.cn/sydd/Server/PyramidServer.aspx?mapId=20200424094221";
        }
    }

    public abstract class SelvaNor3DMapProviderBase:GalbeRoProvider 
    {
        /// <summary>
        /// None of the four city providers derives from this base, so this template is reached only
        /// by naming SelvaNor3DMapProviderBase.UrlFormat directly.
        /// </summary>
        public static readonly string UrlFormat = null;
        private GalbeRoProvider[] overlays;

        public SelvaNor3DMapProviderBase()
        {
        }

        public override PureProjection Projection
        {
            get
            {
                return null;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return null;
            } 
        }

        /// <summary>
        /// Same pattern as the online base: the null initializer runs first, then this body
        /// replaces it with this class's template.
        /// </summary>
        static SelvaNor3DMapProviderBase()
        {
            UrlFormat = "http://upd.eduship.com.cn/sydd/Server/PyramidServer.aspx?mapId=20210621195020";
        }
    }

    /// <summary>黄山地图在线</summary>	
    public class SelvaNorHuangshanMapProvider:SelvaNor3DOnlineMapProviderBase 
    {
        /// <summary>
        /// Builds the shared Instance; creating it runs the online base's static constructor before
        /// any base constructor code, so UrlFormat is already set once Instance exists.
        /// </summary>
        static SelvaNorHuangshanMapProvider()
        {
            Instance = new SelvaNorHuangshanMapProvider();
        }

        /// <summary>
        /// Returns Guid.Empty, the same value the other three city providers return, so Id alone
        /// does not tell these providers apart.
        /// </summary>
        public override System.Guid Id
        {
            get  
            {
                return Guid.Empty;  
            }        
        }


        public override string Name
        {
            get
            {
                return null;
            } 
        }

        /// <summary>
        /// Returns null like Name, so neither name property supplies display text.
        /// </summary>
        public override string CnName
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Assigned only in the static constructor, and readonly keeps it fixed; the public
        /// constructor still lets callers create further, separate instances.
        /// </summary>
        public static readonly SelvaNorHuangshanMapProvider Instance;
        private readonly System.Guid id;

        private readonly string name;

        private readonly string cnName;

        /// <summary>
        /// Returns null for every pos and zoom, so a caller asking this provider for a tile always
        /// receives null instead of an image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return null;
        }

        /// <summary>
        ///     <para name="classify">Constructor</para>
        /// </summary>	
        public SelvaNorHuangshanMapProvider()
        {
        }
    }
    /// <summary>马鞍山地图</summary>	
    public class SelvaNorMaanshanMapProvider:SelvaNor3DOnlineMapProviderBase 
    {
        /// <summary>
        /// Same singleton setup as the Huangshan provider: the first use of the type creates
        /// Instance once.
        /// </summary>
        static SelvaNorMaanshanMapProvider()
        {
            Instance = new SelvaNorMaanshanMapProvider();
        }

        public override System.Guid Id
        {
            get  
            {
                return Guid.Empty;  
            }        
        }


        public override string Name
        {
            get
            {
                return null;
            } 
        }

        public override string CnName
        {
            get
            {
                return null;
            }
        }
        public static readonly SelvaNorMaanshanMapProvider Instance;
        private readonly System.Guid id;

        private readonly string name;

        private readonly string cnName;

        /// <summary>
        /// Like the Huangshan provider, it returns null for any tile position and zoom.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return null;
        }

        /// <summary>
        ///     <para name="classify">Constructor</para>
        /// </summary>	
        public SelvaNorMaanshanMapProvider()
        {
        }
    }
    /// <summary>定西地图</summary>	
    public class SelvaNorDingxiMapProvider:SelvaNor3DOnlineMapProviderBase 
    {
        /// <summary>
        /// Builds Dingxi's single Instance when the type is first used; the base template is set
        /// before this instance's constructor body runs.
        /// </summary>
        static SelvaNorDingxiMapProvider()
        {
            Instance = new SelvaNorDingxiMapProvider();
        }

        public override System.Guid Id
        {
            get  
            {
                return Guid.Empty;  
            }        
        }


        public override string Name
        {
            get
            {
                return null;
            } 
        }

        public override string CnName
        {
            get
            {
                return null;
            }
        }
        public static readonly SelvaNorDingxiMapProvider Instance;
        private readonly System.Guid id;

        private readonly string name;

        private readonly string cnName;

        /// <summary>
        /// Returns null for every request, so the position and zoom values are not read.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return null;
        }

        /// <summary>
        ///     <para name="classify">Constructor</para>
        /// </summary>	
        public SelvaNorDingxiMapProvider()
        {
        }
    }
    /// <summary>莆田地图</summary>	
    public class SelvaNorPutianMapProvider:SelvaNor3DOnlineMapProviderBase 
    {
        /// <summary>
        /// Creates Putian's shared Instance once, following the same order as the other city
        /// providers.
        /// </summary>
        static SelvaNorPutianMapProvider()
        {
            Instance = new SelvaNorPutianMapProvider();
        }

        public override System.Guid Id
        {
            get  
            {
                return Guid.Empty;  
            }        
        }


        public override string Name
        {
            get
            {
                return null;
            } 
        }

        public override string CnName
        {
            get
            {
                return null;
            }
        }
        public static readonly SelvaNorPutianMapProvider Instance;
        private readonly System.Guid id;

        private readonly string name;

        private readonly string cnName;

        /// <summary>
        /// Returns null for any pos and zoom, matching the other three city providers.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return null;
        }

        /// <summary>
        ///     <para name="classify">Constructor</para>
        /// </summary>	
        public SelvaNorPutianMapProvider()
        {
        }
    }
}
