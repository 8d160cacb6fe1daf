/*
 * Declares seven SolarGIS tile providers, each built as a singleton. A private constructor blocks
 * outside construction, and a static constructor creates the single Instance the first time the
 * type is used, so all callers share one object per class. Each class keeps an English and a
 * Chinese display string in readonly fields and overrides Id, Name, CnName and GetTileImage from
 * SolarGISMapProviderBase. The five classes whose names end in Anno also declare an overlays field
 * and override Overlays.
 */
using System;
using System.Xml.Serialization;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Global horizontal layer provider; other code reaches it only through Instance.
    /// </summary>
    public class GlobalHorizontalMapProvider : SolarGISMapProviderBase
    {
        /// <summary>
        /// Set once by the static constructor; being readonly, it cannot be replaced with another
        /// object afterwards.
        /// </summary>
        public static readonly GlobalHorizontalMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS GlobalHorizontal";
        readonly string cnname = "SolarGIS水平面总辐射";
        /// <summary>
        /// Private so that Instance stays the only object of this class.
        /// </summary>
        private GlobalHorizontalMapProvider() { }

        /// <summary>
        /// The runtime runs this exactly once, before the type is first used, so Instance is
        /// already set when any caller reads it, even across threads.
        /// </summary>
        static GlobalHorizontalMapProvider()
        {

            Instance = new GlobalHorizontalMapProvider();
        }

        /// <summary>
        /// Guid is a value type, so each call hands the caller its own copy.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return new Guid();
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

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {

            return null;
        }

    }

    /// <summary>
    /// Population layer provider with the same singleton layout as GlobalHorizontalMapProvider. It
    /// adds no Overlays override, so Overlays resolves to whatever the base chain supplies.
    /// </summary>
    public class PopulationMapProvider : SolarGISMapProviderBase
    {
        public static readonly PopulationMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS Population";
        readonly string cnname = "SolarGIS人口分布";
        private PopulationMapProvider() { }
        /// <summary>
        /// Runs once on first use of the type, creating the shared Instance.
        /// </summary>
        static PopulationMapProvider()
        {
            Instance = new PopulationMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            return null;
        }

    }


    /// <summary>
    /// Annotation provider. Unlike the two classes above, it declares an overlays field and
    /// overrides Overlays.
    /// </summary>
    public class DirectNormalAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly DirectNormalAnnoMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS Anno";
        readonly string cnname = "SolarGIS标注";
        GalbeRoProvider[] overlays;

        private DirectNormalAnnoMapProvider() { }
        /// <summary>
        /// Runs once, before first use, so Instance is ready for every caller.
        /// </summary>
        static DirectNormalAnnoMapProvider()
        {
            Instance = new DirectNormalAnnoMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        /// <summary>
        /// Callers asking this provider for layers to draw on top get this getter's result instead
        /// of the base class's.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {

                return null;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            return null;
        }

    }

    /// <summary>
    /// Annotation provider for the global horizontal layer, with the same Instance, static
    /// constructor and Overlays layout as DirectNormalAnnoMapProvider.
    /// </summary>
    public class GlobalHorizontalAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly GlobalHorizontalAnnoMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS GlobalHorizontalAnno";
        readonly string cnname = "SolarGIS水平面总辐射标注";
        GalbeRoProvider[] overlays;

        private GlobalHorizontalAnnoMapProvider() { }

        /// <summary>
        /// Runs once on first use of the type; creating the object here keeps the private
        /// constructor the only path to it.
        /// </summary>
        static GlobalHorizontalAnnoMapProvider()
        {
            Instance = new GlobalHorizontalAnnoMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        /// <summary>
        /// Replaces the base Overlays for this class only; the other providers in this file keep
        /// their own getters.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {

                return null;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// Landscape annotation provider, laid out like the other Anno classes in this file.
    /// </summary>
    public class LandscapeAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly LandscapeAnnoMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS LandScapeAnno";
        readonly string cnname = "SolarGIS景观规划标注";
        GalbeRoProvider[] overlays;

        private LandscapeAnnoMapProvider() { }
        /// <summary>
        /// Runs once, before the type is first used, so Instance is never read while unset.
        /// </summary>
        static LandscapeAnnoMapProvider()
        {
            Instance = new LandscapeAnnoMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        /// <summary>
        /// Overrides the base Overlays, so this getter decides which layers callers stack on top of
        /// this one.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {

                return null;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            return null;
        }
    }

    /// <summary>
    /// Population annotation provider, the annotation counterpart of PopulationMapProvider, with
    /// its own singleton Instance.
    /// </summary>
    public class PopulationAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly PopulationAnnoMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS PopulationAnno";
        readonly string cnname = "SolarGIS人口分布标注";
        GalbeRoProvider[] overlays;

        private PopulationAnnoMapProvider() { }
        /// <summary>
        /// The runtime guarantees this runs once, so only one PopulationAnnoMapProvider object ever
        /// exists.
        /// </summary>
        static PopulationAnnoMapProvider()
        {
            Instance = new PopulationAnnoMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        /// <summary>
        /// Overrides the base Overlays; callers get this getter's result rather than the base
        /// class's.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {

                return null;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom) {
            return null;
        }

    }


    /// <summary>
    /// Temperature annotation provider, laid out like the other Anno classes in this file.
    /// </summary>
    public class TemperatureAnnoMapProvider : SolarGISMapProviderBase
    {
        public static readonly TemperatureAnnoMapProvider Instance;
        readonly Guid id = new Guid();
        readonly string name = "SolarGIS TemperatureAnno";
        readonly string cnname = "SolarGIS气温标注";
        GalbeRoProvider[] overlays;

        private TemperatureAnnoMapProvider() { }

        /// <summary>
        /// Runs once on first use of the type, creating the shared Instance before any caller can
        /// read it.
        /// </summary>
        static TemperatureAnnoMapProvider()
        {
            Instance = new TemperatureAnnoMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return new Guid();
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

        /// <summary>
        /// Overrides the base Overlays for this provider, like every other Anno class in this file.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {

                return null;
            }
        }

        /// <summary>
        /// Overrides the tile fetch declared by the base; it does not call the base version, so any
        /// inherited download logic is bypassed for this provider.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

    }


}
