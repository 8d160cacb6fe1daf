// Stand-in for DevComponents DotNetBar: the bar items (ButtonItem, LabelItem, CheckBoxItem,
// SwitchButtonItem...) and the bars that hold them. Items are menu items of a Windows Forms
// ToolStrip, so they show, open their sub items as drop-downs and raise Click; a drop-down
// taller than the screen scrolls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The items of a bar, shell or menu. Every change is mirrored into the Windows Forms item
    /// collection that shows them.
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly ToolStripItemCollection _target;

        internal SubItemsCollection(ToolStripItemCollection target)
        {
            _target = target;
        }

        /// <summary>Inserts the item at the index, or at the end when the index is past it.</summary>
        public void Add(BaseItem item, int index)
        {
            Insert(Math.Max(0, Math.Min(index, Count)), item);
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            _target.Insert(Math.Min(index, _target.Count), item);
        }

        protected override void RemoveItem(int index)
        {
            BaseItem item = this[index];
            base.RemoveItem(index);
            _target.Remove(item);
        }

        protected override void SetItem(int index, BaseItem item)
        {
            _target.Remove(this[index]);
            base.SetItem(index, item);
            _target.Insert(Math.Min(index, _target.Count), item);
        }

        protected override void ClearItems()
        {
            foreach (BaseItem item in this)
            {
                _target.Remove(item);
            }
            base.ClearItems();
        }
    }

    /// <summary>The base of every bar item: a menu item whose sub items drop down from it.</summary>
    public class BaseItem : ToolStripMenuItem
    {
        private SubItemsCollection _subItems;

        public BaseItem() { }

        public BaseItem(string name, string text) : base(text)
        {
            Name = name;
        }

        public SubItemsCollection SubItems
        {
            get { return _subItems ?? (_subItems = new SubItemsCollection(DropDownItems)); }
        }

        /// <summary>The item whose sub items hold this one.</summary>
        public new BaseItem Parent
        {
            get { return OwnerItem as BaseItem; }
        }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        public bool BeginGroup { get; set; }

        protected override void OnDropDownShow(EventArgs e)
        {
            base.OnDropDownShow(e);
            DropDownScroller.Fit(DropDown);
        }
    }

    /// <summary>
    /// Keeps a drop-down taller than the screen within it (Mono's drop-downs do not scroll): only
    /// the items that fit show, between a ▲ and a ▼ item; the mouse resting on one of these turns
    /// the shown items a page back or on (the last item of a page stays), until the drop-down
    /// closes.
    /// </summary>
    internal sealed class DropDownScroller
    {
        private readonly ToolStripDropDown _dropDown;
        private readonly List<ToolStripItem> _items = new List<ToolStripItem>();
        private readonly ToolStripMenuItem _up = new ToolStripMenuItem("\u25B2");
        private readonly ToolStripMenuItem _down = new ToolStripMenuItem("\u25BC");
        private readonly Timer _timer = new Timer { Interval = 500 };
        private int _rows;
        private int _first;
        private int _step;

        private DropDownScroller(ToolStripDropDown dropDown, int rows)
        {
            _dropDown = dropDown;
            _rows = rows;
            foreach (ToolStripItem item in dropDown.Items)
            {
                if (item.Available)
                {
                    _items.Add(item);
                }
            }
            _up.MouseEnter += (s, e) => Start(-1);
            _down.MouseEnter += (s, e) => Start(1);
            _timer.Tick += Timer_Tick;
            dropDown.Closed += DropDown_Closed;
            dropDown.Items.Insert(0, _up);
            dropDown.Items.Add(_down);
            Show(0);
        }

        /// <summary>Limits the drop-down to the items that fit the screen, when not all of them do.</summary>
        internal static void Fit(ToolStripDropDown dropDown)
        {
            int screen = Screen.PrimaryScreen.WorkingArea.Height - dropDown.Padding.Vertical - 8;
            int height = 0;
            int itemHeight = 1;
            foreach (ToolStripItem item in dropDown.Items)
            {
                if (item.Available)
                {
                    int h = item.GetPreferredSize(Size.Empty).Height + item.Margin.Vertical;
                    itemHeight = Math.Max(itemHeight, h);
                    height += h;
                }
            }
            if (height > screen)
            {
                // Two pixels more a row: rows of Chinese text come out taller than measured.
                new DropDownScroller(dropDown, Math.Max(1, screen / (itemHeight + 2) - 2));
            }
        }

        private void Start(int direction)
        {
            _step = direction * Math.Max(1, _rows - 1);
            Show(_first + _step);
            _timer.Start();
        }

        /// <summary>
        /// Turns on another page while the mouse stays on the arrow, or past it (the arrow moves
        /// a little when the rows shown change height).
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            Point at = _dropDown.PointToClient(Cursor.Position);
            bool onArrow = _step > 0 ? at.Y >= _down.Bounds.Top : at.Y < _up.Bounds.Bottom;
            if (onArrow && at.X >= 0 && at.X < _dropDown.Width)
            {
                Show(_first + _step);
            }
            else
            {
                _timer.Stop();
            }
        }

        /// <summary>
        /// Shows the items from the given one on, as many as fit; fewer when the shown ones are
        /// taller than measured and reach past the screen.
        /// </summary>
        private void Show(int first)
        {
            _first = Math.Max(0, Math.Min(first, _items.Count - _rows));
            _dropDown.SuspendLayout();
            for (int i = 0; i < _items.Count; i++)
            {
                bool shown = i >= _first && i < _first + _rows;
                if (_items[i].Available != shown)
                {
                    _items[i].Available = shown;
                }
            }
            _dropDown.ResumeLayout();
            if (_dropDown.Visible && _rows > 1 && _dropDown.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom)
            {
                _rows--;
                Show(_first);
            }
        }

        private void DropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            _timer.Dispose();
            _dropDown.Closed -= DropDown_Closed;
            _dropDown.Items.Remove(_up);
            _dropDown.Items.Remove(_down);
            foreach (ToolStripItem item in _items)
            {
                item.Available = true;
            }
        }
    }

    /// <summary>An item that opens its sub items in a pop-up.</summary>
    public class PopupItem : BaseItem
    {
        public PopupItem() { }

        public PopupItem(string name, string text) : base(name, text) { }

        public ePopupType PopupType { get; set; }
    }

    /// <summary>
    /// A button item: a click executes its <see cref="Command"/>; a notification mark text is
    /// drawn as a small badge on the item.
    /// </summary>
    public class ButtonItem : PopupItem, ICommandSource
    {
        private string _notificationMarkText;
        private Command _command;

        public ButtonItem() { }

        public ButtonItem(string name, string text) : base(name, text) { }

        public object CommandParameter { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public string Symbol { get; set; }
        public Color SymbolColor { get; set; }
        public float SymbolSize { get; set; }
        public eNotificationMarkPosition NotificationMarkPosition { get; set; }
        public int NotificationMarkSize { get; set; } = 14;

        public eButtonStyle ButtonStyle { get; set; }

        public string NotificationMarkText
        {
            get { return _notificationMarkText; }
            set { _notificationMarkText = value; Invalidate(); }
        }

        /// <summary>The command a click executes; the item is enabled while it is.</summary>
        public Command Command
        {
            get { return _command; }
            set
            {
                if (_command != null)
                {
                    _command.EnabledChanged -= Command_EnabledChanged;
                }
                _command = value;
                if (value != null)
                {
                    value.EnabledChanged += Command_EnabledChanged;
                    Enabled = value.Enabled;
                }
            }
        }

        private void Command_EnabledChanged(object sender, EventArgs e)
        {
            Enabled = _command.Enabled;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Command?.Execute(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(_notificationMarkText))
            {
                return;
            }
            int size = Math.Max(8, Math.Min(NotificationMarkSize, Height));
            bool left = NotificationMarkPosition == eNotificationMarkPosition.TopLeft;
            Rectangle mark = new Rectangle(left ? 0 : Width - size, 0, size, size);
            e.Graphics.FillEllipse(Brushes.Red, mark);
            using (Font font = new Font(Font.FontFamily, Math.Max(5f, size * 0.45f)))
            {
                TextRenderer.DrawText(e.Graphics, _notificationMarkText, font, mark, Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }
    }

    /// <summary>A text item, e.g. in a status bar.</summary>
    public class LabelItem : BaseItem
    {
    }

    /// <summary>A check item: a click toggles its check.</summary>
    public class CheckBoxItem : BaseItem
    {
        public CheckBoxItem()
        {
            CheckOnClick = true;
        }
    }

    /// <summary>An on/off item: a click flips <see cref="Value"/> and raises ValueChanged.</summary>
    public class SwitchButtonItem : BaseItem
    {
        public SwitchButtonItem()
        {
            CheckOnClick = true;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public event EventHandler ValueChanged;

        public bool Value
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public string OnText { get; set; }
        public string OffText { get; set; }
        public Color TextColor { get; set; }
        public Color SwitchBackColor { get; set; }
        public Color SwitchBorderColor { get; set; }
        public int SwitchWidth { get; set; }
        public int ButtonWidth { get; set; }
        public int ButtonHeight { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The state text shown in the switch: OnText/OffText, or ON/OFF when unset.</summary>
        private string StateText
        {
            get { return Value ? (OnText ?? "ON") : (OffText ?? "OFF"); }
        }

        /// <summary>Room after the text for the switch.</summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            Size size = base.GetPreferredSize(constrainingSize);
            return new Size(size.Width + SwitchBoxWidth() + 4, size.Height);
        }

        private int SwitchBoxWidth()
        {
            return Math.Max(TextRenderer.MeasureText("OFF", Font).Width, TextRenderer.MeasureText(StateText, Font).Width) + 6;
        }

        /// <summary>The switch after the text: its state text, on a highlighted box while on.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = SwitchBoxWidth();
            Rectangle box = new Rectangle(Width - width - 3, 3, width, Math.Max(8, Height - 7));
            e.Graphics.FillRectangle(Value ? SystemBrushes.Highlight : SystemBrushes.Window, box);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
            TextRenderer.DrawText(e.Graphics, StateText, Font, box, Value ? SystemColors.HighlightText : SystemColors.ControlText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    /// <summary>A slider item: its drop-down holds a track bar that sets <see cref="Value"/>.</summary>
    public class SliderItem : BaseItem
    {
        private readonly TrackBar _track = new TrackBar();

        public SliderItem()
        {
            _track.TickStyle = TickStyle.None;
            _track.Maximum = 100;
            _track.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
            DropDownItems.Add(new ToolStripControlHost(_track));
        }

        public event EventHandler ValueChanged;

        public int Minimum
        {
            get { return _track.Minimum; }
            set { _track.Minimum = value; }
        }

        public int Maximum
        {
            get { return _track.Maximum; }
            set { _track.Maximum = value; }
        }

        public int Value
        {
            get { return _track.Value; }
            set { _track.Value = value; }
        }
    }

    /// <summary>A progress item of a status bar; it shows while the work it marks runs.</summary>
    public class ProgressBarItem : BaseItem
    {
    }

    /// <summary>An item that stands for a hosted control.</summary>
    public class ControlContainerItem : BaseItem
    {
        public bool AllowItemResize { get; set; }
        public eMenuVisibility MenuVisibility { get; set; }
    }

    /// <summary>
    /// A tool bar: a ToolStrip for its items; controls added to the bar sit on top of it.
    /// </summary>
    public class Bar : Control, ISupportInitialize
    {
        private readonly ToolStrip _strip = new ToolStrip();

        public Bar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _strip.Dock = DockStyle.Fill;
            _strip.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(_strip);
        }

        public ToolStripItemCollection Items
        {
            get { return _strip.Items; }
        }

        public bool AntiAlias { get; set; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _strip)
            {
                e.Control.BringToFront();
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
