// Stand-in for the native side of the GDAL/OGR/OSR .NET bindings (gdal_wrap, ogr_wrap,
// osr_wrap): the GDAL C API functions the stand-in classes call, imported from Debian's
// libgdal32 (libgdal.so.32, found by the dynamic loader on x86 and Arm alike).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OSGeo
{
    internal static class Native
    {
        /// <summary>
        /// Every import names this one shared object. The loader resolves it on the first call, not
        /// at start-up, so a system without libgdal.so.32 fails with DllNotFoundException only when
        /// GDAL is first used.
        /// </summary>
        const string Lib = "libgdal.so.32";

        // cpl
        [DllImport(Lib)] internal static extern void CPLSetConfigOption(string key, string value);
        [DllImport(Lib)] internal static extern IntPtr CPLGetLastErrorMsg();
        [DllImport(Lib)] internal static extern void VSIFree(IntPtr p);

        // gdal
        [DllImport(Lib)] internal static extern void GDALAllRegister();
        [DllImport(Lib)] internal static extern IntPtr GDALGetMetadataItem(IntPtr h, string name, string domain);
        [DllImport(Lib)] internal static extern int GDALSetMetadataItem(IntPtr h, string name, string value, string domain);

        // gdal: raster drivers, datasets and bands
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        internal delegate int GDALProgressFunc(double complete, IntPtr message, IntPtr data);
        [DllImport(Lib)] internal static extern IntPtr GDALGetDriverByName(string name);
        [DllImport(Lib)] internal static extern IntPtr GDALOpen(string path, int access);
        [DllImport(Lib)] internal static extern IntPtr GDALCreate(IntPtr driver, string path, int xSize, int ySize, int bands, int type, string[] options);
        [DllImport(Lib)] internal static extern IntPtr GDALCreateCopy(IntPtr driver, string path, IntPtr src, int strict, string[] options, GDALProgressFunc progress, IntPtr progressData);
        [DllImport(Lib)] internal static extern void GDALClose(IntPtr h);
        [DllImport(Lib)] internal static extern int GDALGetRasterXSize(IntPtr h);
        [DllImport(Lib)] internal static extern int GDALGetRasterYSize(IntPtr h);
        [DllImport(Lib)] internal static extern int GDALGetRasterCount(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr GDALGetRasterBand(IntPtr h, int number);
        [DllImport(Lib)] internal static extern int GDALSetGeoTransform(IntPtr h, double[] transform);
        [DllImport(Lib)] internal static extern int GDALGetGeoTransform(IntPtr h, [Out] double[] transform);
        [DllImport(Lib)] internal static extern int GDALSetProjection(IntPtr h, string wkt);
        [DllImport(Lib)] internal static extern int GDALDatasetRasterIO(IntPtr h, int rwFlag, int xOff, int yOff, int xSize, int ySize, [In, Out] byte[] data, int bufXSize, int bufYSize, int type, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace);
        [DllImport(Lib)] internal static extern int GDALBuildOverviews(IntPtr h, string resampling, int overviewCount, int[] overviews, int bandCount, int[] bands, GDALProgressFunc progress, IntPtr progressData);
        [DllImport(Lib)] internal static extern void GDALFlushCache(IntPtr h);
        [DllImport(Lib)] internal static extern int GDALGetOverviewCount(IntPtr band);
        [DllImport(Lib)] internal static extern int GDALFillRaster(IntPtr band, double real, double imaginary);
        [DllImport(Lib)] internal static extern int GDALSetRasterColorInterpretation(IntPtr band, int interp);

        // ogr: registry, drivers, data sources
        [DllImport(Lib)] internal static extern void OGRRegisterAll();
        [DllImport(Lib)] internal static extern IntPtr OGRGetDriverByName(string name);
        [DllImport(Lib)] internal static extern IntPtr OGROpen(string path, int update, IntPtr driverOut);
        [DllImport(Lib)] internal static extern IntPtr OGR_Dr_Open(IntPtr h, string path, int update);
        [DllImport(Lib)] internal static extern IntPtr OGR_Dr_CreateDataSource(IntPtr h, string path, string[] options);
        [DllImport(Lib)] internal static extern void OGR_DS_Destroy(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_DS_CreateLayer(IntPtr h, string name, IntPtr srs, int type, string[] options);
        [DllImport(Lib)] internal static extern int OGR_DS_GetLayerCount(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_DS_GetLayer(IntPtr h, int i);
        [DllImport(Lib)] internal static extern IntPtr OGR_DS_GetLayerByName(IntPtr h, string name);
        [DllImport(Lib)] internal static extern int OGR_DS_SyncToDisk(IntPtr h);

        // ogr: layers
        [DllImport(Lib)] internal static extern int OGR_L_CreateField(IntPtr h, IntPtr field, int approxOK);
        [DllImport(Lib)] internal static extern int OGR_L_CreateFeature(IntPtr h, IntPtr feature);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetLayerDefn(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetName(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetSpatialRef(IntPtr h);
        [DllImport(Lib)] internal static extern long OGR_L_GetFeatureCount(IntPtr h, int force);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetFeature(IntPtr h, long fid);
        [DllImport(Lib)] internal static extern int OGR_L_GetExtent(IntPtr h, [In, Out] OGR.Envelope extent, int force);
        [DllImport(Lib)] internal static extern void OGR_L_ResetReading(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_L_GetNextFeature(IntPtr h);
        [DllImport(Lib)] internal static extern int OGR_L_SyncToDisk(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_L_SetSpatialFilter(IntPtr h, IntPtr geometry);
        [DllImport(Lib)] internal static extern int OGR_L_SetAttributeFilter(IntPtr h, string query);

        // ogr: feature and field definitions, features
        [DllImport(Lib)] internal static extern int OGR_FD_GetGeomType(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_Fld_Create(string name, int type);
        [DllImport(Lib)] internal static extern void OGR_Fld_Destroy(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_Fld_SetWidth(IntPtr h, int width);
        [DllImport(Lib)] internal static extern IntPtr OGR_Fld_GetNameRef(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_Create(IntPtr defn);
        [DllImport(Lib)] internal static extern void OGR_F_Destroy(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_F_SetFieldInteger(IntPtr h, int i, int value);
        [DllImport(Lib)] internal static extern void OGR_F_SetFieldDouble(IntPtr h, int i, double value);
        [DllImport(Lib)] internal static extern void OGR_F_SetFieldString(IntPtr h, int i, string value);
        [DllImport(Lib)] internal static extern int OGR_F_GetFieldCount(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_GetFieldDefnRef(IntPtr h, int i);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_GetFieldAsString(IntPtr h, int i);
        [DllImport(Lib)] internal static extern IntPtr OGR_F_GetGeometryRef(IntPtr h);
        [DllImport(Lib)] internal static extern int OGR_F_SetGeometry(IntPtr h, IntPtr geometry);
        [DllImport(Lib)] internal static extern int OGR_F_SetGeometryDirectly(IntPtr h, IntPtr geometry);

        // ogr: geometries
        [DllImport(Lib)] internal static extern IntPtr OGR_G_CreateGeometry(int type);
        [DllImport(Lib)] internal static extern int OGR_G_CreateFromWkb(byte[] wkb, IntPtr srs, out IntPtr geometry, int size);
        [DllImport(Lib)] internal static extern void OGR_G_DestroyGeometry(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_Clone(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_ForceToPolygon(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_G_AddPoint(IntPtr h, double x, double y, double z);
        [DllImport(Lib)] internal static extern void OGR_G_AddPoint_2D(IntPtr h, double x, double y);
        [DllImport(Lib)] internal static extern void OGR_G_SetPoint_2D(IntPtr h, int i, double x, double y);
        [DllImport(Lib)] internal static extern int OGR_G_AddGeometry(IntPtr h, IntPtr sub);
        [DllImport(Lib)] internal static extern int OGR_G_GetGeometryType(IntPtr h);
        [DllImport(Lib)] internal static extern int OGR_G_GetGeometryCount(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_GetGeometryRef(IntPtr h, int i);
        [DllImport(Lib)] internal static extern int OGR_G_GetPointCount(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_G_GetPoint(IntPtr h, int i, out double x, out double y, out double z);
        [DllImport(Lib)] internal static extern double OGR_G_GetX(IntPtr h, int i);
        [DllImport(Lib)] internal static extern double OGR_G_GetY(IntPtr h, int i);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_GetSpatialReference(IntPtr h);
        [DllImport(Lib)] internal static extern void OGR_G_AssignSpatialReference(IntPtr h, IntPtr srs);
        [DllImport(Lib)] internal static extern void OGR_G_FlattenTo2D(IntPtr h);
        [DllImport(Lib)] internal static extern int OGR_G_Contains(IntPtr h, IntPtr other);
        [DllImport(Lib)] internal static extern int OGR_G_Intersects(IntPtr h, IntPtr other);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_Intersection(IntPtr h, IntPtr other);
        [DllImport(Lib)] internal static extern IntPtr OGR_G_Difference(IntPtr h, IntPtr other);
        [DllImport(Lib)] internal static extern double OGR_G_Area(IntPtr h);

        // osr
        [DllImport(Lib)] internal static extern IntPtr OSRNewSpatialReference(string wkt);
        [DllImport(Lib)] internal static extern int OSRReference(IntPtr h);
        [DllImport(Lib)] internal static extern void OSRRelease(IntPtr h);
        [DllImport(Lib)] internal static extern void OSRSetAxisMappingStrategy(IntPtr h, int strategy);
        [DllImport(Lib)] internal static extern int OSRImportFromEPSG(IntPtr h, int code);
        [DllImport(Lib)] internal static extern int OSRImportFromProj4(IntPtr h, string proj4);
        [DllImport(Lib)] internal static extern int OSRSetWellKnownGeogCS(IntPtr h, string name);
        [DllImport(Lib)] internal static extern int OSRMorphFromESRI(IntPtr h);
        /// <summary>
        /// The WKT comes back in memory the caller now owns. GDAL's C API wants it freed with
        /// CPLFree, which is VSIFree, so a caller here must read it with Utf8 and then call
        /// VSIFree.
        /// </summary>
        [DllImport(Lib)] internal static extern int OSRExportToWkt(IntPtr h, out IntPtr wkt);
        [DllImport(Lib)] internal static extern int OSRIsSame(IntPtr h, IntPtr other);
        [DllImport(Lib)] internal static extern double OSRGetSemiMajor(IntPtr h, out int err);
        [DllImport(Lib)] internal static extern double OSRGetInvFlattening(IntPtr h, out int err);
        [DllImport(Lib)] internal static extern double OSRGetLinearUnits(IntPtr h, out IntPtr name);
        [DllImport(Lib)] internal static extern int OSRAutoIdentifyEPSG(IntPtr h);
        [DllImport(Lib)] internal static extern IntPtr OSRGetAuthorityCode(IntPtr h, string targetKey);
        [DllImport(Lib)] internal static extern IntPtr OCTNewCoordinateTransformation(IntPtr source, IntPtr target);
        [DllImport(Lib)] internal static extern void OCTDestroyCoordinateTransformation(IntPtr h);
        [DllImport(Lib)] internal static extern int OCTTransform(IntPtr h, int count, [In, Out] double[] x, [In, Out] double[] y, [In, Out] double[] z);

        /// <summary>OSR's OAMS_TRADITIONAL_GIS_ORDER: x is longitude (easting), y latitude.</summary>
        internal const int TraditionalGisOrder = 0;

        /// <summary>Reads a UTF-8 C string that GDAL keeps; null stays null.</summary>
        internal static string Utf8(IntPtr p)
        {
            if (p == IntPtr.Zero)
                return null;
            int n = 0;
            while (Marshal.ReadByte(p, n) != 0)
                n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(p, bytes, 0, n);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>A string list as GDAL wants it (char**), ending in a null entry.</summary>
        internal static string[] List(string[] items)
        {
            if (items == null)
                return null;
            string[] list = new string[items.Length + 1];
            Array.Copy(items, list, items.Length);
            return list;
        }

        internal static string LastError()
        {
            return Utf8(CPLGetLastErrorMsg());
        }

        /// <summary>Thrown where the bindings throw: a null object, or an error once exceptions are on.</summary>
        internal static ApplicationException Error(string what)
        {
            string msg = LastError();
            return new ApplicationException(string.IsNullOrEmpty(msg) ? what : msg);
        }
    }

    /// <summary>
    /// Owns one GDAL object and releases it once, on Dispose or at finalization.
    /// </summary>
    internal sealed class OwnedHandle : SafeHandle
    {
        readonly Action<IntPtr> release;

        internal OwnedHandle(IntPtr h, Action<IntPtr> release) : base(IntPtr.Zero, true)
        {
            this.release = release;
            SetHandle(h);
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        /// <summary>
        /// SafeHandle runs this at most once, whichever of Dispose or the finalizer comes first.
        /// Returning true reports the release as done, since the GDAL release functions declared
        /// here return nothing to check.
        /// </summary>
        protected override bool ReleaseHandle()
        {
            release(handle);
            return true;
        }
    }
}
