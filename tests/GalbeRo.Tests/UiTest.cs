using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GalbeRo.Tests
{
    /// <summary>
    /// What the UI tests share: pumping the message loop, reaching a control's designer fields,
    /// the notes (toasts) shown on a window, and answering the message boxes the program pops.
    /// </summary>
    internal static class UiTest
    {
        /// <summary>
        /// Pumps the message loop until the condition holds or the time (ms) is up; answers the
        /// condition at the end.
        /// </summary>
        public static bool Pump(Func<bool> until, int milliseconds = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
            return until();
        }

        /// <summary>
        /// A field of the control, as its designer declares it.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner);
        }

        /// <summary>
        /// The texts of the notes PromptUtilX shows on the window.
        /// </summary>
        public static List<string> Toasts(Form window)
        {
            return window.Controls.OfType<Label>().Select(label => label.Text).ToList();
        }

        /// <summary>
        /// A form holding the control, shown.
        /// </summary>
        public static Form Show(Control control)
        {
            Form form = new Form();
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Closes every message box that opens on this thread while it lives, and counts them: the
        /// program's MessageBox.Show calls would otherwise wait for a click.
        /// </summary>
        public sealed class MessageBoxes : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };

            public int Count { get; private set; }

            public MessageBoxes()
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Count++;
                        box.Close();
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
