using GalbeRo.Business.GridTool;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// One entry of the export screen's save format list: the format and the text the list shows
    /// for it (the list's DisplayMember is Desc).
    /// </summary>
    public class GridFormatListItem
    {
        public GridFormatListItem(GridFormat gridFormat)
        {
            this.GridFormat = gridFormat;
        }

        /// <summary>
        /// The format this entry stands for.
        /// </summary>
        public GridFormat GridFormat { get; private set; }

        /// <summary>
        /// The text the list shows. The screens name some formats twice (Tiff and TIFF, JPEG
        /// and Jpeg...), which are the same value, so the text goes by value.
        /// </summary>
        public string Desc
        {
            get
            {
                switch (this.GridFormat)
                {
                    case GridFormat.Png:
                        return "PNG";
                    case GridFormat.Jpeg:
                        return "JPEG";
                    case GridFormat.GTiff:
                        return "TIFF";
                    case GridFormat.Img:
                        return "IMG(Erdas Imagine)";
                    case GridFormat.Bmp:
                        return "BMP";
                    case GridFormat.Gif:
                        return "GIF";
                    case GridFormat.Kml:
                        return "KML";
                    case GridFormat.IFlySite:
                        return "IFly站点";
                    case GridFormat.Dem:
                        return "DEM";
                    case GridFormat.AIG:
                        return "ArcInfo Grid";
                    default:
                        return this.GridFormat.ToString();
                }
            }
        }

        public override string ToString()
        {
            return this.Desc;
        }
    }
}
