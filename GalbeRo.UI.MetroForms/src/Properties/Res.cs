namespace GalbeRo.UI.MetroForms
{
    /// <summary>
    /// Texts the screens show, by subject.
    /// </summary>
    public static class Res
    {
        /// <summary>
        /// Texts shared by several screens.
        /// </summary>
        public static class CommonText
        {
            /// <summary>
            /// An export that ended in failure (an error or a stop).
            /// </summary>
            public static string ExportFailed
            {
                get { return "导出失败！"; }
            }

            /// <summary>
            /// A finished export; {0} is the number of tiles it exported.
            /// </summary>
            public static string ExportMapSuccessInfo
            {
                get { return "导出完成，共导出 {0} 张瓦片。"; }
            }

            /// <summary>
            /// An export that ended without writing an image.
            /// </summary>
            public static string ExportFailedAndWithoutImage
            {
                get { return "导出结束，没有生成影像。"; }
            }

            /// <summary>
            /// A finished ArcGIS export, whose files are opened in the explorer.
            /// </summary>
            public static string ExportWMCEOrExpSuccessInfo
            {
                get { return "导出成功，正在打开导出目录。"; }
            }
        }
    }
}
