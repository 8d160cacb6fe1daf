using System.Collections.Generic;
using GalbeRo.Business.Download;
using GalbeRo.MapProviders;

namespace GalbeRo.Business.Util
{
    /// <summary>
    /// The tiles of an area on a source's tile grid at one level, worked out as for a download
    /// task (without its tile file): the map tab's elevation download cuts its area into them.
    /// </summary>
    public class GridTilesCalculateUtil
    {
        /// <summary>
        /// A task over the route's area (its rectangle, cut to the route as a polygon) on the
        /// provider's grid at level, its tiles calculated; GetOneRightTileToRectify hands them
        /// out.
        /// </summary>
        public DownloadTask Calculate(GalbeRoProvider provider, MapRoute route, int level)
        {
            DownloadTask task = new DownloadTask(provider, route.Name, RectLatLng.FromMapRoute(route), new List<int> { level }, null, null, null);
            task.Boundaries = new List<PointLatLng>(route.Points);
            new GridTilesCalculator().CaculateAreaTiles(task);
            return task;
        }
    }
}
