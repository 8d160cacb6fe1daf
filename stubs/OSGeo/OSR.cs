// Stand-in for the OSR part of the GDAL .NET bindings (osr_csharp.dll, namespace OSGeo.OSR):
// spatial references and coordinate transformations, each a thin call into Debian's libgdal32
// C API (OSR*, OCT*). Every spatial reference uses the traditional GIS axis order, so x stays
// longitude (easting) and y latitude (northing), EPSG:4326 included.
using System;

namespace OSGeo.OSR
{
    /// <summary>A coordinate reference system.</summary>
    public class SpatialReference : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        /// <summary>A reference read from WKT; an empty or null text gives an empty reference to import into.</summary>
        public SpatialReference(string wkt)
        {
            Ptr = Native.OSRNewSpatialReference(wkt);
            if (Ptr == IntPtr.Zero)
                throw Native.Error("Cannot read the spatial reference from WKT");
            own = new OwnedHandle(Ptr, Native.OSRRelease);
            Traditional();
        }

        SpatialReference(IntPtr h)
        {
            Ptr = h;
            own = new OwnedHandle(h, Native.OSRRelease);
            Traditional();
        }

        /// <summary>A counted reference to a spatial reference that GDAL holds (a layer's, a geometry's), or null.</summary>
        internal static SpatialReference Reference(IntPtr h)
        {
            if (h == IntPtr.Zero)
                return null;
            Native.OSRReference(h);
            return new SpatialReference(h);
        }

        void Traditional()
        {
            Native.OSRSetAxisMappingStrategy(Ptr, Native.TraditionalGisOrder);
        }

        public int ImportFromEPSG(int code)
        {
            int err = Native.OSRImportFromEPSG(Ptr, code);
            Traditional();
            return err;
        }

        public int ImportFromProj4(string proj4)
        {
            int err = Native.OSRImportFromProj4(Ptr, proj4);
            Traditional();
            return err;
        }

        /// <summary>Sets a well known geographic system: WGS84, WGS72, NAD27, NAD83, or EPSG:n.</summary>
        public int SetWellKnownGeogCS(string name)
        {
            int err = Native.OSRSetWellKnownGeogCS(Ptr, name);
            Traditional();
            return err;
        }

        /// <summary>Turns ESRI names and units (.prj flavour) into the standard ones.</summary>
        public int MorphFromESRI()
        {
            return Native.OSRMorphFromESRI(Ptr);
        }

        public int ExportToWkt(out string wkt)
        {
            IntPtr p;
            int err = Native.OSRExportToWkt(Ptr, out p);
            wkt = Native.Utf8(p);
            Native.VSIFree(p);
            return err;
        }

        /// <summary>1 if both describe the same system, 0 otherwise.</summary>
        public int IsSame(SpatialReference other)
        {
            return Native.OSRIsSame(Ptr, other.Ptr);
        }

        public double GetSemiMajor()
        {
            int err;
            return Native.OSRGetSemiMajor(Ptr, out err);
        }

        public double GetInvFlattening()
        {
            int err;
            return Native.OSRGetInvFlattening(Ptr, out err);
        }

        /// <summary>The size of the linear unit in metres (1 when there is none).</summary>
        public double GetLinearUnits()
        {
            IntPtr name;
            return Native.OSRGetLinearUnits(Ptr, out name);
        }

        /// <summary>Adds the EPSG authority code to a system that has none, when it is a known one.</summary>
        public int AutoIdentifyEPSG()
        {
            return Native.OSRAutoIdentifyEPSG(Ptr);
        }

        /// <summary>The authority code of the node targetKey (null: the whole system), or null.</summary>
        public string GetAuthorityCode(string targetKey)
        {
            return Native.Utf8(Native.OSRGetAuthorityCode(Ptr, targetKey));
        }

        public void Dispose()
        {
            own.Dispose();
        }
    }

    /// <summary>A transformation from one spatial reference to another.</summary>
    public class CoordinateTransformation : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        public CoordinateTransformation(SpatialReference source, SpatialReference target)
        {
            Ptr = Native.OCTNewCoordinateTransformation(source.Ptr, target.Ptr);
            if (Ptr == IntPtr.Zero)
                throw Native.Error("Cannot transform between these spatial references");
            own = new OwnedHandle(Ptr, Native.OCTDestroyCoordinateTransformation);
        }

        /// <summary>Transforms inout[0..2] (x, y, z) in place.</summary>
        public void TransformPoint(double[] inout)
        {
            double[] x = { inout[0] }, y = { inout[1] }, z = { inout.Length > 2 ? inout[2] : 0 };
            Transform(x, y, z);
            inout[0] = x[0];
            inout[1] = y[0];
            if (inout.Length > 2)
                inout[2] = z[0];
        }

        /// <summary>Transforms x and y in place; z goes in as the height and its result is dropped.</summary>
        public void TransformPoint(ref double x, ref double y, double z)
        {
            double[] xs = { x }, ys = { y }, zs = { z };
            Transform(xs, ys, zs);
            x = xs[0];
            y = ys[0];
        }

        /// <summary>Transforms the first count points of the arrays in place; 0 when all went through.</summary>
        public int TransformPoints(int count, double[] x, double[] y, double[] z)
        {
            return Native.OCTTransform(Ptr, count, x, y, z) != 0 ? 0 : 1;
        }

        void Transform(double[] x, double[] y, double[] z)
        {
            if (Native.OCTTransform(Ptr, 1, x, y, z) == 0)
                throw Native.Error("The point cannot be transformed");
        }

        public void Dispose()
        {
            own.Dispose();
        }
    }
}
