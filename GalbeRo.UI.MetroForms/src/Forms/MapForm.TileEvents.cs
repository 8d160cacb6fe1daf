/*
 * Reacts to map-tile and mouse events by showing or hiding a loading indicator and clearing the
 * position readout. Each update is marshalled onto the UI thread with Invoke. A static constructor
 * sets up shared class-level state once, and two small helpers read an overlay's marker count and
 * pair bounds with a route.
 */
using GalbeRo.Business.Util;
using GalbeRo.Core.Util;
using GalbeRo.UI.Common.Enum;
using GalbeRo.UI.MetroForms.Base;
using GalbeRo.UI.MetroForms.Controls.Config;
using GalbeRo.Util;
using GalbeRo.Util.Constant;
using GalbeRo.UI.WindowsForms.Base;
using GalbeRo.UI.WindowsForms.MapProject;
using GalbeRo.UI.WindowsForms.MapProject.Model;
using GalbeRo.UI.WindowsForms.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using FC.GEPluginCtrls;
using GEPlugin;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Threading;
using System.Windows.Forms;
using GalbeRo.Util.Extensions;
using SharpKml.Base;
using SharpKml.Dom;
using ComboBox = System.Windows.Forms.ComboBox;
using MessageBox = System.Windows.Forms.MessageBox;
using ListItem = GalbeRo.Business.Entities.SystemSet.ListItem;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace GalbeRo.UI.MetroForms.Forms
{
    public partial class MapForm : DevComponents.DotNetBar.OfficeForm
    {
        #region 函数

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        static MapForm()
        {
            // Runs once for the class, before any MapForm exists, so every form shares this one
            // RectifyTool instance.
            rectifyTool = RectifyTool.Instance;
            // Created here but not started; once started, a Windows Forms timer raises its ticks
            // on the UI thread.
            GEInitTimer = new System.Windows.Forms.Timer();
        }
        #endregion

        #region private method

        private void MapTile_MapLoadEvent()
        {
            // Invoke runs the delegate on the form's thread and blocks until it finishes, because
            // controls may only be changed on the thread that created them.
            this.Invoke(new Action(delegate
            {
                OnTileLoadCmd.Visible = true;
            }));
        }

        private void MapTile_MapLoadCompleteEvent()
        {
            this.Invoke(new Action(delegate
            {
                // Hides the indicator that MapTile_MapLoadEvent made visible.
                OnTileLoadCmd.Visible = false;
            }));
        }

        private void MapTile_MapMouseOutEvent()
        {
            this.Invoke(new Action(delegate
            {
                OnPositionChangedCmd.Text = "";
            }));
        }

        /// <summary>
        /// Uses only the overlay value; the key is ignored.
        /// </summary>
        private static int GetMarkerCount(KeyValuePair<string, GalbeRoOverlay> kvp)
        {
            return kvp.Value.Markers.Count;
        }
        #endregion

        #endregion

        /// <summary>
        /// Holds a list of rectangle bounds together with a route, so both can be passed as one
        /// object.
        /// </summary>
        private class ElevationCalcParam
        {
            public List<RectLatLng> Bounds;
            public MapRoute Polygon;
        }
    }
}
