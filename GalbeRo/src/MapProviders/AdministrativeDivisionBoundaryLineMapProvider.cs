/*
 * Describes a boundary-line map layer as one shared provider instance built on
 * GeoQMapProviderBase. Its identity comes from three readonly fields, and tile requests yield no
 * image.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 行政边界线
    /// </summary>
    public class AdministrativeDivisionBoundaryLineMapProvider : GeoQMapProviderBase
    {
        /// <summary>
        /// Set once by the static constructor; the private constructor keeps other code from
        /// creating more instances.
        /// </summary>
        public static readonly AdministrativeDivisionBoundaryLineMapProvider Instance;       

        readonly Guid id;
        readonly string name;
        readonly string cn;
        
        AdministrativeDivisionBoundaryLineMapProvider() : base() { }

        static AdministrativeDivisionBoundaryLineMapProvider()
        {
            Instance = new AdministrativeDivisionBoundaryLineMapProvider();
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
            get { return cn; }
        }
               
        /// <summary>
        /// Returns null for every tile position and zoom level.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }
    }
}
