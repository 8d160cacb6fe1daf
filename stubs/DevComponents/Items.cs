// Stand-in for DevComponents DotNetBar: the bar items (ButtonItem, LabelItem, CheckBoxItem,
// SwitchButtonItem...) and the bars that hold them. Items are menu items of a Windows Forms
// ToolStrip, so they show, open their sub items as drop-downs and raise Click.
using System;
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
