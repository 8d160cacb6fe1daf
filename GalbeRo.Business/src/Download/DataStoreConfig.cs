using System.Drawing.Imaging;
using System.IO;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Where and how a task stores its tiles: in its .azdb map database (Mdb) or as image files in
    /// folders under RootPath, the folder of the task's tile file.
    /// </summary>
    public class DataStoreConfig
    {
        public DataStoreConfig(string rootPath)
        {
            RootPath = rootPath;
            DataStoreType = DownloadStoreType.Mdb;
            ImageType = ImageFormat.Png;
        }

        /// <summary>
        /// The folder the task's data lives in.
        /// </summary>
        public string RootPath { get; set; }

        public DownloadStoreType DataStoreType { get; set; }

        /// <summary>
        /// The image format of tile files; its lower-case name is their extension.
        /// </summary>
        public ImageFormat ImageType { get; set; }

        /// <summary>
        /// Whether tile files of an XYZ folder store are kept under hashed names (the cache folders)
        /// instead of level\column\row.
        /// </summary>
        public bool EnableHypertextDir { get; set; }

        /// <summary>
        /// The folder of a row of tiles: RootPath\region\level\row\ (with the closing separator,
        /// so a column number and extension make the file name).
        /// </summary>
        public string GetTileNameSaveDirectory(string regionDirName, int level, long row)
        {
            return string.Format(@"{0}\{1}\{2}\{3}\", RootPath, regionDirName, level, row);
        }

        /// <summary>
        /// The cache folder of tiles stored under hashed names: 0 for tiles of most sources, 1 for
        /// the Tianditu API hosts, 2 for the other hosts with numbered sub-domains.
        /// </summary>
        public string GetTileNameSaveDirectory(int cacheIndex)
        {
            return Path.Combine(RootPath, "cache" + cacheIndex);
        }
    }
}
