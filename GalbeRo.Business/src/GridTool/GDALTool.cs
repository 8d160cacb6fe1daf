using System;
using System.Globalization;
using System.IO;
using GalbeRo.Util;
using OSGeo.GDAL;

namespace GalbeRo.Business.GridTool
{
    /// <summary>
    /// 栅格工具：格式转换、构建概略（金字塔）、读取影像大小，经由 GDAL
    /// </summary>
    public class GDALTool
    {
        /// <summary>
        /// 进度回调：Complete 从 0 到 1；返回 0 则中止
        /// </summary>
        public delegate int ProcessDelegate(double Complete, IntPtr Message, IntPtr Data);

        /// <summary>
        /// 初始化 GDAL：注册所有驱动并设置读写文件的选项；启动时调用一次
        /// </summary>
        public static void Init()
        {
            GdalInitUtil.InitAll();
        }

        /// <summary>
        /// 转换格式：把 srcFile 复制为 format 格式的 dstFile
        /// </summary>
        /// <param name="srcFile">源文件</param>
        /// <param name="dstFile">目标文件（其目录不存在时创建）</param>
        /// <param name="format">目标格式</param>
        /// <param name="options">创建选项，NAME=VALUE，以空格或分号分隔；空为无</param>
        /// <param name="worldFile">是否同时写世界文件</param>
        /// <param name="deleteSrc">成功后是否删除源文件</param>
        /// <param name="progress">进度回调，可为 null</param>
        /// <param name="msg">结果说明或错误信息</param>
        /// <returns>是否成功</returns>
        public bool CreateCopyFromFile(string srcFile, string dstFile, GridFormat format, string options, bool worldFile, bool deleteSrc, ProcessDelegate progress, ref string msg)
        {
            try
            {
                Driver driver = GetDriver(format);
                if (driver == null)
                {
                    msg = string.Format("不支持写入格式 {0}", format);
                    return false;
                }
                // Off Windows, GDAL (and Path) take '\' as part of a name: the screens'
                // "folder\name" becomes "folder/name".
                dstFile = Path.DirectorySeparatorChar == '\\' ? dstFile : dstFile.Replace('\\', '/');
                string dir = Path.GetDirectoryName(Path.GetFullPath(dstFile));
                Directory.CreateDirectory(dir);
                using (Dataset src = Gdal.Open(srcFile, Access.GA_ReadOnly))
                {
                    if (src == null)
                    {
                        msg = string.Format("无法打开文件 {0}", srcFile);
                        return false;
                    }
                    string[] createOptions = string.IsNullOrEmpty(options) ? null : options.Split(new[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    Gdal.GDALProgressFuncDelegate callback = progress == null ? null : new Gdal.GDALProgressFuncDelegate(progress);
                    using (Dataset dst = driver.CreateCopy(dstFile, src, 0, createOptions, callback, null))
                    {
                        if (dst == null)
                        {
                            msg = string.Format("无法写入文件 {0}", dstFile);
                            return false;
                        }
                        if (worldFile)
                        {
                            double[] transform = new double[6];
                            src.GetGeoTransform(transform);
                            WriteWorldFile(dstFile, transform);
                        }
                    }
                }
                if (deleteSrc)
                {
                    DeleteRasterFile(srcFile);
                }
                msg = string.Format("{0} → {1}", srcFile, dstFile);
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 构建概略：在影像内（.img）或旁边（.ovr）写入按 levels 缩小的副本
        /// </summary>
        /// <param name="srcFile">影像文件</param>
        /// <param name="resampling">重采样方式：NEAREST、AVERAGE 等</param>
        /// <param name="levels">缩小倍数，如 2、4、8</param>
        /// <param name="progress">进度回调，可为 null</param>
        /// <param name="msg">结果说明或错误信息</param>
        /// <returns>是否成功</returns>
        public bool BuildOverviews(string srcFile, string resampling, int[] levels, ProcessDelegate progress, ref string msg)
        {
            if (levels == null || levels.Length == 0)
            {
                msg = string.Format("没有为 {0} 指定概略级数", srcFile);
                return false;
            }
            try
            {
                using (Dataset ds = Gdal.Open(srcFile, Access.GA_Update))
                {
                    if (ds == null)
                    {
                        msg = string.Format("无法打开文件 {0}", srcFile);
                        return false;
                    }
                    Gdal.GDALProgressFuncDelegate callback = progress == null ? null : new Gdal.GDALProgressFuncDelegate(progress);
                    if (ds.BuildOverviews(resampling, levels, callback, null) != (int)CPLErr.CE_None)
                    {
                        msg = string.Format("无法为 {0} 构建概略", srcFile);
                        return false;
                    }
                }
                msg = string.Format("{0}：{1} 个概略", srcFile, levels.Length);
                return true;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 影像的像素大小：{宽, 高}；无法读取时返回 null
        /// </summary>
        public int[] GetImagePixelSize(string srcFile, ref string msg)
        {
            try
            {
                using (Dataset ds = Gdal.Open(srcFile, Access.GA_ReadOnly))
                {
                    if (ds == null)
                    {
                        msg = string.Format("无法打开文件 {0}", srcFile);
                        return null;
                    }
                    return new[] { ds.RasterXSize, ds.RasterYSize };
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The GDAL driver that writes a format, or null when none does.
        /// </summary>
        internal static Driver GetDriver(GridFormat format)
        {
            string name = GetDriverName(format);
            return name == null ? null : Gdal.GetDriverByName(name);
        }

        /// <summary>
        /// The GDAL driver name of a format, or null when no driver writes it.
        /// </summary>
        internal static string GetDriverName(GridFormat format)
        {
            switch (format)
            {
                case GridFormat.Png:
                    return "PNG";
                case GridFormat.Jpeg:
                    return "JPEG";
                case GridFormat.GTiff:
                    return "GTiff";
                case GridFormat.Img:
                    return "HFA";
                case GridFormat.Bmp:
                    return "BMP";
                case GridFormat.Gif:
                    return "GIF";
                case GridFormat.Kml:
                    return "KMLSUPEROVERLAY";
                case GridFormat.Dem:
                    return "USGSDEM";
                case GridFormat.AIG:
                    return "AIG";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The file extension of a format, with its dot.
        /// </summary>
        internal static string GetExtension(GridFormat format)
        {
            switch (format)
            {
                case GridFormat.Png:
                    return ".png";
                case GridFormat.Jpeg:
                    return ".jpg";
                case GridFormat.GTiff:
                    return ".tif";
                case GridFormat.Img:
                    return ".img";
                case GridFormat.Bmp:
                    return ".bmp";
                case GridFormat.Gif:
                    return ".gif";
                case GridFormat.Kml:
                    return ".kmz";
                case GridFormat.Dem:
                    return ".dem";
                default:
                    return ".adf";
            }
        }

        /// <summary>
        /// Writes the world file of an image: a.png gets a.pgw, a.tif a.tfw, a.jpg a.jgw (the first
        /// and last letter of the extension and a w). Its six lines are the pixel width, the two
        /// rotations, the pixel height and the centre of the top-left pixel.
        /// </summary>
        internal static string WriteWorldFile(string imageFile, double[] transform)
        {
            string ext = Path.GetExtension(imageFile);
            string worldExt = ext.Length >= 3 ? "." + ext[1] + ext[ext.Length - 1] + "w" : ".wld";
            string worldFile = Path.ChangeExtension(imageFile, worldExt);
            CultureInfo inv = CultureInfo.InvariantCulture;
            double[] lines =
            {
                transform[1],
                transform[4],
                transform[2],
                transform[5],
                transform[0] + transform[1] / 2 + transform[2] / 2,
                transform[3] + transform[4] / 2 + transform[5] / 2
            };
            using (StreamWriter writer = new StreamWriter(worldFile))
            {
                foreach (double line in lines)
                {
                    writer.WriteLine(line.ToString("R", inv));
                }
            }
            return worldFile;
        }

        /// <summary>
        /// Deletes a raster file and the sidecar GDAL may have written beside it.
        /// </summary>
        internal static void DeleteRasterFile(string file)
        {
            File.Delete(file);
            File.Delete(file + ".aux.xml");
        }
    }
}
