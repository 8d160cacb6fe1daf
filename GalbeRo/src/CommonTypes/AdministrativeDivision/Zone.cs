/*
 * County or district level between City and Town, pointing to its city through Cid and the City
 * reference, which are set independently.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    /// <summary>
    /// 县/区信息类
    /// </summary>
    public class Zone : AdministrativeDivision
    {
        public Zone()
        {

        }

        // 所属城市编号
        public string Cid { get; set; }

        // 所属城市
        public City City { get; set; }

        // 区类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.Zone;
    }
}
