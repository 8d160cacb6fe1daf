// Stand-in for DevComponents DotNetBar: the forms (MetroForm, OfficeForm, MetroAppForm, Balloon)
// and the tab containers (MetroShell with MetroTabItem/MetroTabPanel, SuperTabControl with
// SuperTabItem/SuperTabControlPanel). The forms are Windows Forms Forms; a tab container is a
// strip of items over the panels, and selecting a tab shows its panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>A tab item that shows a panel when selected.</summary>
    internal interface ITabItem
    {
        Control TabPanel { get; }
    }

    /// <summary>
    /// A strip of items above a stack of panels. Of the panels added to the control, only the
    /// one of the selected tab is visible; a click on a tab selects it.
    /// </summary>
    public abstract class TabHost : Control
    {
        private readonly MenuStrip _strip = new MenuStrip();
        private BaseItem _selected;

        protected TabHost()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _strip.Dock = DockStyle.Top;
            Controls.Add(_strip);
            TabItems = new SubItemsCollection(_strip.Items);
        }

        internal MenuStrip Strip
        {
            get { return _strip; }
        }

        internal SubItemsCollection TabItems { get; }

        internal BaseItem SelectedItem
        {
            get { return _selected; }
        }

        internal void SelectItem(BaseItem item)
        {
            _selected = item;
            UpdatePanels();
        }

        /// <summary>Selects the clicked tab of the host that shows it.</summary>
        internal static void TabClicked(BaseItem item)
        {
            (item.Owner?.Parent as TabHost)?.SelectItem(item);
        }

        /// <summary>Shows the panel of the selected tab and hides the other tab panels.</summary>
        internal void UpdatePanels()
        {
            Control shown = (_selected as ITabItem)?.TabPanel;
            foreach (Control control in Controls)
            {
                if (control != _strip && control != shown && IsTabPanel(control))
                {
                    control.Visible = false;
                }
            }
            foreach (BaseItem item in TabItems)
            {
                if (item is ITabItem)
                {
                    // The selected tab is marked by a light background, a Metro tab also by the
                    // theme's base colour.
                    item.BackColor = item == _selected ? SystemColors.Window : Color.Empty;
                    if (item is Metro.MetroTabItem)
                    {
                        item.ForeColor = item == _selected ? StyleManager.ThemeBaseColor : Color.Empty;
                    }
                }
            }
            if (shown != null && shown.Parent == this)
            {
                shown.Visible = true;
                shown.BringToFront();
            }
        }

        private bool IsTabPanel(Control control)
        {
            foreach (BaseItem item in TabItems)
            {
                if ((item as ITabItem)?.TabPanel == control)
                {
                    return true;
                }
            }
            return control is Metro.MetroTabPanel || control is SuperTabControlPanel;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _strip)
            {
                // In front of the strip, so that a filling panel is docked below it.
                e.Control.BringToFront();
                UpdatePanels();
            }
        }
    }

    /// <summary>A tab of a <see cref="SuperTabControl"/>; its attached control is the tab's panel.</summary>
    public class SuperTabItem : BaseItem, ITabItem
    {
        private Control _attachedControl;

        public SuperTabItem()
        {
            DisplayStyle = ToolStripItemDisplayStyle.Text;
            Padding = Padding.Empty;
        }

        public bool GlobalItem { get; set; }

        protected override void OnClick(EventArgs e)
        {
            TabHost.TabClicked(this);
            base.OnClick(e);
        }

        public Control AttachedControl
        {
            get { return _attachedControl; }
            set
            {
                _attachedControl = value;
                (value?.Parent as TabHost)?.UpdatePanels();
            }
        }

        Control ITabItem.TabPanel
        {
            get { return _attachedControl; }
        }
    }

    /// <summary>The panel of a <see cref="SuperTabItem"/>.</summary>
    public class SuperTabControlPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public SuperTabItem TabItem { get; set; }
    }

    /// <summary>The close and menu boxes of a <see cref="SuperTabControl"/>; stored only.</summary>
    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    /// <summary>A tab control whose tabs (<see cref="SuperTabItem"/>) show attached panels.</summary>
    public class SuperTabControl : TabHost, ISupportInitialize
    {
        private int _pendingIndex = -1;
        private bool _initializing;

        public SuperTabControl()
        {
            // The tabs sit close together, and one that does not fit the width goes to a second
            // row rather than out of sight.
            Strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            Strip.Padding = Padding.Empty;
        }

        public SubItemsCollection Tabs
        {
            get { return TabItems; }
        }

        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public Font TabFont { get; set; }
        public Font SelectedTabFont { get; set; }
        public eSuperTabStyle TabStyle { get; set; }

        /// <summary>The index of the selected tab; an index past the tabs is ignored.</summary>
        public int SelectedTabIndex
        {
            get { return SelectedItem == null ? -1 : Tabs.IndexOf(SelectedItem); }
            set
            {
                if (_initializing)
                {
                    _pendingIndex = value;
                }
                else if (value >= 0 && value < Tabs.Count)
                {
                    SelectItem(Tabs[value]);
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
            _initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            _initializing = false;
            if (_pendingIndex >= 0 && _pendingIndex < Tabs.Count)
            {
                SelectItem(Tabs[_pendingIndex]);
            }
            else if (SelectedItem == null && Tabs.Count > 0)
            {
                SelectItem(Tabs[0]);
            }
            _pendingIndex = -1;
        }
    }

    /// <summary>A form in the Office style: a Form.</summary>
    public class OfficeForm : Form
    {
    }

    /// <summary>
    /// A pop-up alert window. It can close itself after <see cref="AutoCloseTimeOut"/> seconds;
    /// when shown as a dialog the result is then Cancel.
    /// </summary>
    public class Balloon : Form
    {
        private readonly Timer _closeTimer = new Timer();

        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            _closeTimer.Tick += (s, e) => { _closeTimer.Stop(); Close(); };
        }

        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font CaptionFont { get; set; }
        public eBallonStyle Style { get; set; }
        public bool AutoClose { get; set; }
        public int AutoCloseTimeOut { get; set; }
        public eAlertAnimation AlertAnimation { get; set; }
        public int AlertAnimationDuration { get; set; }

        /// <summary>Shows the balloon, taking the focus only when asked to.</summary>
        public void Show(bool focus)
        {
            Show();
            if (focus)
            {
                Activate();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                _closeTimer.Interval = AutoCloseTimeOut * 1000;
                _closeTimer.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>
    /// A form in the Metro style: a Form with a caption font, painted in the StyleManager's theme
    /// when it loads. While <see cref="CloseEnabled"/> is false the form refuses to close.
    /// </summary>
    public class MetroForm : Form
    {
        public Font CaptionFont { get; set; }
        public bool CloseEnabled { get; set; } = true;

        protected override void OnLoad(EventArgs e)
        {
            StyleManager.Apply(this);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!CloseEnabled && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// The main window form: a Form that can lay a panel over its whole client area (a modal
    /// panel) and take it away again.
    /// </summary>
    public class MetroAppForm : MetroForm
    {
        public void ShowModalPanel(Control panel, eSlideSide slideSide)
        {
            panel.Dock = DockStyle.Fill;
            if (panel.Parent != this)
            {
                Controls.Add(panel);
            }
            panel.Visible = true;
            panel.BringToFront();
            panel.Focus();
        }

        public void CloseModalPanel(Control panel, eSlideSide slideSide)
        {
            if (panel.Parent == this)
            {
                Controls.Remove(panel);
            }
        }
    }

    /// <summary>A tab of the <see cref="MetroShell"/>; a click selects it and shows its panel.</summary>
    public class MetroTabItem : BaseItem, ITabItem
    {
        private MetroTabPanel _panel;

        public MetroTabItem()
        {
            DoubleClickEnabled = true;
            DisplayStyle = ToolStripItemDisplayStyle.Text;
        }

        protected override void OnClick(EventArgs e)
        {
            TabHost.TabClicked(this);
            base.OnClick(e);
        }

        /// <summary>The second press of a double click raises DoubleClick (Mono's strips raise Click only).</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                OnDoubleClick(EventArgs.Empty);
            }
        }

        public MetroTabPanel Panel
        {
            get { return _panel; }
            set
            {
                _panel = value;
                (value?.Parent as TabHost)?.UpdatePanels();
            }
        }

        Control ITabItem.TabPanel
        {
            get { return _panel; }
        }
    }

    /// <summary>The panel of a <see cref="MetroTabItem"/>.</summary>
    public class MetroTabPanel : Panel
    {
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
    }

    /// <summary>
    /// The shell of the main window: its items (tabs and menu buttons) in a strip, the panels of
    /// the tabs below, and a settings and a help button at the right of the strip.
    /// </summary>
    public class MetroShell : TabHost
    {
        public MetroShell()
        {
            ToolStripMenuItem help = new ToolStripMenuItem("帮助") { Alignment = ToolStripItemAlignment.Right };
            help.Click += (s, e) => HelpButtonClick?.Invoke(this, e);
            ToolStripMenuItem settings = new ToolStripMenuItem("设置") { Alignment = ToolStripItemAlignment.Right };
            settings.Click += (s, e) => SettingsButtonClick?.Invoke(this, e);
            Strip.Items.Add(help);
            Strip.Items.Add(settings);
        }

        public event EventHandler SettingsButtonClick;
        public event EventHandler HelpButtonClick;

        public SubItemsCollection Items
        {
            get { return TabItems; }
        }

        public MetroTabItem SelectedTab
        {
            get { return SelectedItem as MetroTabItem; }
            set { SelectItem(value); }
        }
    }

    /// <summary>The status bar of the main window: a StatusStrip.</summary>
    public class MetroStatusBar : StatusStrip
    {
    }

    /// <summary>The application button at the start of the shell: a button item.</summary>
    public class MetroAppButton : ButtonItem
    {
    }
}
