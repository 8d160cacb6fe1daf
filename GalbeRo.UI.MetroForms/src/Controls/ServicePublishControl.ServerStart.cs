using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalbeRo.CommonTypes;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// The tile-service page: starts and stops the tile server GalbeRo.Tiles.exe (a console
    /// process beside the program, or the Windows service), publishes map sources to it (a tile
    /// file, an online source, a tile package or an ArcGIS cache) and lists, previews, copies and
    /// deletes the published services. It talks JSON over HTTP to the addresses that the shared
    /// Config/service.xml names.
    /// </summary>
    public partial class ServicePublishControl : UserControl
    {
        /// <summary>
        /// The tile server's address when Config/service.xml names none.
        /// </summary>
        private const string DefaultServerRoot = "http://localhost:8089";

        /// <summary>
        /// The DPI of the OGC WMTS standard rendering pixel (0.28 mm): 25.4 / 0.28, about 90.71.
        /// </summary>
        private const double WmtsDpi = 25.4 / 0.28;

        /// <summary>
        /// How often a running server is checked, in milliseconds.
        /// </summary>
        private const int MonitorInterval = 10000;

        /// <summary>
        /// Keeps two refreshes of the list of services from interleaving.
        /// </summary>
        private readonly object _refreshSvcLock = new object();

        private MetroCommands _commands;

        /// <summary>
        /// The DPI of the chosen source; 0 until a source is chosen (the server then takes the
        /// source's own).
        /// </summary>
        private double _originDpi;

        /// <summary>
        /// The service name the page suggested for the chosen source.
        /// </summary>
        private string _initSerciceName;

        public ServicePublishControl()
        {
            InitializeComponent();

            cmbx_WMTSDPIType.SelectedIndex = 0;
            cmbx_AgsDPIType.SelectedIndex = 0;
            cmbox_RectifyMigrationType.SelectedIndex = 0;
            AddOnlineMapProviderItems();
            InitOnlineMapProviders();
        }

        public MetroCommands Commands
        {
            get { return _commands; }
            set
            {
                if (value != _commands)
                {
                    var oldValue = _commands;
                    _commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the close button to ServicePublishCommands.Cancel; a null value unbinds it.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                cancelButton.Command = newValue.ServicePublishCommands.Cancel;
            }
            else
            {
                cancelButton.Command = null;
            }
        }

        /// <summary>
        /// The tile server's address without a trailing slash: the ServerRoot setting of
        /// Config/service.xml, e.g. http://localhost:8089.
        /// </summary>
        private string ServerRoot
        {
            get
            {
                string root = GetSetting("ServerRoot");
                return string.IsNullOrWhiteSpace(root) ? DefaultServerRoot : root.Trim().TrimEnd('/');
            }
        }

        /// <summary>
        /// The published services: list, health check and deletion.
        /// </summary>
        private string ServerInstanceUrl
        {
            get { return ServerRoot + "/webapi/instance"; }
        }

        /// <summary>
        /// The server's memcached switch and count.
        /// </summary>
        private string ServerMemcacheUrl
        {
            get { return ServerRoot + "/webapi/memcache"; }
        }

        /// <summary>
        /// The online source's area as "(left,bottom),(right,top)", held in the four corner boxes
        /// where the user can change it.
        /// </summary>
        private string OnlineMapBounds
        {
            get
            {
                return string.Format("({0},{1}),({2},{3})", tbx_LeftBottomX.Text.Trim(), tbx_LeftBottomY.Text.Trim(),
                    tbx_RightTopX.Text.Trim(), tbx_RightTopY.Text.Trim());
            }
            set
            {
                string[] corners = value.Replace("(", "").Replace(")", "").Split(',');
                tbx_LeftBottomX.Text = corners[0];
                tbx_LeftBottomY.Text = corners[1];
                tbx_RightTopX.Text = corners[2];
                tbx_RightTopY.Text = corners[3];
            }
        }

        /// <summary>
        /// The STYLE setting of a published service: the name of its visual style. The page offers
        /// no tile adjustment, so a service is published in the default style (Normal: the tiles as
        /// the source gives them).
        /// </summary>
        private string GetVisualStyleString()
        {
            return new VisualStyle().Style.ToString();
        }

        /// <summary>
        /// Fills the online source button's menu: one group with every map source by its Chinese
        /// name, each item carrying its source's name in Tag (InitOnlineMapProviders wires them).
        /// Sources whose names are hidden strings (blank here) and those without a projection (the
        /// page and the server need its bounds) are not offered.
        /// </summary>
        private void AddOnlineMapProviderItems()
        {
            var group = new ButtonItem("buttonItem_OnlineMaps", "在线地图");
            foreach (GalbeRoProvider provider in GalbeRoProviders.List.Where(p => !(p is EmptyProvider) && !string.IsNullOrEmpty(p.CnName) && p.Projection != null).OrderBy(p => p.CnName))
            {
                group.SubItems.Add(new ButtonItem("", provider.CnName) { Tag = provider.Name });
            }
            buttonX_MapProvider.SubItems.Add(group);
        }

        /// <summary>
        /// Shows whether the tile server already runs, and if so its services and cache state.
        /// </summary>
        private void ServicePublishControl_Load(object sender, EventArgs e)
        {
            if (TryToConnectServer(0))
            {
                SetStartStatus();
                RefreshServicesDataGrid();
                CheckMemCacheState();
            }
            else
            {
                SetStopStatus();
            }
        }

        /// <summary>
        /// The switch starts the tile server when turned on and stops it when turned off, in the
        /// background while the spinner shows.
        /// </summary>
        private void serviceSwitchButton_Click(object sender, EventArgs e)
        {
            progressPic.Visible = true;
            progressPic.IsRunning = true;
            var worker = new BackgroundWorker();
            if (serviceSwitchButton.Value)
            {
                worker.DoWork += worker_StartService;
                worker.RunWorkerCompleted += worker_RunStartCompleted;
            }
            else
            {
                worker.DoWork += worker_StopService;
                worker.RunWorkerCompleted += worker_RunStopCompleted;
            }
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the tile server the chosen way unless it already runs (the Windows service is
        /// installed first when missing), then waits for it to answer. The result is true once it
        /// answers.
        /// </summary>
        private void worker_StartService(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (winSvcCheckBoxX.Checked)
                {
                    if (!ServiceUtil.IsWindowsServiceExisted(AZMPConstants.SERVICE_NAME))
                    {
                        InstallWindowsService();
                    }
                    else if (!ServiceUtil.IsWindowsServiceStarted(AZMPConstants.SERVICE_NAME))
                    {
                        string output;
                        ServiceUtil.Cmd(string.Format("{0} start {1}", "Sc.exe", AZMPConstants.SERVICE_NAME), false, out output, 250);
                    }
                }
                else if (consoleSvcCheckBoxX.Checked)
                {
                    if (!IsConsoleServiceStarted())
                    {
                        StartConsoleService();
                    }
                }
                e.Result = TryToConnectServer(10);
            }
            catch (Exception exp)
            {
                LogUtil.Error(exp);
                e.Result = false;
            }
        }
    }
}
