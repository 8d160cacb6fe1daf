/*
 * Defines six land-cover map providers, each a singleton built on ErdasApolloMapProviderBase. Each
 * class exposes its single object through a static Instance field that its static constructor
 * sets. Each object reports a fixed Guid, a Name and a CnName, where CnName holds the same text as
 * Name. Every GetTileImage override returns null for any tile position and zoom, so none of these
 * providers yields an image. The six classes differ only in their Guid and name strings, so a
 * change to the shared pattern has to be repeated in each one.
 */
using System;
using System.Windows;
using GalbeRo;
using SharpKml.Dom;

namespace GalbeRo.MapProviders
{
	/// <summary>
	/// Forest cover provider; its members follow the same layout the other five classes repeat.
	/// </summary>
	public class ErdasApolloForestMapProvider : ErdasApolloMapProviderBase
    {
        /// <summary>
        /// The only object of this class; it is set once, before any code first reads it.
        /// </summary>
        public static readonly ErdasApolloForestMapProvider Instance;

        /// <summary>
        /// Each of the six classes uses a different Guid, so Id tells the providers apart even
        /// though they share a base class.
        /// </summary>
        readonly Guid id = new Guid("854152B0-611F-433a-AF3E-5FBF164938A2");
        readonly string provider_Name = "Erdas Apollo 2012 Forest";
        readonly string provider_CnName = "Erdas Apollo 2012 Forest";

        /// <summary>
        /// Keeping the constructor private means Instance is the only way to obtain this provider.
        /// </summary>
        private ErdasApolloForestMapProvider() { }

        /// <summary>
        /// The runtime runs a static constructor once, before the first use of the class, so
        /// Instance is never seen unset.
        /// </summary>
        static ErdasApolloForestMapProvider()
        {
            Instance = new ErdasApolloForestMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        /// <summary>
        /// Returns the same string as Name, because both fields are set to identical text.
        /// </summary>
        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// Ignores pos and zoom and returns null for every request.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

	/// <summary>
	/// Grass cover provider with the same singleton layout as the forest class.
	/// </summary>
	public class ErdasApolloGrassMapProvider : ErdasApolloMapProviderBase
	{
		public static readonly ErdasApolloGrassMapProvider Instance;

        /// <summary>
        /// Must stay distinct from the other five Guids, or two providers would report the same Id.
        /// </summary>
        readonly Guid id = new Guid("32F23A00-9E4B-4a7a-8F0E-FEDAB768228A");
        readonly string provider_Name = "Erdas Apollo 2012 Grass";
        readonly string provider_CnName = "Erdas Apollo 2012 Grass";

		/// <summary>
		/// Private so that outside code cannot create a second grass provider.
		/// </summary>
		private ErdasApolloGrassMapProvider(){}
        
        static ErdasApolloGrassMapProvider()
        {
            Instance = new ErdasApolloGrassMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// Returns null for any tile, as every provider in this group does.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// Shrub cover provider; only its Guid and name text differ from the other classes.
    /// </summary>
    public class ErdasApolloShrubMapProvider : ErdasApolloMapProviderBase
    {
        public static readonly ErdasApolloShrubMapProvider Instance;

        readonly Guid id = new Guid("FA688F67-7AE9-4a79-B3CA-254CEA541D3A");
        readonly string provider_Name = "Erdas Apollo 2012 Shrub";
        readonly string provider_CnName = "Erdas Apollo 2012 Shrub";

        private ErdasApolloShrubMapProvider() { }

        /// <summary>
        /// Builds the single shrub provider on first use of the class.
        /// </summary>
        static ErdasApolloShrubMapProvider()
        {
            Instance = new ErdasApolloShrubMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// No tile image is produced; the position and zoom are not read.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// Bare land provider, whose Name reads "Barren land" rather than the word used in the class
    /// name.
    /// </summary>
    public class ErdasApolloBarelandMapProvider : ErdasApolloMapProviderBase
    {
        public static readonly ErdasApolloBarelandMapProvider Instance;

        readonly Guid id = new Guid("7258E1B4-06E0-41ac-BD7C-A53B6B301A69");
        /// <summary>
        /// Name and CnName carry identical text, so both properties return the same string.
        /// </summary>
        readonly string provider_Name = "Erdas Apollo 2012 Barren land";
        readonly string provider_CnName = "Erdas Apollo 2012 Barren land";

        private ErdasApolloBarelandMapProvider() { }

        static ErdasApolloBarelandMapProvider()
        {
            Instance = new ErdasApolloBarelandMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// Returns null regardless of its arguments.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// Tundra cover provider built on the same singleton pattern.
    /// </summary>
    public class ErdasApolloTundraMapProvider : ErdasApolloMapProviderBase
    {
        public static readonly ErdasApolloTundraMapProvider Instance;

        readonly Guid id = new Guid("F6BA13BF-83FF-40c4-AD12-18ACB534476B");
        readonly string provider_Name = "Erdas Apollo 2012 Tundra";
        readonly string provider_CnName = "Erdas Apollo 2012 Tundra";

        private ErdasApolloTundraMapProvider() { }

        static ErdasApolloTundraMapProvider()
        {
            Instance = new ErdasApolloTundraMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// Every tundra tile request gets null back.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }

    /// <summary>
    /// Water cover provider, the last of the six singletons in this group.
    /// </summary>
    public class ErdasApolloWaterMapProvider : ErdasApolloMapProviderBase
    {
        public static readonly ErdasApolloWaterMapProvider Instance;

        readonly Guid id = new Guid("8574BDF6-1116-4a1d-B523-AB5708241DEC");
        readonly string provider_Name = "Erdas Apollo 2012 Water";
        readonly string provider_CnName = "Erdas Apollo 2012 Water";

        private ErdasApolloWaterMapProvider() { }

        static ErdasApolloWaterMapProvider()
        {
            // Runs once, so Instance always refers to the same water provider.
            Instance = new ErdasApolloWaterMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override string Name
        {
            get
            {
                return this.provider_Name;
            }
        }

        public override string CnName
        {
            get
            {
                return this.provider_CnName;
            }
        }

        /// <summary>
        /// Returns null for every position and zoom, matching the other five providers.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
