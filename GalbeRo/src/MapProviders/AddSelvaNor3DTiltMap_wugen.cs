/*
 * Declares six map providers that share one shape: each derives from
 * SelvaNor3DOnlineMapProviderBase, keeps one shared object in a static readonly Instance built by
 * its static constructor, and reports its identity and names through overridden properties that
 * read readonly fields. Name and CnName read the same field, so each provider gives one value for
 * both. The classes share no state with each other, and callers reach a provider through its
 * Instance field.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Meant to be used through Instance; its members override the base contract for identity,
    /// names and tile fetching.
    /// </summary>
    public class SelvaNorBaotouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// Assigned only by the static constructor, and because it is readonly it cannot be
        /// replaced afterwards, so every reader gets the same object.
        /// </summary>
        public static readonly SelvaNorBaotouMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
        /// <summary>
        /// The runtime runs this once per type, before Instance is first read from outside the
        /// class.
        /// </summary>
        static SelvaNorBaotouMapProvider()
        {
            Instance = new SelvaNorBaotouMapProvider();
        }

		/// <summary>
		/// Backed by a readonly field, so the value stays fixed for the life of the object.
		/// </summary>
		public override Guid Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Reads the same field as CnName, so the two names always match.
		/// </summary>
		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
        }
    }
    /// <summary>
    /// Mirrors the class above member for member; only the type and its own Instance differ.
    /// </summary>
    public class SelvaNorChifengMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorChifengMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
        static SelvaNorChifengMapProvider()
        {
            Instance = new SelvaNorChifengMapProvider();
        }

        public override Guid Id
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
        }
    }
    /// <summary>
    /// Same layout again, with its own singleton and fields.
    /// </summary>
    public class SelvaNorHuhehaoteMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorHuhehaoteMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
        static SelvaNorHuhehaoteMapProvider()
        {
            Instance = new SelvaNorHuhehaoteMapProvider();
        }

        public override Guid Id
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
        }
    }
    /// <summary>
    /// Same layout, with its own singleton and fields.
    /// </summary>
    public class SelvaNorEerduosiMapProvider : SelvaNor3DOnlineMapProviderBase
    {
		public static readonly SelvaNorEerduosiMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
		static SelvaNorEerduosiMapProvider()
        {
            Instance = new SelvaNorEerduosiMapProvider();
        }

        public override Guid Id
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
        }
    }
    /// <summary>
    /// Same layout, with its own singleton and fields.
    /// </summary>
    public class SelvaNorYinchuanMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorYinchuanMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
        static SelvaNorYinchuanMapProvider()
        {
            Instance = new SelvaNorYinchuanMapProvider();
        }

        public override Guid Id
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
        }
    }
    /// <summary>
    /// Same layout as the classes above, with its own singleton and fields.
    /// </summary>
    public class SelvaNorJinzhongMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorJinzhongMapProvider Instance;

		private readonly Guid _id;
		private readonly string _cnName;
        private readonly string _host;
        static SelvaNorJinzhongMapProvider()
        {
            Instance = new SelvaNorJinzhongMapProvider();
        }

        public override Guid Id
		{
			get { return _id; }
		}

		public override string Name
		{
			get { return _cnName; }
		}

		public override string CnName
		{
			get { return _cnName; }
		}

        public override PureImage GetTileImage(GPoint pos, int zoom)
		{
            return null;
		}
    }
}
