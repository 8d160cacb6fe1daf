using GalbeRo.Business.Export;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// One entry of the export screen's export type list: the type and the text the list shows
    /// for it (the list's DisplayMember is Desc).
    /// </summary>
    public class ExportTypeListItem
    {
        public ExportTypeListItem(ExportType exportType)
        {
            this.ExportType = exportType;
        }

        /// <summary>
        /// The export type this entry stands for.
        /// </summary>
        public ExportType ExportType { get; private set; }

        /// <summary>
        /// The text the list shows.
        /// </summary>
        public string Desc
        {
            get
            {
                switch (this.ExportType)
                {
                    case ExportType.Tile:
                        return "瓦片";
                    case ExportType.Map:
                        return "拼接大图";
                    case ExportType.MultitemperalMap:
                        return "多时相地图";
                    case ExportType.MtvMap:
                        return "MBTiles数据库";
                    case ExportType.SplicedMap:
                        return "拼接图(按范围裁切)";
                    case ExportType.Photo:
                        return "数码相片";
                    case ExportType.Kmz:
                        return "KMZ(谷歌地球)";
                    case ExportType.Dem:
                        return "高程";
                    case ExportType.Rangeimage:
                        return "范围影像";
                    case ExportType.Grid:
                        return "栅格(GeoTIFF)";
                    case ExportType.Vector:
                        return "矢量(Shapefile)";
                    default:
                        return this.ExportType.ToString();
                }
            }
        }

        /// <summary>
        /// The label the export's folder is named with: the export writes into
        /// "&lt;task name&gt;_&lt;label&gt;" under the save path, the label being the type's name
        /// (e.g. "SplicedMap").
        /// </summary>
        public string DisplayLabel
        {
            get { return this.ExportType.ToString(); }
        }

        public override string ToString()
        {
            return this.Desc;
        }
    }
}
