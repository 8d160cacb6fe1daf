using System.IO;

namespace GalbeRo.Business.Common
{
    /// <summary>
    /// Disk space of the drive a folder is on.
    /// </summary>
    public static class DiskHelper
    {
        /// <summary>
        /// The bytes free to the user on the drive holding path (a file or folder, existing or
        /// not: its nearest existing parent decides); -1 when the drive cannot be read.
        /// </summary>
        public static long GetFreeSpace(string path)
        {
            try
            {
                string full = Path.GetFullPath(path);
                while (!Directory.Exists(full))
                {
                    string parent = Path.GetDirectoryName(full);
                    if (string.IsNullOrEmpty(parent))
                    {
                        break;
                    }
                    full = parent;
                }
                DriveInfo best = null;
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    string root = drive.RootDirectory.FullName;
                    // The drive whose root is the longest prefix of the path holds it (on Unix
                    // "/" holds everything, "/home" only what is under it).
                    if (full.StartsWith(root) && (best == null || root.Length > best.RootDirectory.FullName.Length) && drive.IsReady)
                    {
                        best = drive;
                    }
                }
                return best != null ? best.AvailableFreeSpace : -1;
            }
            catch (IOException)
            {
                return -1;
            }
        }
    }
}
