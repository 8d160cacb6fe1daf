/*
 * Prepares GDAL and OGR for use. InitAll registers raster and vector drivers, turns on exception
 * mode, sets process-wide configuration options and gives three vector drivers a default
 * creation-data-type list. InitPart only registers raster drivers and sets the two encoding
 * options. Because the options are global, whichever method runs last decides
 * GDAL_FILENAME_IS_UTF8: YES from InitAll, NO from InitPart.
 */
using OSGeo.GDAL;
using OSGeo.OGR;
using OSGeo.OSR;
using System;

namespace GalbeRo.Util
{
    /// <summary>
    /// GDAL系统初始化类
    /// </summary>
    public class GdalInitUtil
    {
        /// <summary>
        /// 初始化一些设置
        /// </summary>
        public static void InitAll()
        {
            Gdal.AllRegister();
            Gdal.UseExceptions();
            Ogr.UseExceptions();
            Ogr.RegisterAll();
            Gdal.SetConfigOption("SHAPE_ENCODING", "UTF-8");
            Gdal.SetConfigOption("GDAL_FILENAME_IS_UTF8", "YES");
            Gdal.SetConfigOption("LD_LIBRARY_PATH", Environment.CurrentDirectory);
            //Ogr配置
            AssignBigEndianFlags(Ogr.GetDriverByName("ESRI Shapefile"));
            AssignBigEndianFlags(Ogr.GetDriverByName("ENVI"));
            AssignBigEndianFlags(Ogr.GetDriverByName("netCDF"));
        }

        /// <summary>
        /// 注册
        /// </summary>
        public static void InitPart()
        {
            //注册
            Gdal.AllRegister();
            //中文路径
            Gdal.SetConfigOption("GDAL_FILENAME_IS_UTF8", "NO");
            //支持中文路径
            Gdal.SetConfigOption("SHAPE_ENCODING", "UTF-8");
        }

        /// <summary>
        /// Ogr配置
        /// </summary>
        /// <param name="obj">对象</param>
        private static void AssignBigEndianFlags(OSGeo.OGR.Driver obj)
        {
            // A driver absent from the build comes back null and is skipped, and an existing
            // DMD_CREATIONDATATYPES value is left unchanged.
            if (obj != null && obj.GetMetadataItem("DMD_CREATIONDATATYPES", "") == null)
                obj.SetMetadataItem("DMD_CREATIONDATATYPES", "Integer Short Float Byte");
        }
    }
}
