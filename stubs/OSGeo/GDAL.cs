// Stand-in for the GDAL part of the GDAL .NET bindings (gdal_csharp.dll, namespace OSGeo.GDAL):
// the module calls and raster classes the program makes, each a thin call into Debian's
// libgdal32 C API (GDAL*).
using System;

namespace OSGeo.GDAL
{
    /// <summary>GDALAccess: how a raster is opened.</summary>
    public enum Access
    {
        GA_ReadOnly = 0,
        GA_Update = 1
    }

    /// <summary>GDALDataType: the pixel types the program uses.</summary>
    public enum DataType
    {
        GDT_Byte = 1
    }

    /// <summary>GDALColorInterp: what a band holds.</summary>
    public enum ColorInterp
    {
        GCI_AlphaBand = 6
    }

    /// <summary>CPLErr: the result of a GDAL call.</summary>
    public enum CPLErr
    {
        CE_None = 0,
        CE_Failure = 3
    }

    /// <summary>The GDAL module: driver registration, configuration options, error mode, opening rasters.</summary>
    public static class Gdal
    {
        internal static bool exceptions;

        /// <summary>
        /// A progress report of a long GDAL job: Complete runs from 0 to 1; answering 0 stops the
        /// job.
        /// </summary>
        public delegate int GDALProgressFuncDelegate(double Complete, IntPtr Message, IntPtr Data);

        /// <summary>Registers every raster and vector driver.</summary>
        public static void AllRegister()
        {
            Native.GDALAllRegister();
        }

        /// <summary>From now on failed GDAL calls throw instead of returning an error code or null.</summary>
        public static void UseExceptions()
        {
            exceptions = true;
        }

        /// <summary>Sets a GDAL configuration option (as the environment variable of that name would).</summary>
        public static void SetConfigOption(string key, string value)
        {
            Native.CPLSetConfigOption(key, value);
        }

        /// <summary>The raster driver of that short name (GTiff, PNG, HFA...), or null if there is none.</summary>
        public static Driver GetDriverByName(string name)
        {
            IntPtr h = Native.GDALGetDriverByName(name);
            return h == IntPtr.Zero ? null : new Driver(h);
        }

        /// <summary>Opens a raster with whichever driver recognises it; null (or an exception) when none does.</summary>
        public static Dataset Open(string path, Access access)
        {
            return Dataset.Wrap(Native.GDALOpen(path, (int)access), "Cannot open " + path);
        }

        /// <summary>Throws for a failed CPLErr once exceptions are on; returns the code otherwise.</summary>
        internal static CPLErr Check(int err, string what)
        {
            if (err >= (int)CPLErr.CE_Failure && exceptions)
                throw Native.Error(what + " failed");
            return (CPLErr)err;
        }

        /// <summary>The native progress callback for a delegate (none for null).</summary>
        internal static Native.GDALProgressFunc Callback(GDALProgressFuncDelegate callback)
        {
            if (callback == null)
                return null;
            return (complete, message, data) => callback(complete, message, data);
        }
    }

    /// <summary>A raster driver (owned by GDAL).</summary>
    public class Driver
    {
        internal readonly IntPtr Ptr;

        internal Driver(IntPtr h)
        {
            Ptr = h;
        }

        /// <summary>A metadata item of the driver (e.g. DCAP_CREATE: YES when it makes new rasters with Create).</summary>
        public string GetMetadataItem(string name, string domain)
        {
            return Native.Utf8(Native.GDALGetMetadataItem(Ptr, name, domain));
        }

        /// <summary>Makes a new raster to be written; options are NAME=VALUE creation options.</summary>
        public Dataset Create(string path, int xSize, int ySize, int bands, DataType type, string[] options)
        {
            return Dataset.Wrap(Native.GDALCreate(Ptr, path, xSize, ySize, bands, (int)type, Native.List(options)), "Cannot create " + path);
        }

        /// <summary>
        /// Writes a copy of a raster in this driver's format; strict 1 refuses a lossy copy;
        /// callback reports the progress (callback_data is not passed on).
        /// </summary>
        public Dataset CreateCopy(string path, Dataset src, int strict, string[] options, Gdal.GDALProgressFuncDelegate callback, string callback_data)
        {
            Native.GDALProgressFunc progress = Gdal.Callback(callback);
            IntPtr h = Native.GDALCreateCopy(Ptr, path, src.Ptr, strict, Native.List(options), progress, IntPtr.Zero);
            GC.KeepAlive(progress);
            return Dataset.Wrap(h, "Cannot copy to " + path);
        }
    }

    /// <summary>An open raster; Dispose closes it, which writes what is pending to disk.</summary>
    public class Dataset : IDisposable
    {
        internal readonly IntPtr Ptr;
        readonly OwnedHandle own;

        Dataset(IntPtr h)
        {
            Ptr = h;
            own = new OwnedHandle(h, Native.GDALClose);
        }

        internal static Dataset Wrap(IntPtr h, string what)
        {
            if (h == IntPtr.Zero)
            {
                if (Gdal.exceptions)
                    throw Native.Error(what);
                return null;
            }
            return new Dataset(h);
        }

        public int RasterXSize
        {
            get { return Native.GDALGetRasterXSize(Ptr); }
        }

        public int RasterYSize
        {
            get { return Native.GDALGetRasterYSize(Ptr); }
        }

        public int RasterCount
        {
            get { return Native.GDALGetRasterCount(Ptr); }
        }

        /// <summary>The band of that number, counted from 1 (owned by the raster).</summary>
        public Band GetRasterBand(int number)
        {
            IntPtr h = Native.GDALGetRasterBand(Ptr, number);
            return h == IntPtr.Zero ? null : new Band(h, this);
        }

        /// <summary>
        /// Sets the six affine coefficients from pixel/line to georeferenced coordinates: x origin,
        /// pixel width, row rotation, y origin, column rotation, pixel height (negative for north up).
        /// </summary>
        public CPLErr SetGeoTransform(double[] transform)
        {
            return Gdal.Check(Native.GDALSetGeoTransform(Ptr, transform), "SetGeoTransform");
        }

        /// <summary>Fills the six coefficients (0, 1, 0, 0, 0, 1 when the raster has none).</summary>
        public void GetGeoTransform(double[] argout)
        {
            Native.GDALGetGeoTransform(Ptr, argout);
        }

        /// <summary>Sets the coordinate system (WKT).</summary>
        public CPLErr SetProjection(string wkt)
        {
            return Gdal.Check(Native.GDALSetProjection(Ptr, wkt), "SetProjection");
        }

        /// <summary>
        /// Writes byte pixels of several bands into the window (xOff, yOff, xSize, ySize): buffer
        /// value of band i (bandMap[i], counted from 1) at pixel (c, r) is at
        /// i * bandSpace + r * lineSpace + c * pixelSpace.
        /// </summary>
        public CPLErr WriteRaster(int xOff, int yOff, int xSize, int ySize, byte[] buffer, int buf_xSize, int buf_ySize, int bandCount, int[] bandMap, int pixelSpace, int lineSpace, int bandSpace)
        {
            return Gdal.Check(Native.GDALDatasetRasterIO(Ptr, 1, xOff, yOff, xSize, ySize, buffer, buf_xSize, buf_ySize, (int)DataType.GDT_Byte, bandCount, bandMap, pixelSpace, lineSpace, bandSpace), "WriteRaster");
        }

        /// <summary>
        /// Builds reduced copies of every band at the given factors (2: half size...) with the
        /// resampling named (NEAREST, AVERAGE, ...); callback reports the progress.
        /// </summary>
        public int BuildOverviews(string resampling, int[] overviewlist, Gdal.GDALProgressFuncDelegate callback, string callback_data)
        {
            Native.GDALProgressFunc progress = Gdal.Callback(callback);
            int err = Native.GDALBuildOverviews(Ptr, resampling, overviewlist.Length, overviewlist, 0, null, progress, IntPtr.Zero);
            GC.KeepAlive(progress);
            return (int)Gdal.Check(err, "BuildOverviews");
        }

        /// <summary>Writes cached changes to disk.</summary>
        public void FlushCache()
        {
            Native.GDALFlushCache(Ptr);
        }

        public void Dispose()
        {
            own.Dispose();
        }
    }

    /// <summary>A band of a raster (owned by it; the raster stays open while the band is in use).</summary>
    public class Band
    {
        internal readonly IntPtr Ptr;
        readonly Dataset dataset;

        internal Band(IntPtr h, Dataset dataset)
        {
            Ptr = h;
            this.dataset = dataset;
        }

        /// <summary>The number of reduced copies the band has.</summary>
        public int GetOverviewCount()
        {
            return Native.GDALGetOverviewCount(Ptr);
        }

        /// <summary>Sets every pixel of the band to the value.</summary>
        public CPLErr Fill(double real_fill, double imag_fill)
        {
            return Gdal.Check(Native.GDALFillRaster(Ptr, real_fill, imag_fill), "Fill");
        }

        public CPLErr SetRasterColorInterpretation(ColorInterp val)
        {
            return Gdal.Check(Native.GDALSetRasterColorInterpretation(Ptr, (int)val), "SetRasterColorInterpretation");
        }
    }
}
