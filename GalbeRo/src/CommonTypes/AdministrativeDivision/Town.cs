/*
 * Town level, tied to its zone through both the Zid string and the Zone reference. Nothing here
 * keeps the two in agreement.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    /// <summary>
    /// 乡镇信息类
    /// </summary>
    public class Town : AdministrativeDivision
    {
        public Town()
        {

        }

        // 所属区编号
        public string Zid { get; set; }

        // 所属区域
        public Zone Zone { get; set; }

        // 镇级类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.Town;
    }
}
