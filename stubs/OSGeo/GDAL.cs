// Stand-in for the GDAL part of the GDAL .NET bindings (gdal_csharp.dll, namespace OSGeo.GDAL):
// the module calls the program makes, each a thin call into Debian's libgdal32 C API.
namespace OSGeo.GDAL
{
    /// <summary>The GDAL module: driver registration, configuration options and error mode.</summary>
    public static class Gdal
    {
        internal static bool exceptions;

        /// <summary>Registers every raster and vector driver.</summary>
        public static void AllRegister()
        {
            Native.GDALAllRegister();
        }

        /// <summary>From now on failed GDAL calls throw instead of returning an error code (none of the calls here can fail).</summary>
        public static void UseExceptions()
        {
            exceptions = true;
        }

        /// <summary>Sets a GDAL configuration option (as the environment variable of that name would).</summary>
        public static void SetConfigOption(string key, string value)
        {
            Native.CPLSetConfigOption(key, value);
        }
    }
}
