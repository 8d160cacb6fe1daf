// Stand-in for the OGR part of the GDAL .NET bindings (ogr_csharp.dll, namespace OSGeo.OGR):
// the vector classes and members the program calls, each a thin call into Debian's libgdal32
// C API (OGR_Dr_*, OGR_DS_*, OGR_L_*, OGR_F_*, OGR_G_*).
using System;
using System.Runtime.InteropServices;
using OSGeo.OSR;

namespace OSGeo.OGR
{
    /// <summary>OGRwkbGeometryType: the geometry kinds the program names.</summary>
    public enum wkbGeometryType
    {
        wkbUnknown = 0,
        wkbPoint = 1,
        wkbLineString = 2,
        wkbPolygon = 3,
        wkbMultiPoint = 4,
        wkbMultiLineString = 5,
        wkbMultiPolygon = 6,
        wkbLinearRing = 101
    }

    /// <summary>OGRFieldType: the attribute types the program creates.</summary>
    public enum FieldType
    {
        OFTInteger = 0,
        OFTReal = 2,
        OFTString = 4
    }

    /// <summary>
    /// The OGR module: driver registry, opening data sources, error mode and geometry helpers.
    /// </summary>
    public static class Ogr
    {
        internal static bool exceptions;

        /// <summary>From now on failed OGR calls throw instead of returning an error code or null.</summary>
        public static void UseExceptions()
        {
            exceptions = true;
        }

        public static void RegisterAll()
        {
            Native.OGRRegisterAll();
        }

        /// <summary>The vector driver of that name, or null if there is none.</summary>
        public static Driver GetDriverByName(string name)
        {
            IntPtr h = Native.OGRGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }

        /// <summary>Opens a vector data source with whichever driver recognises it; update 1 opens it for writing.</summary>
        public static DataSource Open(string path, int update)
        {
            return DataSource.Wrap(Native.OGROpen(path, update, IntPtr.Zero), path);
        }

        /// <summary>A polygon built from a copy of the geometry (a ring, a multipolygon...); the argument is kept.</summary>
        public static Geometry ForceToPolygon(Geometry geometry)
        {
            IntPtr h = Native.OGR_G_ForceToPolygon(Native.OGR_G_Clone(geometry.Ptr));
            return h == IntPtr.Zero ? null : new Geometry(h, true, null);
        }

        /// <summary>Throws for a failed OGRErr once exceptions are on; returns the code otherwise.</summary>
        internal static int Check(int err, string what)
        {
            if (err != 0 && exceptions)
                throw Native.Error(what + " failed (OGR error " + err + ")");
            return err;
        }
    }

    /// <summary>A vector driver (owned by GDAL; Dispose releases nothing).</summary>
    public class Driver : IDisposable
    {
        internal readonly IntPtr Ptr;

        internal Driver(IntPtr h)
        {
            Ptr = h;
        }

        public string GetMetadataItem(string name, string domain)
        {
            return Native.Utf8(Native.GDALGetMetadataItem(Ptr, name, domain));
        }

        public int SetMetadataItem(string name, string value)
        {
            return Native.GDALSetMetadataItem(Ptr, name, value, null);
        }

        /// <summary>Creates a new data source at path; options are NAME=VALUE strings for the driver.</summary>
        public DataSource CreateDataSource(string path, string[] options)
        {
            return DataSource.Wrap(Native.OGR_Dr_CreateDataSource(Ptr, path, Native.List(options)), path);
        }

        public DataSource Open(string path, int update)
        {
            return DataSource.Wrap(Native.OGR_Dr_Open(Ptr, path, update), path);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>An open vector data source; Dispose closes it, which writes pending changes to disk.</summary>
    public class DataSource : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        DataSource(IntPtr h)
        {
            Ptr = h;
            own = new OwnedHandle(h, Native.OGR_DS_Destroy);
        }

        internal static DataSource Wrap(IntPtr h, string path)
        {
            if (h == IntPtr.Zero)
            {
                if (Ogr.exceptions)
                    throw Native.Error("Cannot open or create " + path);
                return null;
            }
            return new DataSource(h);
        }

        public Layer CreateLayer(string name, SpatialReference srs, wkbGeometryType type, string[] options)
        {
            IntPtr h = Native.OGR_DS_CreateLayer(Ptr, name, srs == null ? IntPtr.Zero : srs.Ptr, (int)type, Native.List(options));
            if (h == IntPtr.Zero && Ogr.exceptions)
                throw Native.Error("Cannot create layer " + name);
            return h == IntPtr.Zero ? null : new Layer(h, this);
        }

        public int GetLayerCount()
        {
            return Native.OGR_DS_GetLayerCount(Ptr);
        }

        public Layer GetLayerByIndex(int index)
        {
            IntPtr h = Native.OGR_DS_GetLayer(Ptr, index);
            return h == IntPtr.Zero ? null : new Layer(h, this);
        }

        public Layer GetLayerByName(string name)
        {
            IntPtr h = Native.OGR_DS_GetLayerByName(Ptr, name);
            return h == IntPtr.Zero ? null : new Layer(h, this);
        }

        public int SyncToDisk()
        {
            return Ogr.Check(Native.OGR_DS_SyncToDisk(Ptr), "SyncToDisk");
        }

        public void Dispose()
        {
            own.Dispose();
        }
    }

    /// <summary>A layer of a data source (owned by it; the data source stays open while the layer is in use).</summary>
    public class Layer : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly DataSource dataSource;

        internal Layer(IntPtr h, DataSource dataSource)
        {
            Ptr = h;
            this.dataSource = dataSource;
        }

        public int CreateField(FieldDefn field, int approxOK)
        {
            return Ogr.Check(Native.OGR_L_CreateField(Ptr, field.Ptr, approxOK), "CreateField");
        }

        public int CreateFeature(Feature feature)
        {
            return Ogr.Check(Native.OGR_L_CreateFeature(Ptr, feature.Ptr), "CreateFeature");
        }

        public FeatureDefn GetLayerDefn()
        {
            return new FeatureDefn(Native.OGR_L_GetLayerDefn(Ptr), this);
        }

        public string GetName()
        {
            return Native.Utf8(Native.OGR_L_GetName(Ptr));
        }

        /// <summary>The layer's spatial reference, or null if it has none.</summary>
        public SpatialReference GetSpatialRef()
        {
            return SpatialReference.Reference(Native.OGR_L_GetSpatialRef(Ptr));
        }

        /// <summary>The number of features; force 0 lets the driver answer -1 if counting is costly.</summary>
        public int GetFeatureCount(int force)
        {
            return (int)Native.OGR_L_GetFeatureCount(Ptr, force);
        }

        /// <summary>The feature with that id, or null.</summary>
        public Feature GetFeature(long fid)
        {
            IntPtr h = Native.OGR_L_GetFeature(Ptr, fid);
            return h == IntPtr.Zero ? null : new Feature(h);
        }

        public int GetExtent(Envelope extent, int force)
        {
            return Ogr.Check(Native.OGR_L_GetExtent(Ptr, extent, force), "GetExtent");
        }

        public void ResetReading()
        {
            Native.OGR_L_ResetReading(Ptr);
        }

        /// <summary>The next feature in reading order, or null at the end.</summary>
        public Feature GetNextFeature()
        {
            IntPtr h = Native.OGR_L_GetNextFeature(Ptr);
            return h == IntPtr.Zero ? null : new Feature(h);
        }

        public int SyncToDisk()
        {
            return Ogr.Check(Native.OGR_L_SyncToDisk(Ptr), "SyncToDisk");
        }

        /// <summary>Reads only the features meeting the geometry; null reads them all again.</summary>
        public void SetSpatialFilter(Geometry filter)
        {
            Native.OGR_L_SetSpatialFilter(Ptr, filter == null ? IntPtr.Zero : filter.Ptr);
        }

        /// <summary>Reads only the features meeting the SQL WHERE clause; null reads them all again.</summary>
        public int SetAttributeFilter(string filter)
        {
            return Ogr.Check(Native.OGR_L_SetAttributeFilter(Ptr, filter), "SetAttributeFilter");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The schema of a layer's features.</summary>
    public class FeatureDefn
    {
        internal readonly IntPtr Ptr;
        readonly object owner;

        internal FeatureDefn(IntPtr h, object owner)
        {
            Ptr = h;
            this.owner = owner;
        }

        public wkbGeometryType GetGeomType()
        {
            return (wkbGeometryType)Native.OGR_FD_GetGeomType(Ptr);
        }
    }

    /// <summary>An attribute field definition, to be added to a layer with Layer.CreateField.</summary>
    public class FieldDefn : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        public FieldDefn(string name, FieldType type)
        {
            Ptr = Native.OGR_Fld_Create(name, (int)type);
            own = new OwnedHandle(Ptr, Native.OGR_Fld_Destroy);
        }

        /// <summary>A definition that belongs to a feature's schema (not freed here).</summary>
        internal FieldDefn(IntPtr h)
        {
            Ptr = h;
        }

        public string GetName()
        {
            return Native.Utf8(Native.OGR_Fld_GetNameRef(Ptr));
        }

        public void SetWidth(int width)
        {
            Native.OGR_Fld_SetWidth(Ptr, width);
        }

        public void Dispose()
        {
            if (own != null)
                own.Dispose();
        }
    }

    /// <summary>A feature: attribute values and one geometry.</summary>
    public class Feature : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        /// <summary>An empty feature of that schema, to be filled and written with Layer.CreateFeature.</summary>
        public Feature(FeatureDefn defn) : this(Native.OGR_F_Create(defn.Ptr))
        {
        }

        internal Feature(IntPtr h)
        {
            Ptr = h;
            own = new OwnedHandle(h, Native.OGR_F_Destroy);
        }

        public void SetField(int index, int value)
        {
            Native.OGR_F_SetFieldInteger(Ptr, index, value);
        }

        public void SetField(int index, double value)
        {
            Native.OGR_F_SetFieldDouble(Ptr, index, value);
        }

        public void SetField(int index, string value)
        {
            Native.OGR_F_SetFieldString(Ptr, index, value);
        }

        public int GetFieldCount()
        {
            return Native.OGR_F_GetFieldCount(Ptr);
        }

        /// <summary>The definition of field index (owned by the feature's schema).</summary>
        public FieldDefn GetFieldDefnRef(int index)
        {
            IntPtr h = Native.OGR_F_GetFieldDefnRef(Ptr, index);
            return h == IntPtr.Zero ? null : new FieldDefn(h);
        }

        /// <summary>The value of field index as text ("" when it is not set).</summary>
        public string GetFieldAsString(int index)
        {
            return Native.Utf8(Native.OGR_F_GetFieldAsString(Ptr, index));
        }

        /// <summary>The feature's geometry (owned by the feature, valid while it lives), or null.</summary>
        public Geometry GetGeometryRef()
        {
            IntPtr h = Native.OGR_F_GetGeometryRef(Ptr);
            return h == IntPtr.Zero ? null : new Geometry(h, false, this);
        }

        /// <summary>Stores a copy of the geometry; the caller keeps its own.</summary>
        public int SetGeometry(Geometry geometry)
        {
            return Ogr.Check(Native.OGR_F_SetGeometry(Ptr, geometry == null ? IntPtr.Zero : geometry.Ptr), "SetGeometry");
        }

        /// <summary>Hands the geometry itself to the feature, which frees it from then on.</summary>
        public int SetGeometryDirectly(Geometry geometry)
        {
            if (geometry != null)
                geometry.GiveAway();
            return Ogr.Check(Native.OGR_F_SetGeometryDirectly(Ptr, geometry == null ? IntPtr.Zero : geometry.Ptr), "SetGeometryDirectly");
        }

        public void Dispose()
        {
            own.Dispose();
        }
    }

    /// <summary>
    /// A geometry. One made by the program is freed on Dispose; one read from a feature or a
    /// collection belongs to it.
    /// </summary>
    public class Geometry : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;
        readonly object owner;

        /// <summary>An empty geometry of that type.</summary>
        public Geometry(wkbGeometryType type) : this(Native.OGR_G_CreateGeometry((int)type), true, null)
        {
        }

        internal Geometry(IntPtr h, bool owned, object owner)
        {
            Ptr = h;
            this.owner = owner;
            if (owned)
                own = new OwnedHandle(h, Native.OGR_G_DestroyGeometry);
        }

        /// <summary>A geometry read from well-known binary.</summary>
        public static Geometry CreateFromWkb(byte[] wkb)
        {
            IntPtr h;
            int err = Native.OGR_G_CreateFromWkb(wkb, IntPtr.Zero, out h, wkb.Length);
            if (err != 0)
                throw Native.Error("Cannot read the geometry from WKB (OGR error " + err + ")");
            return new Geometry(h, true, null);
        }

        internal void GiveAway()
        {
            if (own != null)
                own.SetHandleAsInvalid();
        }

        public void AddPoint(double x, double y, double z)
        {
            Native.OGR_G_AddPoint(Ptr, x, y, z);
        }

        public void AddPoint_2D(double x, double y)
        {
            Native.OGR_G_AddPoint_2D(Ptr, x, y);
        }

        public void SetPoint_2D(int index, double x, double y)
        {
            Native.OGR_G_SetPoint_2D(Ptr, index, x, y);
        }

        /// <summary>Adds a copy of sub (a ring to a polygon, a part to a collection).</summary>
        public int AddGeometry(Geometry sub)
        {
            return Ogr.Check(Native.OGR_G_AddGeometry(Ptr, sub.Ptr), "AddGeometry");
        }

        public wkbGeometryType GetGeometryType()
        {
            return (wkbGeometryType)Native.OGR_G_GetGeometryType(Ptr);
        }

        public int GetGeometryCount()
        {
            return Native.OGR_G_GetGeometryCount(Ptr);
        }

        /// <summary>Ring or part i (the exterior ring is 0), owned by this geometry.</summary>
        public Geometry GetGeometryRef(int index)
        {
            IntPtr h = Native.OGR_G_GetGeometryRef(Ptr, index);
            return h == IntPtr.Zero ? null : new Geometry(h, false, this);
        }

        public int GetPointCount()
        {
            return Native.OGR_G_GetPointCount(Ptr);
        }

        /// <summary>Writes x, y and z of point index into argout[0..2].</summary>
        public void GetPoint(int index, double[] argout)
        {
            double x, y, z;
            Native.OGR_G_GetPoint(Ptr, index, out x, out y, out z);
            argout[0] = x;
            argout[1] = y;
            argout[2] = z;
        }

        public double GetX(int index)
        {
            return Native.OGR_G_GetX(Ptr, index);
        }

        public double GetY(int index)
        {
            return Native.OGR_G_GetY(Ptr, index);
        }

        /// <summary>The geometry's spatial reference, or null.</summary>
        public SpatialReference GetSpatialReference()
        {
            return SpatialReference.Reference(Native.OGR_G_GetSpatialReference(Ptr));
        }

        public void AssignSpatialReference(SpatialReference srs)
        {
            Native.OGR_G_AssignSpatialReference(Ptr, srs == null ? IntPtr.Zero : srs.Ptr);
        }

        /// <summary>Sets the spatial reference without changing the coordinates, as AssignSpatialReference.</summary>
        public void SetSpatialReference(SpatialReference srs)
        {
            AssignSpatialReference(srs);
        }

        public void FlattenTo2D()
        {
            Native.OGR_G_FlattenTo2D(Ptr);
        }

        public bool Contains(Geometry other)
        {
            return Native.OGR_G_Contains(Ptr, other.Ptr) != 0;
        }

        public bool Intersect(Geometry other)
        {
            return Native.OGR_G_Intersects(Ptr, other.Ptr) != 0;
        }

        /// <summary>The common part of both, or null if it cannot be computed.</summary>
        public Geometry Intersection(Geometry other)
        {
            IntPtr h = Native.OGR_G_Intersection(Ptr, other.Ptr);
            return h == IntPtr.Zero ? null : new Geometry(h, true, null);
        }

        /// <summary>This geometry less other, or null if it cannot be computed.</summary>
        public Geometry Difference(Geometry other)
        {
            IntPtr h = Native.OGR_G_Difference(Ptr, other.Ptr);
            return h == IntPtr.Zero ? null : new Geometry(h, true, null);
        }

        /// <summary>The area in square units of the coordinates (0 for points and lines).</summary>
        public double GetArea()
        {
            return Native.OGR_G_Area(Ptr);
        }

        public void Dispose()
        {
            if (own != null)
                own.Dispose();
        }
    }

    /// <summary>OGREnvelope: a bounding rectangle, laid out as the C struct.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class Envelope
    {
        public double MinX;
        public double MaxX;
        public double MinY;
        public double MaxY;
    }
}
