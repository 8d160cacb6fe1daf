/*
 * Continent level of the hierarchy, the only level here with no parent link.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    public class Continent : AdministrativeDivision
    {
        public Continent()
        {

        }

        // 大洲覆写类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.Continent;
    }
}
