namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 地理要素的包络矩形
    /// </summary>
    public class Envelop
    {
    }
}
