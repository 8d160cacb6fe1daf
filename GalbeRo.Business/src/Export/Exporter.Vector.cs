/*
 * Writes the task as ESRI Shapefiles in WGS84 longitude/latitude through GDAL/OGR: the range
 * polygons, one grid file per level outlining each stored tile, and the marker points. Every file
 * is made by CreateShapefile, which first deletes older files of that name, and every polygon goes
 * through Polygon, which closes its ring. Tile grids are walked with ForEachTile on one thread per
 * level. A stop between levels returns before the markers file is written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GalbeRo.Business.Download;
using GalbeRo.Util;
using OSGeo.OGR;
using OSGeo.OSR;

namespace GalbeRo.Business.Export
{
    public partial class Exporter
    {
        /// <summary>
        /// 矢量导出（ESRI Shapefile，WGS84 经纬度）：range.shp 任务范围（面，Name 字段）；
        /// tiles_级别.shp 该级别已下载瓦片的格网（面，Z、X、Y 字段）；markers.shp 任务的标注点
        /// （点，Text 字段），任务有标注时
        /// </summary>
        private void ExportVector(List<LevelTilesBuilder> levels)
        {
            OSGeo.OGR.Driver driver = Ogr.GetDriverByName("ESRI Shapefile");
            // A missing driver throws an IOException, which Export catches and logs as a failure.
            if (driver == null)
            {
                throw new IOException("没有 ESRI Shapefile 驱动");
            }
            // The spatial reference is disposed only after every layer that uses it has been
            // written.
            using (SpatialReference wgs84 = new SpatialReference(ProjectionUtil.GetWKTFromEpsgCode(4326)))
            {
                using (DataSource ds = CreateShapefile(driver, "range.shp"))
                {
                    Layer layer = ds.CreateLayer("range", wgs84, wkbGeometryType.wkbPolygon, null);
                    FieldDefn name = new FieldDefn("Name", FieldType.OFTString);
                    // 254 is the widest text field a dBase table holds.
                    name.SetWidth(254);
                    // The 1 is OGR's approx_ok flag, which lets the driver adjust the field
                    // definition when needed.
                    layer.CreateField(name, 1);
                    foreach (KeyValuePair<string, List<PointLatLng>> ring in GetRangeRings())
                    {
                        using (Feature feature = new Feature(layer.GetLayerDefn()))
                        {
                            // A range without a name gets an empty string.
                            feature.SetField(0, ring.Key ?? string.Empty);
                            // SetGeometryDirectly hands the new geometry to the feature rather
                            // than copying it.
                            feature.SetGeometryDirectly(Polygon(ring.Value));
                            layer.CreateFeature(feature);
                        }
                    }
                }

                foreach (LevelTilesBuilder level in levels)
                {
                    // Checked once per level. Returning here also skips the markers file.
                    if (stopAtOnce)
                    {
                        return;
                    }
                    using (DataSource ds = CreateShapefile(driver, string.Format(CultureInfo.InvariantCulture, "tiles_{0}.shp", level.Z)))
                    {
                        Layer layer = ds.CreateLayer("tiles_" + level.Z, wgs84, wkbGeometryType.wkbPolygon, null);
                        layer.CreateField(new FieldDefn("Z", FieldType.OFTInteger), 1);
                        layer.CreateField(new FieldDefn("X", FieldType.OFTInteger), 1);
                        layer.CreateField(new FieldDefn("Y", FieldType.OFTInteger), 1);
                        // A shapefile is written by one thread at a time.
                        ForEachTile(new List<LevelTilesBuilder> { level }, 1, tile =>
                        {
                            // Corners are found as in TileOverlay: pixel (x, y) to (x+1, y+1)
                            // times TileSize at level z.
                            PointLatLng topLeft = TileUtil.FromPixelToLatLng(tile.X * TileUtil.TileSize, tile.Y * TileUtil.TileSize, tile.Z);
                            PointLatLng bottomRight = TileUtil.FromPixelToLatLng((tile.X + 1) * TileUtil.TileSize, (tile.Y + 1) * TileUtil.TileSize, tile.Z);
                            using (Feature feature = new Feature(layer.GetLayerDefn()))
                            {
                                feature.SetField(0, tile.Z);
                                // X and Y are cast to fit the OFTInteger fields.
                                feature.SetField(1, (int)tile.X);
                                feature.SetField(2, (int)tile.Y);
                                feature.SetGeometryDirectly(Polygon(RectangleRing(topLeft.Lng, topLeft.Lat, bottomRight.Lng, bottomRight.Lat)));
                                layer.CreateFeature(feature);
                            }
                        });
                    }
                }

                // Written whenever the task has markers, regardless of whether markers are drawn
                // on images.
                if (task.Markers != null && task.Markers.Count > 0)
                {
                    using (DataSource ds = CreateShapefile(driver, "markers.shp"))
                    {
                        Layer layer = ds.CreateLayer("markers", wgs84, wkbGeometryType.wkbPoint, null);
                        FieldDefn text = new FieldDefn("Text", FieldType.OFTString);
                        text.SetWidth(254);
                        layer.CreateField(text, 1);
                        foreach (Marker marker in task.Markers)
                        {
                            using (Feature feature = new Feature(layer.GetLayerDefn()))
                            {
                                feature.SetField(0, marker.Text ?? string.Empty);
                                Geometry point = new Geometry(wkbGeometryType.wkbPoint);
                                point.AddPoint_2D(marker.Point.Lng, marker.Point.Lat);
                                feature.SetGeometryDirectly(point);
                                layer.CreateFeature(feature);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new shapefile in DstRootPath, replacing one of that name.
        /// </summary>
        private DataSource CreateShapefile(OSGeo.OGR.Driver driver, string fileName)
        {
            string path = Path.Combine(DstRootPath, fileName);
            // Removes the geometry, index, attribute, projection and code-page files that share
            // the base name.
            foreach (string ext in new[] { ".shp", ".shx", ".dbf", ".prj", ".cpg" })
            {
                File.Delete(Path.ChangeExtension(path, ext));
            }
            return driver.CreateDataSource(path, null);
        }

        /// <summary>
        /// A polygon of one closed ring of points (longitude as x).
        /// </summary>
        private static Geometry Polygon(List<PointLatLng> points)
        {
            Geometry ring = new Geometry(wkbGeometryType.wkbLinearRing);
            foreach (PointLatLng p in points)
            {
                ring.AddPoint_2D(p.Lng, p.Lat);
            }
            // Repeats the first point to close the ring. A list with no points throws here.
            ring.AddPoint_2D(points[0].Lng, points[0].Lat);
            Geometry polygon = new Geometry(wkbGeometryType.wkbPolygon);
            polygon.AddGeometry(ring);
            return polygon;
        }
    }
}
