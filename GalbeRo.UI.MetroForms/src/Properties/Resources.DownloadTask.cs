using System.Drawing;

namespace GalbeRo.UI.MetroForms.Properties
{
    /// <summary>
    /// The pictures and the text of the download task list. The program's art is not part of this
    /// source: each state of a task is a plain dot of its own colour, so the list still tells the
    /// states apart.
    /// </summary>
    internal static partial class Resources
    {
        /// <summary>
        /// Shown when an export window is open already: only one export runs at a time.
        /// </summary>
        internal static string PromptMessages_003
        {
            get { return "已经有一个导出任务正在进行，请等待其完成后再导出！"; }
        }

        internal static Bitmap export
        {
            get { return Dot(16, Color.SteelBlue); }
        }

        internal static Bitmap export_not
        {
            get { return Dot(16, Color.Gainsboro); }
        }

        internal static Bitmap preview
        {
            get { return Dot(16, Color.SeaGreen); }
        }

        internal static Bitmap nopreview
        {
            get { return Dot(16, Color.Gainsboro); }
        }

        internal static Bitmap downloadtask_completed
        {
            get { return Dot(16, Color.ForestGreen); }
        }

        internal static Bitmap downloadtask_downloading
        {
            get { return Dot(16, Color.DodgerBlue); }
        }

        internal static Bitmap downloadtask_pause16_16
        {
            get { return Dot(16, Color.Orange); }
        }

        internal static Bitmap downloadtask_stoped
        {
            get { return Dot(16, Color.DimGray); }
        }

        internal static Bitmap downloadtask_failed
        {
            get { return Dot(16, Color.DarkOrange); }
        }

        internal static Bitmap downloadtask_exceptional
        {
            get { return Dot(16, Color.Red); }
        }

        internal static Bitmap downloadtask_wating
        {
            get { return Dot(16, Color.Silver); }
        }

        static Bitmap Dot(int size, Color color)
        {
            Bitmap bitmap = Placeholder(size, size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillEllipse(brush, 3, 3, size - 6, size - 6);
            }
            return bitmap;
        }
    }
}
