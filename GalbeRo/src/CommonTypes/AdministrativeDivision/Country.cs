/*
 * Country level, linked up to its continent by object reference only. The override fixes its Type
 * to Country.
 */
namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    public class Country : AdministrativeDivision
    {
        public Country()
        {

        }

        // 国家编号
        public string Ctid { get; set; }

        // 所属大洲
        public Continent Continent { get; set; }

        // 国家类型
        public override AdministrativeDivisionType Type => AdministrativeDivisionType.Country;
    }
}
