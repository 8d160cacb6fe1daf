namespace GalbeRo.Util
{
    /// <summary>
    /// Folders below the application folder.
    /// </summary>
    public static class GalbeRoPathConstant
    {
        /// <summary>
        /// Where the tile files (.azdb) of download tasks are kept by default: the Download folder
        /// beside the program.
        /// </summary>
        public const string DB_PATH = "Download";
    }
}
