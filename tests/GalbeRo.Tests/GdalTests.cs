/*
 * Writes a three-point shapefile with OGR, then reads it back through the library's shapefile data
 * provider. It checks the layer name, geometry type, bounding box, WGS84 detection and each
 * point's coordinates. GDAL drivers are registered first, and the data source is closed before
 * reading.
 */
using System.IO;
using GalbeRo.CommonTypes;
using GalbeRo.DataProviders;
using GalbeRo.DataProviders.Shapefile;
using GalbeRo.DataProviders.Util;
using GalbeRo.Util;
using OSGeo.OGR;
using OSGeo.OSR;
using Xunit;
using Geometry = OSGeo.OGR.Geometry;

namespace GalbeRo.Tests
{
    /// <summary>
    /// The GDAL/OGR/OSR paths of 002 on Debian's libgdal32.
    /// </summary>
    public class GdalTests
    {
        /// <summary>
        /// The points are written the way 003's ShapefileUtil writes them (layer "pois",
        /// Longitude and Latitude fields, EPSG:4326); that writer is not in the build yet.
        /// </summary>
        [Fact]
        public void APointShapefileReadsBack()
        {
            GdalInitUtil.InitAll();
            // A random subfolder of the temp directory keeps each run's files apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "pois.shp");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            double[,] points = { { 120.5, 30.25 }, { 121, 31.5 }, { 119.75, 29 } };

            DataSource ds = Ogr.GetDriverByName("ESRI Shapefile").CreateDataSource(path, null);
            Layer layer = ds.CreateLayer("pois", new SpatialReference(ProjectionUtil.GetWKTFromEpsgCode(4326)), wkbGeometryType.wkbPoint, null);
            // Fields 0 and 1 hold the same longitude and latitude as the geometry.
            layer.CreateField(new FieldDefn("Longitude", FieldType.OFTReal), 0);
            layer.CreateField(new FieldDefn("Latitude", FieldType.OFTReal), 1);
            for (int i = 0; i < points.GetLength(0); i++)
            {
                Feature f = new Feature(layer.GetLayerDefn());
                f.SetField(0, points[i, 0]);
                f.SetField(1, points[i, 1]);
                Geometry point = new Geometry(wkbGeometryType.wkbPoint);
                point.AddPoint(points[i, 0], points[i, 1], 0);
                f.SetGeometry(point);
                layer.CreateFeature(f);
                f.Dispose();
            }
            // Closing the data source flushes the shapefile to disk; the provider reads it only
            // after this.
            ds.Dispose();

            var provider = new ShapefileDataProvider();
            provider.Initialize(new ShapefileDataProviderSetting { FilePath = path, QueryCriterion = new QueryCriterion() });
            Assert.Equal(new[] { "pois" }, provider.GetDataSourceInfo().Layers);
            var info = provider.GetLayerInfo("pois");
            Assert.Equal(GeometryType.Point, info.GeometryType);
            // The bounds come from the points: min X 119.75 and min Y 29 from the third, max X 121
            // and max Y 31.5 from the second.
            Assert.Equal(119.75, info.Bounding.MinX);
            Assert.Equal(29, info.Bounding.MinY);
            Assert.Equal(121, info.Bounding.MaxX);
            Assert.Equal(31.5, info.Bounding.MaxY);
            Assert.True(new ShapefileGDALReader(path).IsWGS84("pois"));
            for (int i = 0; i < points.GetLength(0); i++)
            {
                // Feature ids follow write order, so id i is the i-th point written.
                Point2D p = provider.GetFeature("pois", i)[0].Points[0];
                Assert.Equal(points[i, 0], p.X);
                Assert.Equal(points[i, 1], p.Y);
            }
            // A feature id past the last gives no feature.
            Assert.Empty(provider.GetFeature("pois", points.GetLength(0)));
        }
    }
}
