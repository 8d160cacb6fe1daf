namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// 选择高程存储路径委托
    /// </summary>
    /// <param name="type">选择的几哪种类型的高程</param>
    public delegate void SelectElevationStoragePathDeleage(string type,ReturnElevationStoragePathDeleage callBack);
}
