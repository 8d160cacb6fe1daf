// Stand-in for DevComponents DotNetBar: the enums, style objects, Command, SuperTooltip,
// StyleManager and the Validator Highlighter that the program names. Style and colour settings
// are plain stored values; Command, SuperTooltip and Highlighter do their work, and StyleManager
// paints the Metro forms in its theme's colours.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007, Windows7, Office2010, Metro, StyleManagerControlled }
    public enum eCornerType { Square, Rounded }
    public enum eButtonColor { BlueOrb, BlueShadow, BlueWithBackground, OrangeWithBackground }
    public enum eStyleBorderType { None, Solid }
    public enum eColorSchemePart { None, BarBackground, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eToastPosition { TopCenter, MiddleCenter, BottomCenter, BottomRight }
    public enum eTooltipColor { Default, Gray, System, Office2003 }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eStyleTextAlignment { Near, Center }
    public enum eBorderType { None, SingleLine, RaisedInner }
    public enum eBorderSide { None, Bottom }
    public enum eBackgroundImagePosition { Stretch, Tile }
    public enum eGradientType { Linear, Radial }
    public enum eTitleButtonAlignment { Left, Right }
    public enum eSuperTabStyle { Office2007, Office2010BackstageBlue }
    public enum eProgressBarItemColor { Normal, Error, Paused }
    public enum ePopupType { Menu, ToolBar }
    public enum eNotificationMarkPosition { TopRight, TopLeft }
    public enum eMenuVisibility { VisibleIfRecentlyUsed, VisibleAlways }
    public enum eAlertAnimation { None, BottomToTop }
    public enum eBallonStyle { Balloon, Office2007Alert }
    public enum eSlideSide { Left, Right }

    /// <summary>A stored border, background and text style (ElementStyle).</summary>
    public class ElementStyle : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Class { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eGradientType BackColorGradientType { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColorLight { get; set; }
        public Color BorderColorLight2 { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public Color BorderTopColor { get; set; }
        public Color BorderBottomColor { get; set; }
        public Color BorderLeftColor { get; set; }
        public Color BorderRightColor { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public eCornerType CornerType { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeTopRight { get; set; }
        public eCornerType CornerTypeBottomLeft { get; set; }
        public eCornerType CornerTypeBottomRight { get; set; }
        public int CornerDiameter { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
    }

    /// <summary>A colour of an <see cref="ItemStyle"/>: colour, alpha and scheme part.</summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public byte Alpha { get; set; } = 255;
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The panel style of PanelEx and ExpandablePanel (ItemStyle).</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public bool WordWrap { get; set; }
    }

    /// <summary>Implemented by the controls and items that execute a <see cref="Command"/>.</summary>
    public interface ICommandSource
    {
        Command Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>
    /// A command shared by buttons: <see cref="Execute"/> raises <see cref="Executed"/> with the
    /// source that ran it as sender, unless the command is disabled; the buttons bound to it
    /// follow its Enabled state. Text and Visible are stored.
    /// </summary>
    public class Command : Component
    {
        private bool _enabled = true;

        public Command(IContainer container)
        {
            container?.Add(this);
        }

        public event EventHandler Executed;
        internal event EventHandler EnabledChanged;
        public string Text { get; set; }
        public bool Visible { get; set; } = true;

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                EnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Execute(ICommandSource commandSource)
        {
            if (Enabled)
            {
                Executed?.Invoke(commandSource, EventArgs.Empty);
            }
        }
    }

    /// <summary>The texts of a super tooltip; the body text is what shows.</summary>
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo() { }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            BodyText = bodyText;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
        }

        public string BodyText { get; set; }
    }

    /// <summary>Shows the tooltip set for a control, on hover or at once through ShowTooltip.</summary>
    public class SuperTooltip : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        private readonly Dictionary<Control, SuperTooltipInfo> _infos = new Dictionary<Control, SuperTooltipInfo>();

        public SuperTooltipInfo DefaultTooltipSettings { get; set; }
        public bool AntiAlias { get; set; }
        public Font DefaultFont { get; set; }
        public bool PositionBelowControl { get; set; }

        public bool ShowTooltipImmediately
        {
            get { return _tip.InitialDelay == 0; }
            set { _tip.InitialDelay = value ? 0 : 500; }
        }

        /// <summary>How long a tooltip stays, in seconds; 0 keeps it while the mouse is over.</summary>
        public int TooltipDuration { get; set; } = 20;

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            if (info == null)
            {
                _infos.Remove(control);
                _tip.SetToolTip(control, null);
                return;
            }
            _infos[control] = info;
            _tip.AutoPopDelay = TooltipDuration > 0 ? TooltipDuration * 1000 : 32767;
            _tip.SetToolTip(control, info.BodyText);
        }

        public void ShowTooltip(object obj)
        {
            Control control = obj as Control;
            SuperTooltipInfo info;
            if (control == null || !_infos.TryGetValue(control, out info))
            {
                return;
            }
            Point at = PositionBelowControl ? new Point(0, control.Height) : control.PointToClient(Cursor.Position) + new Size(0, 20);
            if (TooltipDuration > 0)
            {
                _tip.Show(info.BodyText, control, at, TooltipDuration * 1000);
            }
            else
            {
                _tip.Show(info.BodyText, control, at);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Holds the application's colour theme and paints the Metro forms with it, plainly: the
    /// canvas colour behind a form and its shell's tab strip, the base colour under the
    /// application button and the status bar, with white text, and on the selected tab's text.
    /// Metro forms opened later take the theme when they load.
    /// </summary>
    public class StyleManager : Component
    {
        private static Metro.ColorTables.MetroColorGeneratorParameters? _theme;

        public StyleManager() { }

        public StyleManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters
        {
            get { return _theme.GetValueOrDefault(); }
            set
            {
                _theme = value;
                foreach (Form form in Application.OpenForms)
                {
                    // A form of another thread (the start-up splash) is left to that thread.
                    if (!form.InvokeRequired)
                    {
                        Apply(form);
                    }
                }
            }
        }

        /// <summary>The theme's base colour, or none while no theme is set.</summary>
        internal static Color ThemeBaseColor
        {
            get { return _theme.HasValue ? _theme.Value.BaseColor : Color.Empty; }
        }

        /// <summary>Paints the Metro form or control and the Metro controls it holds in the theme.</summary>
        internal static void Apply(Control control)
        {
            if (_theme == null)
            {
                return;
            }
            Color canvas = _theme.Value.CanvasColor;
            Color baseColor = _theme.Value.BaseColor;
            if (control is Metro.MetroForm)
            {
                control.BackColor = canvas;
            }
            else if (control is Metro.MetroShell)
            {
                Metro.MetroShell shell = (Metro.MetroShell)control;
                shell.BackColor = canvas;
                shell.Strip.Renderer = new ToolStripProfessionalRenderer(new StripColors(canvas));
                shell.UpdatePanels();
                foreach (BaseItem item in shell.Items)
                {
                    if (item is Metro.MetroAppButton)
                    {
                        item.BackColor = baseColor;
                        item.ForeColor = Color.White;
                    }
                }
            }
            else if (control is Metro.MetroStatusBar)
            {
                ToolStrip bar = (ToolStrip)control;
                bar.Renderer = new ToolStripProfessionalRenderer(new StripColors(baseColor));
                foreach (ToolStripItem item in bar.Items)
                {
                    item.ForeColor = Color.White;
                }
            }
            foreach (Control child in control.Controls)
            {
                Apply(child);
            }
        }

        /// <summary>The colours of a menu or status strip painted in one theme colour.</summary>
        private class StripColors : ProfessionalColorTable
        {
            private readonly Color _color;

            public StripColors(Color color)
            {
                _color = color;
            }

            public override Color MenuStripGradientBegin
            {
                get { return _color; }
            }

            public override Color MenuStripGradientEnd
            {
                get { return _color; }
            }
        }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>A Metro colour theme: a canvas colour and a base colour, with a name.</summary>
    public struct MetroColorGeneratorParameters
    {
        private readonly Color _canvasColor;
        private readonly Color _baseColor;

        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
            : this(canvasColor, baseColor, null)
        {
        }

        private MetroColorGeneratorParameters(Color canvasColor, Color baseColor, string themeName)
        {
            _canvasColor = canvasColor;
            _baseColor = baseColor;
            ThemeName = themeName;
        }

        public string ThemeName { get; }

        internal Color CanvasColor
        {
            get { return _canvasColor; }
        }

        internal Color BaseColor
        {
            get { return _baseColor; }
        }

        public static readonly MetroColorGeneratorParameters DarkBlue = new MetroColorGeneratorParameters(Color.FromArgb(226, 232, 240), Color.FromArgb(24, 56, 100), "Dark Blue");

        /// <summary>The themes offered in the theme menu, ending with Dark Blue.</summary>
        public static MetroColorGeneratorParameters[] GetAllPredefinedThemes()
        {
            return new[]
            {
                new MetroColorGeneratorParameters(Color.White, Color.FromArgb(43, 87, 154), "Default"),
                new MetroColorGeneratorParameters(Color.White, Color.FromArgb(33, 115, 70), "Green"),
                new MetroColorGeneratorParameters(Color.White, Color.FromArgb(210, 71, 38), "Orange"),
                DarkBlue
            };
        }
    }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red, Blue, Green }

    /// <summary>
    /// Draws a coloured frame around a control (on its parent) to mark it, e.g. red for a
    /// field that failed validation; <see cref="eHighlightColor.None"/> removes the frame.
    /// </summary>
    public class Highlighter : Component
    {
        private readonly Dictionary<Control, eHighlightColor> _colors = new Dictionary<Control, eHighlightColor>();
        private readonly HashSet<Control> _hookedParents = new HashSet<Control>();

        public Control ContainerControl { get; set; }

        public void SetHighlightColor(Control control, eHighlightColor color)
        {
            if (color == eHighlightColor.None)
            {
                _colors.Remove(control);
            }
            else
            {
                _colors[control] = color;
            }
            Control parent = control.Parent;
            if (parent != null)
            {
                if (_hookedParents.Add(parent))
                {
                    parent.Paint += Parent_Paint;
                }
                parent.Invalidate(Rectangle.Inflate(control.Bounds, 3, 3));
            }
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            Control parent = (Control)sender;
            foreach (KeyValuePair<Control, eHighlightColor> pair in _colors)
            {
                if (pair.Key.Parent != parent || !pair.Key.Visible)
                {
                    continue;
                }
                using (Pen pen = new Pen(ToColor(pair.Value), 2))
                {
                    Rectangle r = Rectangle.Inflate(pair.Key.Bounds, 2, 2);
                    e.Graphics.DrawRectangle(pen, r);
                }
            }
        }

        private static Color ToColor(eHighlightColor color)
        {
            switch (color)
            {
                case eHighlightColor.Blue: return Color.RoyalBlue;
                case eHighlightColor.Green: return Color.Green;
                default: return Color.Red;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control parent in _hookedParents)
                {
                    parent.Paint -= Parent_Paint;
                }
                _hookedParents.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
