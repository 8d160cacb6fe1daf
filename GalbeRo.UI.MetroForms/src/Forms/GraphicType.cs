/*
 * Internal enum of drawing shape types, numbered from Rectangle = 0 up to Null = 4.
 */
namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 绘制图形类型
    /// </summary>
    enum GraphicType {
        Rectangle,
        Polygon,
        Route,
        Maker,
        Null
    }
}
