/*
 * A projection whose WKT, tile origin, bounds, tile size and resolutions all come from the
 * ArcGISTilingSchema held in Scheme. Resolutions are found by matching the zoom against each LOD's
 * LevelID.
 */
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AGS;

namespace GalbeRo.Projections
{
    /// <summary>
    /// TPK投影
    /// </summary>
    public class TPKProjection : WKTProjection
    {
        /// <summary>
        /// Every override reads through Scheme, so it must be non-null before any member is used.
        /// </summary>
        private ArcGISTilingSchema Scheme;

        public override string WKT
        {
            get { return Scheme.WKT; }
        }

        public override CommonTypes.Point2D ProjectedTileOrigin
        {
            get { return Scheme.TileOrigin; }
        }

        public override CommonTypes.BoundingBox ProjectedBounds
        {
            get { return Scheme.FullExtent; }
        }

        public override GSize TileSize
        {
            // TileCols gives the width and TileRows the height.
            get { return new GSize(Scheme.TileCols, Scheme.TileRows); }
        }

        /// <summary>
        /// Latitude is ignored, so the result at a given zoom is the same everywhere.
        /// </summary>
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return GetLevelResolution(zoom);
        }

        /// <summary>
        /// Scans the LODs in order and returns the first one whose LevelID equals zoom. If none
        /// matches, for example zoom 25 with no such level, it returns 0.
        /// </summary>
        public override double GetLevelResolution(int zoom)
        {
            foreach (LODInfo lod in Scheme.LODs)
            {
                if (lod.LevelID == zoom)
                {
                    return lod.Resolution;
                }
            }

            return 0;
        }
    }
}
