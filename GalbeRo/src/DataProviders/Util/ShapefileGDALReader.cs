/*
 * Reads a shapefile through GDAL/OGR and turns its layers and features into the program's geometry
 * types. The constructor registers the OGR drivers, opens the file read-only and maps each layer
 * name to its OGR layer. The name-based queries for reference system, geometry type, extent and
 * single features look layers up in that map. The bulk readers walk layer 0 feature by feature and
 * convert each OGR geometry through ConvertGeometry, ReadLocations and FilterLocations, optionally
 * reprojecting to WGS 84 and attaching attributes. GetAllFeatures(layerName, ...) may then thin
 * the result with the Douglas compressor, whose out values land in the public Douglas fields.
 */
using System;
using System.Collections.Generic;
using GalbeRo.CommonTypes;
using OSGeo.OGR;
using OSGeo.OSR;
using System.Runtime.CompilerServices;
using Geometry = GalbeRo.CommonTypes.Geometry;
namespace GalbeRo.DataProviders.Util
{
    public class ShapefileGDALReader
    {
        /// <summary>
        /// Public switches and results for the compressor. EnableDouglas is read by
        /// GetAllFeatures(layerName, ...), which also writes DouglasD, DouglasLines and
        /// DouglasPolygons through the compressor's out parameters, so those fields only hold
        /// values after such a call.
        /// </summary>
        public bool EnableDouglas;
        public double DouglasD;
        public int DouglasLines;
        public int DouglasPolygons;
        /// <summary>
        /// Read by GetAllOfType: when true and the layer is not already WGS 84, coordinates are
        /// transformed to EPSG 4326 while reading.
        /// </summary>
        public bool EnableWGS84Transform;
        GalbeRo.Util.DouglasUtil douglas = new GalbeRo.Util.DouglasUtil();
        string dsName;
        DataSource ds;
        /// <summary>
        /// Filled once in ReadAllLayers and not refreshed afterwards, so the name-based lookups see
        /// only the layers present when the file was opened.
        /// </summary>
        Dictionary<string, Layer> layerDictionary;
        /// <summary>
        /// Format string for the exceptions thrown when a layer name is not found; {0} takes the
        /// name.
        /// </summary>
        string layerNotExist = "layer {0} does not exist in Shapefile";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShapefileGDALReader(string filePath)
        {
            // The path is kept as the data source name that GetDataSourceName returns.
            dsName = filePath;
            // Drivers must be registered before Ogr.Open can recognise the shapefile format, so
            // this call precedes ReadAllLayers.
            Ogr.RegisterAll();

            ReadAllLayers();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadAllLayers()
        {
            //防止文件被占用读取不了！
            ds = Ogr.Open(dsName, 0);
            // The data source above is opened with update flag 0, that is read-only. Its layers
            // are then indexed by name, and a repeated layer name would make Add throw.
            int layerCount = ds.GetLayerCount();
            layerDictionary = new Dictionary<string, Layer>(layerCount);
            for (int i = 0; i < layerCount; i++)
            {
                Layer layer = ds.GetLayerByIndex(i);
                layerDictionary.Add(layer.GetName(), layer);
            }

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsWGS84(string layerName)
        {
            // Compares the layer's reference system, as GetWKT finds it, with a fixed WGS 84
            // geographic definition. IsSame returns 1 only when OGR judges the two equivalent, and
            // an unknown layer throws inside GetWKT.
            string wkt = GetWKT(layerName);
            SpatialReference source = new SpatialReference(wkt);
            SpatialReference target = new SpatialReference("GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"degree\",0.01745329251994328,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]");
            return source.IsSame(target) == 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNHDProjectding()
        {
            //地理坐标系统为： AUTHORITY["EPSG","4269"],所在的投影文件内容为：
            //PROJECTION["Transverse_Mercator"],PARAMETER["False_Easting",500000],PARAMETER["False_Northing",0],PARAMETER["Central_Meridian",-111.7833333333333],
            //PARAMETER["Scale_Factor",0.9996],PARAMETER["Latitude_Of_Origin",36.66666666666666],UNIT["Meter",1],AUTHORITY["NHDPLUSGEOID","Shapefile_Export"]]
            string wkt = "PROJCS[\"Custom\",GEOGCS[\"GCS_North_American_1983\",DATUM[\"D_North_American_1983\",SPHEROID[\"GRS_1980\",6378137.0,298.257222101]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433],AUTHORITY[\"EPSG\",\"4269\"]],PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"False_Easting\",500000.0],PARAMETER[\"False_Northing\",0.0],PARAMETER[\"Central_Meridian\",-111.7833333333333],PARAMETER[\"Scale_Factor\",0.9996],PARAMETER[\"Latitude_Of_Origin\",36.66666666666666],UNIT[\"Meter\",1.0]]";
            return wkt;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetWKT(string layerName)
        {
            // Lookup order: first the layer's own reference exported as WKT; if that export is
            // empty, the same reference after MorphFromESRI; if the layer has no reference, that
            // of the first feature with a geometry. Without a data source the result is empty, and
            // an unknown layer throws.
            if (ds == null)
                return string.Empty;
            if (!layerDictionary.ContainsKey(layerName))
                throw new Exception(string.Format(layerNotExist, layerName));

            Layer layer = layerDictionary[layerName];
            string DataSet = string.Empty;
            SpatialReference sr = layer.GetSpatialRef();
            if (sr != null)
                sr.ExportToWkt(out DataSet);
            if (!string.IsNullOrEmpty(DataSet))
                return DataSet;

            // Reached only when the first export gave an empty string. MorphFromESRI rewrites
            // ESRI-style definitions into OGC form so the second export can produce text.
            if (sr != null)
            {
                sr.MorphFromESRI();

                sr.ExportToWkt(out DataSet);
                return DataSet;
            }

            string wkt = string.Empty;
            // With force flag 0, OGR may return -1 instead of counting when counting would be
            // expensive, and then the loop does not run. The loop also stops at the first feature
            // with a geometry even if that geometry has no reference, so the result can still be
            // empty.
            int count = layer.GetFeatureCount(0);

            for (int i = 0; i < count; i++)
            {
                Feature feature = layer.GetFeature(i);
                OSGeo.OGR.Geometry geometry = feature.GetGeometryRef();
                if (geometry != null)
                {
                    SpatialReference gSr = geometry.GetSpatialReference();
                    if (gSr != null)
                    {
                        gSr.MorphFromESRI();
                        gSr.ExportToWkt(out wkt);
                    }
                    break;
                }
            }
            return wkt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDataSourceName()
        {
            return dsName;
        }

        /// <summary>
        /// 获取所有当前Shapefile的图层名。
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetLayers()
        {
            // Names come straight from the open data source in index order, not from
            // layerDictionary; with no data source the list is empty.
            List<string> layerNames = new List<string>();

            if (ds != null)
            {
                int layerCount = ds.GetLayerCount();
                for (int i = 0; i < layerCount; i++)
                {
                    Layer layer = ds.GetLayerByIndex(i);
                    layerNames.Add(layer.GetName());
                }
            }
            return layerNames;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Layer GetLayer(string layerName)
        {
            if (ds == null)
                return null;
            // Unlike the other name lookups, this one asks the data source directly and gives null
            // rather than throwing for an unknown name.
            return ds.GetLayerByName(layerName);
        }
        /// <summary>
        /// 默认的Geometry类型：
        /// Shapefile的Point list被认为是线了，对线图层读取时，不转换为多边形。
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeometryType GetGeometryType(string layerName)
        {
            if (!layerDictionary.ContainsKey(layerName))
                throw new Exception(string.Format(layerNotExist, layerName));
            Layer layer = layerDictionary[layerName];
            //图层中要素的要素类定义
            FeatureDefn layerDefn = layer.GetLayerDefn();
            //图层定义结构的几何类型，即数据的几何类型
            wkbGeometryType geoType = layerDefn.GetGeomType();
            // The layer's declared OGR type is mapped here. A declared wkbUnknown is then replaced
            // by PolyLine whatever FromGDALType returned, so such layers are treated as lines.
            GeometryType type = GeometryTransUtil.FromGDALType(geoType);

            /** 详情见，GDAL源码 OGRShapeLayer.cpp OGRShapeLayer::LookupShapeType()
             * Shapefile的多形体包含一类必须存储在每条记录里的标志X、Z、M 中。如果你不知道你的工具针对这三个标志怎么存数据，那你只能去问厂商。
             * 有几种shape是遗漏掉的，但是你可以根据它们的类别名称知道写在文件里标志X、Z、M。lookupshapetype是个很有用的资料，可以快速确认你的shapefile代码：
             * ShapefileConstants.Polyline 针对线类型和多线类型
             * ShapefileConstants.Polygon 针对面类型和多边形类型
             */
             if(geoType==wkbGeometryType.wkbUnknown)
                type =GeometryType.PolyLine;
            return type;
        }

        /// <summary>
        /// 取得矢量数据的Boundingbox
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundingBox GetBoundingBox(string layerName)
        {
            // Returns null for an unknown layer, where GetWKT, GetGeometryType and GetFeature
            // throw.
            if (!layerDictionary.ContainsKey(layerName))
                return null;

            Layer layer = layerDictionary[layerName];

            OSGeo.OGR.Envelope e = new OSGeo.OGR.Envelope();
            // Force flag 0 lets OGR skip computing the extent when that would be expensive; a
            // shapefile's header already stores its bounds.
            layer.GetExtent(e, 0);
            return new BoundingBox(e.MinX, e.MinY, e.MaxX, e.MaxY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLayerExist(string layerName)
        {
            // Returns false rather than throwing when layerDictionary has not been filled.
            if (layerDictionary != null)
                return layerDictionary.ContainsKey(layerName);
            return false;
        }

        /// <summary>
        /// 取得单个要素
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetFeature(string layerName, int fid)
        {
            if (!layerDictionary.ContainsKey(layerName))
                throw new Exception(string.Format(layerNotExist, layerName));
            Layer layer = layerDictionary[layerName];
            // Only point geometries produce a result; every other type, and a missing feature or
            // geometry, gives null.
            Feature feature = layer.GetFeature(fid);
            if (feature == null)
                return null;
            OSGeo.OGR.Geometry dotNetGeo = feature.GetGeometryRef();
            if (dotNetGeo == null)
                return null;

            switch (dotNetGeo.GetGeometryType())
            {
                case wkbGeometryType.wkbPoint:
                    // Only X and Y of the first vertex are used. The point is returned as a
                    // one-vertex Polygon with null as its first argument, inside a one-element
                    // list.
                    double[] pt = new double[4];
                    dotNetGeo.GetPoint(0, pt);
                    Point2D pt2D = new Point2D(pt[0], pt[1]);
                    var list = new List<Point2D>();
                    list.Add(pt2D);
                    GalbeRo.CommonTypes.Polygon polygon = new GalbeRo.CommonTypes.Polygon(null, list);
                    List<Geometry> geoList = new List<Geometry>();
                    geoList.Add(polygon);
                    return geoList;
                default:
                    break;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetAllFeatures(string layerName, bool readCoords = true)
        {
            // The named layer's declared type only chooses the branch; the readers called below
            // all read layer 0 of the data source. A declared wkbUnknown gives null with no
            // compression, and any type not listed throws.
            Layer layer = this.GetLayer(layerName);
            if (layer == null)
            {
                throw new Exception(String.Format(layerNotExist, layerName));
            }

            wkbGeometryType GeoType = layer.GetLayerDefn().GetGeomType();

            List<Geometry> listGeo = null;

            switch (GeoType)
            {
                case wkbGeometryType.wkbPolygon:
                case wkbGeometryType.wkbMultiPolygon:
                    // With readCoords false no feature adds anything, so the list comes back empty
                    // and the compression below is skipped.
                    listGeo = GetAllPolygons(readCoords);
                    break;
                case wkbGeometryType.wkbPoint:
                    listGeo = GetAllPoints();
                    break;
                //OGR多线，在Esri Shapefile里是个MultiPolyLine。
                case wkbGeometryType.wkbMultiLineString:
                case wkbGeometryType.wkbLineString:
                    listGeo = GetAllPolylines();
                    break;
                case wkbGeometryType.wkbUnknown:
                    break;
                default:
                    throw new Exception("此矢量图层类型暂不支持读取!!!");
            }

            //在转换为SVG后，由于数据过多导致了SVG加载和渲染比较慢，所以采取了道格拉斯-普克算法对渲染好的数据进行压缩处理
            if (this.EnableDouglas && listGeo != null && listGeo.Count > 0)
            {
                // The compressor receives listGeo by ref, so the list returned below is whatever
                // it leaves there.
                douglas.SvgCompressionDouglas(ref listGeo, out this.DouglasD, out this.DouglasLines, out this.DouglasPolygons);
            }

            return listGeo;
        }

        /// <summary>
        /// 读取图层内的要素。
        /// </summary>
        /// <returns>返回Geomety集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetAllFeatures()
        {
            // Only polygon, multi-polygon and plain line-string layers contribute; any other type,
            // including multi-lines and points, adds nothing for that index. The helpers called
            // here read layer 0 whatever the index.
            wkbGeometryType GeoType = wkbGeometryType.wkbUnknown;

            List<Geometry> retList = new List<Geometry>();

            int layerCount = ds.GetLayerCount();

            for (int i = 0; i < layerCount; i++)
            {
                Layer layer = ds.GetLayerByIndex(i);
                layer.ResetReading();

                GeoType = layer.GetLayerDefn().GetGeomType();

                List<Geometry> listGeo = new List<Geometry>();

                switch (GeoType)
                {
                    case wkbGeometryType.wkbPolygon:
                    case wkbGeometryType.wkbMultiPolygon:
                        listGeo = GetAllPolygons();
                        break;
                    case wkbGeometryType.wkbLineString:
                        listGeo = GetAllPolylines();
                        break;
                    default:
                        break;
                }
                if (listGeo != null && listGeo.Count > 0)
                    retList.AddRange(listGeo);
            }
            return retList;
        }

        /// <summary>
        /// 读取多边形
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetAllPolygons(bool readCoords = true)
        {
            // Rewinds layer 0 so the loop starts at its first feature; unlike GetAllOfType, the
            // layer's filters are not cleared here.
            ds.GetLayerByIndex(0).ResetReading();

            List<Geometry> list = new List<Geometry>();
            Feature oFeature;
            while ((oFeature = ds.GetLayerByIndex(0).GetNextFeature()) != null)
            {
                try
                {
                    // Features are still read and released when readCoords is false; only the
                    // conversion is skipped.
                    if (readCoords)
                    { 
                        OSGeo.OGR.Geometry oGeom = oFeature.GetGeometryRef();
                        if (null == oGeom)
                        {
                            oFeature.Dispose();
                            continue;
                        }
                        // Every converted part is kept, so a multi-polygon feature adds one
                        // Polygon per part, and no reprojection is applied here.
                        List<Geometry> polygonList = ConvertGeometry(oGeom);
                        list.AddRange(polygonList);
                    }
                }
                catch (Exception ex)
                {
                    // A feature that fails to convert is written to the console and skipped, and
                    // reading goes on with the next one.
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    // Runs for every feature, also after continue or an exception, releasing the
                    // native OGR feature.
                    oFeature.Dispose();
                }
            }
            return list;
        }
        /// <summary>
        /// 读取点。
        /// Reads every feature of layer 0 from the first one; each point (a multi-point gives one
        /// per part) carries the feature's attributes in Properties, keyed by field name.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetAllPoints()
        {
            return GetAllOfType(GeometryType.Point);
        }
        /// <summary>
        /// 读取多线。
        /// Reads the lines of layer 0 as the points are read: a multi-line gives one Polyline per
        /// part, each with the feature's attributes.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Geometry> GetAllPolylines()
        {
            return GetAllOfType(GeometryType.Polyline);
        }

        /// <summary>
        /// Reads the features of layer 0 and keeps the converted geometries of the given type.
        /// With EnableWGS84Transform, coordinates of a layer in another reference are turned
        /// into WGS 84 longitude and latitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Geometry> GetAllOfType(GeometryType geometryType)
        {
            List<Geometry> list = new List<Geometry>();
            Layer layer = ds.GetLayerByIndex(0);
            // Must run before the loop: it clears the filters and rewinds layer 0. Otherwise
            // GetNextFeature would continue from wherever an earlier reading stopped.
            ApplyFilter();

            CoordinateTransformation transformation = null;
            // The transformation goes from the layer's own reference to EPSG 4326. When the switch
            // is off or the layer is already WGS 84, it stays null and coordinates pass through as
            // read.
            if (this.EnableWGS84Transform && !IsWGS84(layer.GetName()))
            {
                SpatialReference target = new SpatialReference("");
                target.ImportFromEPSG(4326);
                transformation = new CoordinateTransformation(layer.GetSpatialRef(), target);
            }

            Feature oFeature;
            while ((oFeature = layer.GetNextFeature()) != null)
            {
                try
                {
                    OSGeo.OGR.Geometry oGeom = oFeature.GetGeometryRef();
                    if (null == oGeom)
                    {
                        // continue still runs the finally block, so the feature is disposed.
                        continue;
                    }
                    // One dictionary per feature, shared by every geometry taken from it. Values
                    // are the fields' string forms, and a repeated field name keeps the last
                    // value.
                    Dictionary<string, string> properties = new Dictionary<string, string>();
                    for (int i = 0; i < oFeature.GetFieldCount(); i++)
                    {
                        properties[oFeature.GetFieldDefnRef(i).GetName()] = oFeature.GetFieldAsString(i);
                    }
                    foreach (Geometry geometry in ConvertGeometry(oGeom, transformation))
                    {
                        // Parts of any other type are dropped. For example, a feature whose parts
                        // are a point and a line adds only the line when polylines are read.
                        if (geometry.GeoType == geometryType)
                        {
                            geometry.Properties = properties;
                            list.Add(geometry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in GetAllPolygons, a feature that cannot be converted is skipped.
                    Console.WriteLine(ex.Message);
                }
                finally
                {
                    oFeature.Dispose();
                }
            }
            return list;
        }

        /// <summary>
        /// Turns an OGR geometry into the program's: a point into a Point geometry, a line into a
        /// Polyline, a polygon into a Polygon of its outer ring (holes are not kept); a multi
        /// geometry or collection gives one per part. X stays longitude (easting), Y latitude.
        /// Parts whose points do not make their shape are left out (see FilterLocations).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<Geometry> ConvertGeometry(OSGeo.OGR.Geometry geometry, CoordinateTransformation transformation = null, bool transformCoords = true)
        {
            List<Geometry> result = new List<Geometry>();
            // Dispatch is on the program's type, so only what FromGDALType maps to Point, Polyline
            // or Polygon is converted directly. Everything else recurses into its sub-geometries,
            // and a geometry without any gives an empty list.
            GeometryType type = GeometryTransUtil.FromGDALType(geometry.GetGeometryType());
            switch (type)
            {
                case GeometryType.Point:
                case GeometryType.Polyline:
                    // Example for a line (0,0),(0,0),(5,5): filtering leaves two vertices, enough
                    // for a Polyline. A line of only (0,0),(0,0) becomes null and adds nothing.
                    List<Point2D> locations = ReadLocations(geometry, transformation, transformCoords);
                    FilterLocations(ref locations, type);
                    if (locations == null)
                    {
                        break;
                    }
                    if (type == GeometryType.Point)
                    {
                        Geometry point = new Geometry(GeometryType.Point);
                        point.ResetGeoPtByIndex(-1, locations);
                        result.Add(point);
                    }
                    else
                    {
                        result.Add(new Polyline(locations));
                    }
                    break;
                case GeometryType.Polygon:
                    // Ring 0 is the outer ring.
                    if (geometry.GetGeometryCount() > 0)
                    {
                        // A polygon with no rings adds nothing. After filtering, the outer ring
                        // needs three vertices that differ from their predecessors, else nothing
                        // is added.
                        List<Point2D> ringLocations = ReadLocations(geometry.GetGeometryRef(0), transformation, transformCoords);
                        FilterLocations(ref ringLocations, GeometryType.Polygon);
                        if (ringLocations != null)
                        {
                            result.Add(new GalbeRo.CommonTypes.Polygon(null, ringLocations));
                        }
                    }
                    break;
                default:
                    // Multi geometries and collections: each part on its own.
                    for (int i = 0; i < geometry.GetGeometryCount(); i++)
                    {
                        // The same transformation is passed on, so a multi-line of two valid parts
                        // yields two Polylines in part order.
                        result.AddRange(ConvertGeometry(geometry.GetGeometryRef(i), transformation, transformCoords));
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// The vertices of a point, line or ring, transformed when a transformation is given.
        /// </summary>
        private static List<Point2D> ReadLocations(OSGeo.OGR.Geometry geometry, CoordinateTransformation transformation, bool transformCoords)
        {
            List<Point2D> locations = new List<Point2D>();
            // Each vertex is read into a three-value array (X, Y, Z). TransformPoint changes the
            // array in place, and Z is dropped when the Point2D is built.
            for (int i = 0; i < geometry.GetPointCount(); i++)
            {
                double[] pt = new double[3];
                geometry.GetPoint(i, pt);
                if (transformation != null && transformCoords)
                {
                    transformation.TransformPoint(pt);
                }
                locations.Add(new Point2D(pt[0], pt[1]));
            }
            return locations;
        }

        /// <summary>
        /// Drops points without a number for a coordinate and points repeating the one before;
        /// what is left must make the shape (one point, two for a line, three for a ring), else
        /// locations becomes null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FilterLocations(ref List<Point2D> locations, GeometryType geometryType)
        {
            List<Point2D> kept = new List<Point2D>();
            foreach (Point2D location in locations)
            {
                // Each point is compared with the last one kept, so only consecutive repeats are
                // dropped. A closed ring (0,0),(4,0),(4,4),(0,0) keeps all four vertices because
                // the closing point repeats the first, not its neighbour.
                if (double.IsNaN(location.X) || double.IsNaN(location.Y) || double.IsInfinity(location.X) || double.IsInfinity(location.Y))
                {
                    continue;
                }
                Point2D last = kept.Count > 0 ? kept[kept.Count - 1] : null;
                if (last != null && last.X == location.X && last.Y == location.Y)
                {
                    continue;
                }
                kept.Add(location);
            }
            // Minimum counts: 3 for Polygon, 2 for Polyline, 1 for anything else. For example, a
            // line (0,0),(0,0),(NaN,1) keeps one vertex and so becomes null.
            int least = geometryType == GeometryType.Polygon ? 3 : geometryType == GeometryType.Polyline ? 2 : 1;
            locations = kept.Count >= least ? kept : null;
        }

        /// <summary>
        /// Takes the attribute and spatial filters off layer 0 and starts reading it again from
        /// the first feature, so a reading covers the whole layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilter()
        {
            // Acts on layer 0 only, the same layer that GetAllOfType reads.
            Layer layer = ds.GetLayerByIndex(0);
            layer.SetAttributeFilter(null);
            layer.SetSpatialFilter(null);
            layer.ResetReading();
        }
    }
}
