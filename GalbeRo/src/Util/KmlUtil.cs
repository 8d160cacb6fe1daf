/*
 * Reads KML or KMZ files into point lists or Geometry objects, and writes point lists back out as
 * KML. Every reader goes through GetKmlEntryFromKmlFile, which tries the path as plain KML and
 * then as a KMZ archive. It then goes through GetPlaceMarksFromKmlFile, which wraps each Placemark
 * found anywhere in the tree in a KmlPlaceMark. GetPolygonsFromKMLFile merges each placemark's
 * polygon points, while GetPolygonsFromKmlFile builds one Geometry per polygon placemark and
 * converts its rings through OGR in ToPoint2DList. The Save methods each build a fresh Kml and
 * Document tree, add placemarks stamped with the current local time, and save to the given path.
 */
using GalbeRo.CommonTypes;
using SharpKml.Engine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalbeRo.Util
{
    public class KmlUtil
    {
        /// <summary>
        /// Returns one list per placemark, in the order GetPlaceMarksFromKmlFile yields them, so
        /// ring boundaries are lost. A placemark with no polygons still adds an empty list, which
        /// keeps the result index-aligned with the placemark list. The name differs from
        /// GetPolygonsFromKmlFile only in letter case, which C# treats as a separate method.
        /// </summary>
        public static List<List<PointLatLng>> GetPolygonsFromKMLFile(string kmlFile)
        {
            List<List<PointLatLng>> plys = new List<List<PointLatLng>>();
            List<KmlPlaceMark> markers = GetPlaceMarksFromKmlFile(kmlFile);
            for (int i = 0, count = markers.Count; i < count; i++)
            {
                var marker = markers[i];
                List<PointLatLng> pts = new List<PointLatLng>();
                var polys = marker.Polygons;
                // Points of all non-empty polygons are concatenated in order; for example,
                // polygons of 4, 0 and 3 points give one list of 7 points.
                for (int j = 0, polyCount = polys.Length; j < polyCount; j++)
                {
                    var poly = polys[j];
                    if (poly.Count != 0)
                    {
                        pts.AddRange(poly);
                    }
                }
                plys.Add(pts);
            }
            return plys;
        }

        /// <summary>
        /// Returns an empty list, never null, when the file can't be read as KML or KMZ or has no
        /// root, so callers can iterate without checks.
        /// </summary>
        public static List<KmlPlaceMark> GetPlaceMarksFromKmlFile(string kmlFile)
        {
            KmlFile kml = GetKmlEntryFromKmlFile(kmlFile);
            List<KmlPlaceMark> markers = new List<KmlPlaceMark>();
            if (kml == null || kml.Root == null)
            {
                return markers;
            }
            // Flatten walks the root and all its descendants, so placemarks nested in folders or
            // documents are found at any depth, in document order.
            foreach (var placemark in kml.Root.Flatten().OfType<SharpKml.Dom.Placemark>())
            {
                KmlPlaceMark marker = new KmlPlaceMark();
                marker.SetData(placemark.Geometry);
                markers.Add(marker);
            }
            return markers;
        }

        /// <summary>
        /// Builds one Geometry per placemark whose geometry is a Polygon, tagged with the given
        /// name and the polygon's KML id; placemarks with any other geometry type are skipped
        /// entirely. The outer ring's points are passed to ResetGeoPtByIndex first, and each inner
        /// ring after it, all with index -1.
        /// </summary>
        public static List<Geometry> GetPolygonsFromKmlFile(string kmlFile, string name = "")
        {
            var vsSum = new List<Geometry>();

            List<KmlPlaceMark> markers = GetPlaceMarksFromKmlFile(kmlFile);

            for (int i = 0; i < markers.Count; i++)
            {
                KmlPlaceMark marker = markers[i];
                var poly = marker.PlacemarkGeometry as SharpKml.Dom.Polygon;
                if (poly == null)
                {
                    continue;
                }
                //判断个数超限
                if (vsSum.Count >= 99999)
                {
                    // Stops once 99999 geometries are held, and later placemarks are ignored
                    // without any error. The check runs after the polygon test, so skipped
                    // non-polygon placemarks don't count toward the limit.
                    break;
                }
                var iGeoType = marker.GetGeoType();
                var iGeo = new Geometry(iGeoType) { Name = name, NameIsDefault = false };
                iGeo.IdentifyField.SetValue(poly.Id);
                // The identify field takes the polygon's id attribute, and its label depends on
                // the Geometry's IdentifyType; other types keep whatever name Geometry gives the
                // field.
                switch (iGeo.IdentifyType)
                {
                    case IdentifyType.FIRST_PAR:
                        iGeo.IdentifyField.Name = "田块名";
                        break;
                    case IdentifyType.FARMER:
                        iGeo.IdentifyField.Name = "农户名";
                        break;
                    case IdentifyType.LAND_CATEGORY:
                        iGeo.IdentifyField.Name = "地类";
                        break;
                    default:
                        break;
                }
                //外环处理
                if (poly.OuterBoundary != null && poly.OuterBoundary.LinearRing != null)
                {
                    // ToList yields a List<Vector>, so ToPoint2DList takes its IEnumerable branch,
                    // and each point comes back with X as longitude and Y as latitude.
                    var vs = KmlUtil.ToPoint2DList(poly.OuterBoundary.LinearRing.Coordinates.ToList());
                    if (vs != null)
                    {
                        iGeo.ResetGeoPtByIndex(-1, vs);
                    }
                    else if (iGeoType == GeometryType.MARKERPT)
                    {
                        FlattenMultiGeometry(ref marker, ref iGeo.PlacemarkGeometry);
                        if (marker.Point != null)
                        {
                            vs = new List<Point2D>() { new Point2D(marker.Point.X, marker.Point.Y) };
                            iGeo.ResetGeoPtByIndex(-1, vs);
                        }
                    }
                }
                //内环处理
                foreach (var item in poly.InnerBoundary)
                {
                    // Inner boundaries without a LinearRing are skipped; each ring that is present
                    // is appended after the outer ring, in file order.
                    if (item.LinearRing != null)
                    {
                        var vs = KmlUtil.ToPoint2DList(item.LinearRing.Coordinates.ToList());
                        if (vs != null)
                        {
                            iGeo.ResetGeoPtByIndex(-1, vs);
                        }
                    }
                }
                vsSum.Add(iGeo);
            }
            return vsSum;
        }

        /// <summary>
        /// Tries the path as a plain KML stream first. Any exception there, whether from a missing
        /// file or from unparsable content, falls through to reading the path as a KMZ archive and
        /// parsing the KML text it holds. If both attempts throw, null is returned and both
        /// exceptions are dropped, so callers can't tell a missing file from bad content.
        /// </summary>
        public static KmlFile GetKmlEntryFromKmlFile(string kmlFile)
        {
#pragma warning disable CS0168 // 声明了变量 "ex"，但从未使用过
            try
            {
                // The stream is opened read-only and disposed once Load returns or throws.
                using (var sr = new System.IO.FileStream(kmlFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    return KmlFile.Load(sr);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // ReadKml returns the archive's KML as text, which is wrapped in a
                    // StringReader for KmlFile.Load.
                    using (var m = KmzFile.OpenRead(kmlFile))
                    using (var reader = new System.IO.StringReader(m.ReadKml()))
                    {
                        return KmlFile.Load(reader);
                    }
                }
                catch (Exception ex2)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Descends through nested MultipleGeometry containers. At each level it takes the first
        /// child that is a Polygon, Point, LineString or MultipleGeometry, stores it in the
        /// placemark with SetData, and keeps going while that child is itself a container. Because
        /// geometry is passed by ref, the caller's variable ends on the last geometry reached.
        /// Example: Multi{Multi{Point}} sets the inner Multi, then the Point, and stops. An empty
        /// container ends the loop with geometry still on it; if no child qualifies, geometry ends
        /// on the last child.
        /// </summary>
        private static void FlattenMultiGeometry(ref KmlPlaceMark placeMark, ref SharpKml.Dom.Geometry geometry)
        {
            // A Polygon or LineString returns at once; any other non-container, such as a Point,
            // is also left unchanged because the loop below never runs.
            if (geometry is SharpKml.Dom.Polygon || geometry is SharpKml.Dom.LineString)
            {
                return;
            }
            while (geometry is SharpKml.Dom.MultipleGeometry)
            {
                var multi = geometry as SharpKml.Dom.MultipleGeometry;
                var iSubGeos = multi.Geometry;
                if (iSubGeos.Any())
                {
                    foreach (var item in iSubGeos)
                    {
                        geometry = item;
                        if ((geometry is SharpKml.Dom.Polygon || geometry is SharpKml.Dom.Point || geometry is SharpKml.Dom.LineString || geometry is SharpKml.Dom.MultipleGeometry))
                        {
                            placeMark.SetData(geometry);
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Accepts a CoordinateCollection or any IEnumerable&lt;Vector&gt;; other objects, or null,
        /// yield an empty list, and the result is never null. Points go into an OGR linear ring as
        /// (longitude, latitude) and are read back after ForceToPolygon. Example: vectors with
        /// latitude 30, longitude 120 and latitude 31, longitude 121 are added as ring points (120,
        /// 30) and (121, 31), and return as Point2D with X as longitude and Y as latitude.
        /// </summary>
        private static List<Point2D> ToPoint2DList(object coordinates)
        {
            SharpKml.Base.Vector[] vs1;
            OSGeo.OGR.Geometry iOGR1 = null;
            var vs = coordinates as SharpKml.Dom.CoordinateCollection;
            List<Point2D> vs2 = new List<Point2D>();
            if (vs != null)
            {
                vs1 = vs.ToArray();
            }
            else
            {
                var list = coordinates as IEnumerable<SharpKml.Base.Vector>;
                vs1 = list != null ? list.ToArray() : new SharpKml.Base.Vector[0];
            }

            if (vs1.Length > 0)
            {
                iOGR1 = new OSGeo.OGR.Geometry(OSGeo.OGR.wkbGeometryType.wkbLinearRing);
                for (var i = 0; i < vs1.Length; i++)
                {
                    iOGR1.AddPoint_2D(vs1[i].Longitude, vs1[i].Latitude);
                }
                var iOGR2 = OSGeo.OGR.Ogr.ForceToPolygon(iOGR1);
                if (iOGR2 != null)
                {
                    // ForceToPolygon gives a polygon whose first sub-geometry is the ring; if it
                    // has no sub-geometries, the points are read from the result itself.
                    var iRing = iOGR2.GetGeometryCount() > 0 ? iOGR2.GetGeometryRef(0) : iOGR2;
                    var intCount = iRing.GetPointCount();
                    for (var i = 0; i < intCount; i++)
                    {
                        vs2.Add(new Point2D(iRing.GetX(i), iRing.GetY(i)));
                    }
                }
            }
            return vs2;
        }

        public static void SaveEntry(KmlFile kml, string name, string filePath)
        {
        }

        /// <summary>
        /// Writes one placemark whose polygon outer ring holds the points in list order, with
        /// absolute altitude and no extrusion. The ring isn't closed here, so the first point is
        /// repeated at the end only if the caller supplies it. A LookAt centred on
        /// PointLatLngUtil.GetCenter with tilt 90 is attached as the viewpoint.
        /// </summary>
        public static void SavePolygon(List<PointLatLng> points, string name, string filePath)
        {
            SharpKml.Dom.Kml kml = new SharpKml.Dom.Kml();
            SharpKml.Dom.Document doc1 = new SharpKml.Dom.Document();
            kml.Feature = doc1;
            SharpKml.Dom.Placemark pls = new SharpKml.Dom.Placemark()
            {
                Name = name,
            };
            SharpKml.Dom.CoordinateCollection coords = new SharpKml.Dom.CoordinateCollection();
            for (int i = 0, count = points.Count; i < count; i++)
            {
                coords.Add(new SharpKml.Base.Vector(points[i].Lat, points[i].Lng));
            }
            SharpKml.Dom.Polygon p = new SharpKml.Dom.Polygon();
            SharpKml.Dom.LinearRing lr = new SharpKml.Dom.LinearRing();
            lr.Coordinates = coords;
            p.OuterBoundary = new SharpKml.Dom.OuterBoundary();
            p.OuterBoundary.LinearRing = lr;
            p.Extrude = false;
            p.AltitudeMode = SharpKml.Dom.AltitudeMode.Absolute;
            pls.Geometry = p;
            PointLatLng center = PointLatLngUtil.GetCenter(points);

            SharpKml.Dom.LookAt lookAt = new SharpKml.Dom.LookAt();
            lookAt.Longitude = center.Lng;
            lookAt.Latitude = center.Lat;
            lookAt.Tilt = 90;
            pls.Viewpoint = lookAt;

            SharpKml.Dom.Timestamp ts = new SharpKml.Dom.Timestamp();
            ts.When = DateTime.Now;
            pls.Time = ts;
            doc1.AddFeature(pls);
            KmlFile kml1 = KmlFile.Create(kml, false);
            kml1.Save(filePath);
        }

        /// <summary>
        /// Same layout as SavePolygon, but with a LineString geometry and no LookAt viewpoint.
        /// </summary>
        public static void SaveLineString(List<PointLatLng> points, string name, string filePath)
        {
            SharpKml.Dom.Kml kml = new SharpKml.Dom.Kml();
            SharpKml.Dom.Document doc1 = new SharpKml.Dom.Document();
            kml.Feature = doc1;
            SharpKml.Dom.Placemark pls = new SharpKml.Dom.Placemark()
            {
                Name = name,
            };
            SharpKml.Dom.CoordinateCollection coords = new SharpKml.Dom.CoordinateCollection();
            for (int i = 0, count = points.Count; i < count; i++)
            {
                coords.Add(new SharpKml.Base.Vector(points[i].Lat, points[i].Lng));
            }
            SharpKml.Dom.LineString p = new SharpKml.Dom.LineString();
            p.Coordinates = coords;
            pls.Geometry = p;
            SharpKml.Dom.Timestamp ts = new SharpKml.Dom.Timestamp();
            ts.When = DateTime.Now;
            pls.Time = ts;
            doc1.AddFeature(pls);
            KmlFile kml1 = KmlFile.Create(kml, false);
            kml1.Save(filePath);
        }

        /// <summary>
        /// Writes one Point placemark per list entry; every placemark carries the same name and its
        /// own timestamp. An empty list still saves a document with no placemarks.
        /// </summary>
        public static void SavePoints(List<PointLatLng> points, string name, string filePath)
        {
            SharpKml.Dom.Kml kml = new SharpKml.Dom.Kml();
            SharpKml.Dom.Document doc1 = new SharpKml.Dom.Document();
            kml.Feature = doc1;
            for (int i = 0, count = points.Count; i < count; i++)
            {
                SharpKml.Dom.Placemark pls = new SharpKml.Dom.Placemark()
                {
                    Name = name,
                };
                SharpKml.Dom.Point p = new SharpKml.Dom.Point();
                p.Coordinate = new SharpKml.Base.Vector(points[i].Lat, points[i].Lng);
                pls.Geometry = p;
                SharpKml.Dom.Timestamp ts = new SharpKml.Dom.Timestamp();
                ts.When = DateTime.Now;
                pls.Time = ts;
                doc1.AddFeature(pls);
            }
            KmlFile kml1 = KmlFile.Create(kml, false);
            kml1.Save(filePath);
        }

        /// <summary>
        /// Unlike the other SavePoints overload, a null or empty list returns -1 and writes no
        /// file. Otherwise the method returns the number of placemarks written. WeatherStation
        /// entries also carry ExtendedData with one SimpleData per station field, and every
        /// placemark gets an inline icon Style.
        /// </summary>
        public static int SavePoints(List<PointLatLngWithProperty> points, string name, string filePath)
        {
            if (points == null || points.Count == 0)
            {
                return -1;
            }
            SharpKml.Dom.Kml kml = new SharpKml.Dom.Kml();
            SharpKml.Dom.Document doc1 = new SharpKml.Dom.Document();
            kml.Feature = doc1;
            for (int i = 0, count = points.Count; i < count; i++)
            {
                var iPt = points[i];
                SharpKml.Dom.Placemark pls = new SharpKml.Dom.Placemark()
                {
                    Name = name,
                };
                //weather station
                var station = iPt as WeatherStation;
                // Only WeatherStation instances get the schema data; other PointLatLngWithProperty
                // entries are written as bare points.
                if (station != null)
                {
                    SharpKml.Dom.ExtendedData xdatas = new SharpKml.Dom.ExtendedData();
                    SharpKml.Dom.SchemaData xdata = new SharpKml.Dom.SchemaData();
                    xdata.SchemaUrl = new Uri("http://kml-schema.example/gpt/kml?ClassId=0");
                    xdatas.AddSchemaData(xdata);
                    //站点名称
                    SharpKml.Dom.SimpleData xSiteName = new SharpKml.Dom.SimpleData();
                    xSiteName.Name = "Stname";
                    xSiteName.Text = station.Text;
                    xdata.AddSimpleData(xSiteName);

                    //站点编码
                    SharpKml.Dom.SimpleData xSiteCode = new SharpKml.Dom.SimpleData();
                    xSiteCode.Name = "Icode";
                    xSiteCode.Text = station.ICode;
                    xdata.AddSimpleData(xSiteCode);

                    // 站类
                    SharpKml.Dom.SimpleData xStationType = new SharpKml.Dom.SimpleData();
                    xStationType.Name = "Clname";
                    xStationType.Text = station.Type;
                    xdata.AddSimpleData(xStationType);

                    //站名
                    SharpKml.Dom.SimpleData xStationName = new SharpKml.Dom.SimpleData();
                    xStationName.Name = "Cmname";
                    xStationName.Text = station.ModelName;
                    xdata.AddSimpleData(xStationName);
                    //所属地区

                    SharpKml.Dom.SimpleData xSiteLocateRegion = new SharpKml.Dom.SimpleData();
                    xSiteLocateRegion.Name = "Locate";
                    xSiteLocateRegion.Text = station.SiteRegion;
                    xdata.AddSimpleData(xSiteLocateRegion);

                    //站点编号
                    SharpKml.Dom.SimpleData xICodeName = new SharpKml.Dom.SimpleData();
                    xICodeName.Name = "Icname";
                    xICodeName.Text = station.ICodeName;
                    xdata.AddSimpleData(xICodeName);

                    //气象数据代码
                    SharpKml.Dom.SimpleData xWMOName = new SharpKml.Dom.SimpleData();
                    xWMOName.Name = "WMOIndex";
                    xWMOName.Text = station.WMO;
                    xdata.AddSimpleData(xWMOName);

                    //气象观测地面固定址撑的名词
                    SharpKml.Dom.SimpleData xObservationPostKindName = new SharpKml.Dom.SimpleData();
                    xObservationPostKindName.Name = "Ogname";
                    xObservationPostKindName.Text = station.ObservationPostKindName;
                    xdata.AddSimpleData(xObservationPostKindName);

                    //建站年月
                    SharpKml.Dom.SimpleData xSetupYM = new SharpKml.Dom.SimpleData();
                    xSetupYM.Name = "Build";
                    // SetupYM is trimmed, so it must be non-null for every station.
                    xSetupYM.Text = station.SetupYM.Trim();
                    xdata.AddSimpleData(xSetupYM);

                    //海拔高度
                    SharpKml.Dom.SimpleData xHight = new SharpKml.Dom.SimpleData();
                    xHight.Name = "Elevation";
                    xHight.Text = station.Height;
                    xdata.AddSimpleData(xHight);

                    //等级
                    SharpKml.Dom.SimpleData xStationLeaval = new SharpKml.Dom.SimpleData();
                    xStationLeaval.Name = "Ranking";
                    xStationLeaval.Text = station.Leaval;
                    xdata.AddSimpleData(xStationLeaval);

                    //状态
                    SharpKml.Dom.SimpleData xApplicationStatus = new SharpKml.Dom.SimpleData();
                    xApplicationStatus.Name = "Surfacetype";
                    xApplicationStatus.Text = station.Status;
                    xdata.AddSimpleData(xApplicationStatus);

                    pls.ExtendedData = xdatas;
                }

                SharpKml.Dom.Point p = new SharpKml.Dom.Point();
                p.Coordinate = new SharpKml.Base.Vector(iPt.Lat, iPt.Lng);
                pls.Geometry = p;
                SharpKml.Dom.Timestamp ts = new SharpKml.Dom.Timestamp();
                ts.When = DateTime.Now;
                pls.Time = ts;
                doc1.AddFeature(pls);

                pls.AddStyle(new SharpKml.Dom.Style()
                {
                    Icon = new SharpKml.Dom.IconStyle()
                    {
                        Icon = new SharpKml.Dom.IconStyle.IconLink(new Uri("files:///jssmap/img/Weatherstations.png"))
                    }
                });
            }
            KmlFile kml1 = KmlFile.Create(kml, false);
            kml1.Save(filePath);
            // One placemark is added per entry, so the input count equals the number written.
            return points.Count;
        }

        /// <summary>
        /// Returns value.ToString() only when the runtime type name is Int32 or Int; every other
        /// type, including other numeric types, gives an empty string. A null value throws, because
        /// GetType is called on it.
        /// </summary>
        private static string ValueToString(object value)
        {
            var iResult = "";
            var iTye = value.GetType();
            switch (iTye.Name)
            {
                case "Int":
                case "Int32":
                    iResult = value.ToString();
                    break;
                default:
                    break;
            }
            return iResult;
        }
    }
}
