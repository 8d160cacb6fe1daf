using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using GalbeRo;
using GalbeRo.Util;
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class ExportFileForm : MetroForm
    {
        #region 字段
        /// <summary>
        /// Holds the features being exported; it stays null until one is assigned.
        /// </summary>
        FileEntity fileEntity = null;
        //纠偏工具类
        static readonly RectifyTool rectifyTool;
        private string csDir;
        /// <summary>
        /// Names of the selected input and output coordinate systems.
        /// </summary>
        string inPrj, outPrj;
        #endregion

        /// <summary>
        /// 导出点数据：文件类型（Shapefile、Excel、KML）、保存位置，可选坐标纠偏和坐标系转换。
        /// </summary>
        /// <param name="fileEntity">要导出的点及其属性</param>
        public ExportFileForm(FileEntity fileEntity)
        {
            InitializeComponent();
            this.fileEntity = fileEntity;
            // The coordinate-system files (CGCS2000.txt, WGS84.txt, Xian80.txt, Beijing54.txt,
            // GoogleMaps.txt, GCJ02ToWGS84.txt) sit in the program's coordinate-system folder,
            // the one the map export reads its projections from.
            csDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CoordinateSystem");
        }
    }
}
