/*
 * Sets up two shared rectification tool fields of MapTabControl once, and declares a private
 * holder pairing one route polygon with its lat/lng rectangles for a single elevation calculation.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalbeRo.Business.GridTool;
using GalbeRo.CommonTypes;
using GEPlugin;
using Point = System.Drawing.Point;
using GalbeRo.UI.MetroForms.Properties;
using GalbeRo.Util;
using FC.GEPluginCtrls;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Business;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class MapTabControl
    {
        /// <summary>
        /// 静态初始化
        /// </summary>
        static MapTabControl()
        {
            // Runs once, before the first MapTabControl is created or a static member is used, so
            // every instance shares these values.
            _rectifyTool = new GDALTool();
            rectifyTool = RectifyTool.Instance;
        }

        /// <summary>
        /// 单个计算高程参数
        /// </summary>
        private class ElevationCalcParam
        {
            public MapRoute Polygon;
            public List<RectLatLng> Bounds;
        }
    }
}
