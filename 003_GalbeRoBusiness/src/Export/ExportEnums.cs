namespace GalbeRo.Business.Export
{
    /// <summary>
    /// What an export makes of a task's tiles. Only what the build names so far; the export
    /// brings the rest.
    /// </summary>
    public enum ExportType
    {
        None = 0
    }

    /// <summary>
    /// The file format an export saves. Only what the build names so far; the export brings the
    /// rest.
    /// </summary>
    public enum SaveFormat
    {
    }

    /// <summary>
    /// The corner an export is rectified by. Only what the build names so far; the export brings
    /// the rest.
    /// </summary>
    public enum RectifyPosition
    {
    }

    /// <summary>
    /// The script settings of an offline site built by an export; the export fills it in.
    /// </summary>
    public class OfflineSiteJS
    {
    }
}
