/*
 * Declares two callback delegate types, each receiving a single boolean flag.
 */
namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 主窗体开始按钮显隐委托。
    /// </summary>
    /// <param name="isVisible">显示隐藏标识。</param>
    public delegate void MainformStartButtonVisibleDelegate(bool isVisible);

    public delegate void OnGEInitedDeleage(bool inited);
}
