namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// The kind of a line the export screen logs; the number is the prompt type its log handler
    /// takes (0 information, 1 warning, 2 error).
    /// </summary>
    public enum LogTypeEnum
    {
        Info = 0,
        Warn = 1,
        Err = 2
    }
}
