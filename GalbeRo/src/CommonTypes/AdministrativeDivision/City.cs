/*
 * City level of the division hierarchy, linked up to its province both by the Pid string and by
 * the Province reference.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    /// <summary>
    /// 城市信息类
    /// </summary>
    public class City : AdministrativeDivision
    {
        public City()
        {

        }

        // 所属省份编号
        public string Pid { get; set; }

        // 所属省份
        public Province Province { get; set; }

        // 城市类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.City;
    }
}
