/*
 * Adapts an ArcGIS tiling schema to the WKT projection base class. The WKT, tile origin, full
 * extent, tile size and per-level resolution are all read from the schema, so the base class's
 * pixel and tile math runs on the cache's own grid.
 */
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.AGS;

namespace GalbeRo.Projections
{
	public class ArcGISCacheProjection : WKTProjection
	{
		private ArcGISTilingSchema tilingSchema;

		public override string WKT => tilingSchema.WKT;

		public override Point2D ProjectedTileOrigin
		{
			get
			{
				return tilingSchema.TileOrigin;
			}
		}

		public ArcGISCacheProjection(ArcGISTilingSchema schema)
		{
			tilingSchema = schema;
		}

		public override BoundingBox ProjectedBounds
		{
			get
			{
				return tilingSchema.FullExtent;
			}
		}

		public override GSize TileSize
		{
			get
			{
				return new GSize((long)tilingSchema.TileCols, (long)tilingSchema.TileRows);
			}
		}

		/// <summary>
		/// Latitude is ignored, so every row of a level has the schema's resolution for that level.
		/// </summary>
		public override double GetGroundResolution(int zoom, double latitude)
		{
			return GetLevelResolution(zoom);
		}

		public override double GetLevelResolution(int zoom)
		{
			return tilingSchema.GetLevelResolution(zoom);
		}
	}
}
