/*
 * A do-nothing map provider singleton: it returns no tiles, names or overlays. Only its
 * projection, a private MercatorProjection instance, does real work.
 */
using GalbeRo.Projections;
using System;
using System.Security.Policy;
using GalbeRo.Util;
using System.Web.UI;


namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Null-object provider. It gets no tiles; its projection is the Mercator one its family uses.
    /// </summary>
    public class EmptyProvider : GalbeRoProvider
    {
        /// <summary>
        /// The constructor is private, so this is the only instance.
        /// </summary>
        public static readonly EmptyProvider Instance = new EmptyProvider();
        readonly string UrlFormat;
        readonly string cacheLocation;
        readonly MercatorProjection _projection = new MercatorProjection();


        EmptyProvider()
        { }

        public override Guid Id
        {
            // A default Guid, equal to Guid.Empty, built on each call.
            get { return new Guid(); }
        }

        public override string Name
        {
            get { return null; }
        }

        public override string CnName
        {
            get { return null; }
        }

        public override PureProjection Projection
        {
            get { return _projection; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        /// <summary>
        /// Every request yields null, so callers must cope with a missing tile.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
        

    }
}
