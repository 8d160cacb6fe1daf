/*
 * Shows a coloured label over the owner's form that removes itself after some seconds. The three
 * public methods differ only in the background colour they pass to Show. Show moves itself onto
 * the form's UI thread when needed, falls back to a message box without a form, places the label
 * by position, and starts a timer whose first tick removes and disposes label and timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// Short notes (toasts) shown over a window, which go by themselves after some seconds: a
    /// prompt, a warning or an error, each in its colour.
    /// </summary>
    public static class PromptUtilX
    {
        public static void PromptX(Control owner, string text, int seconds = 5, eToastPosition position = eToastPosition.MiddleCenter)
        {
            Show(owner, text, seconds, position, Color.FromArgb(43, 87, 154));
        }

        public static void WarnX(Control owner, string text, int seconds = 5, eToastPosition position = eToastPosition.MiddleCenter)
        {
            Show(owner, text, seconds, position, Color.FromArgb(210, 120, 0));
        }

        public static void ErrorX(Control owner, string text, int seconds = 5, eToastPosition position = eToastPosition.MiddleCenter)
        {
            Show(owner, text, seconds, position, Color.FromArgb(190, 30, 45));
        }

        private static void Show(Control owner, string text, int seconds, eToastPosition position, Color back)
        {
            Form window = owner == null ? null : owner.FindForm();
            // BeginInvoke reposts the whole call on the form's thread and returns at once, as
            // controls are added on that thread.
            if (window != null && window.InvokeRequired)
            {
                window.BeginInvoke(new Action(() => Show(owner, text, seconds, position, back)));
                return;
            }
            // With a null owner or one not on a form, a blocking message box is shown and seconds,
            // position and colour are ignored.
            if (window == null)
            {
                MessageBox.Show(text);
                return;
            }
            Label toast = new Label
            {
                AutoSize = true,
                MaximumSize = new Size(480, 0),
                Padding = new Padding(12, 8, 12, 8),
                BackColor = back,
                ForeColor = Color.White,
                Text = text,
            };
            window.Controls.Add(toast);
            toast.BringToFront();
            Size area = window.ClientSize;
            // Centred by default: client width 800 and label width 200 give x = 300.
            int x = (area.Width - toast.Width) / 2;
            int y = (area.Height - toast.Height) / 2;
            // Positions not listed here keep the centred values.
            switch (position)
            {
                case eToastPosition.TopCenter:
                    y = 40;
                    break;
                case eToastPosition.BottomCenter:
                    y = area.Height - toast.Height - 40;
                    break;
                case eToastPosition.BottomRight:
                    x = area.Width - toast.Width - 20;
                    y = area.Height - toast.Height - 40;
                    break;
            }
            // The clamp keeps a label larger than the window at its top or left edge.
            toast.Location = new Point(Math.Max(0, x), Math.Max(0, y));
            // Seconds of zero or less still give one second; 5 gives 5000 ms.
            Timer timer = new Timer { Interval = Math.Max(1, seconds) * 1000 };
            timer.Tick += (s, e) =>
            {
                // Disposing the timer on its first tick makes it fire only once.
                timer.Dispose();
                window.Controls.Remove(toast);
                toast.Dispose();
            };
            timer.Start();
        }
    }
}
