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
        static readonly RectifyTool rectifyTool = new RectifyTool();
        private string csDir;
        /// <summary>
        /// Names of the selected input and output coordinate systems.
        /// </summary>
        string inPrj, outPrj;
        #endregion
    }
}
