/*
 * Province level. Unlike City, Zone and Town, it holds no id or reference to a parent.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    public class Province : AdministrativeDivision
    {
        public Province()
        {

        }

        // 省份类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.Province;
    }
}
