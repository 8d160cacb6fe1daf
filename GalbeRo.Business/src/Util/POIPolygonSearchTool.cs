using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GalbeRo.Business.Download;
using GalbeRo.MapProviders;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// A part of a large area searched for places: a run of neighbouring tiles of one tile row.
    /// </summary>
    public class POIQueryBlock
    {
        private readonly List<string> items = new List<string>();

        /// <summary>
        /// The rectangles of its tiles, each "south,west,north,east" in degrees, as the
        /// rectangle searches take them.
        /// </summary>
        public List<string> Items
        {
            get { return items; }
        }
    }

    /// <summary>
    /// Cuts an area too large for one place search into the tiles of a map level.
    /// </summary>
    public static class POIPolygonSearchTool
    {
        /// <summary>
        /// The blocks of the tiles the boundary touches on the source's tile grid at blockLevel,
        /// one block a run of tiles of a row, west to east, rows from north to south.
        /// </summary>
        public static List<POIQueryBlock> CreateQueryRectangleByBlock(MapRoute boundaries, GalbeRoProvider mapProvider, int blockLevel)
        {
            DownloadTask task = new GridTilesCalculateUtil().Calculate(mapProvider, boundaries, blockLevel);
            PureProjection grid = mapProvider.Projection;
            List<POIQueryBlock> blocks = new List<POIQueryBlock>();
            foreach (TileSegment segment in task.LTilesMetadatas.Levels.SelectMany(l => l.Segments))
            {
                POIQueryBlock block = new POIQueryBlock();
                for (long x = segment.StartColumn; x <= segment.EndColumn; x++)
                {
                    PointLatLng topLeft = grid.FromTileXYToPointLatLng(new GPoint(x, segment.Row), blockLevel);
                    PointLatLng bottomRight = grid.FromTileXYToPointLatLng(new GPoint(x + 1, segment.Row + 1), blockLevel);
                    block.Items.Add(string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R}", bottomRight.Lat, topLeft.Lng, topLeft.Lat, bottomRight.Lng));
                }
                blocks.Add(block);
            }
            return blocks;
        }
    }
}
