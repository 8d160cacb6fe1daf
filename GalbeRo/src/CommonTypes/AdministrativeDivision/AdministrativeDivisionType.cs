namespace GalbeRo.CommonTypes.AdministrativeDivision
{
    /// <summary>
    /// 行政区划级别。UNDEFINED（默认值）表示未定；COUNTRY、PROVINCE、CITY是Country、Province、City的别名
    /// </summary>
    public enum AdministrativeDivisionType
    {
        /// <summary>
        /// 未定
        /// </summary>
        UNDEFINED = 0,

        /// <summary>
        /// 大洲
        /// </summary>
        Continent,

        /// <summary>
        /// 国家
        /// </summary>
        Country,

        /// <summary>
        /// 省
        /// </summary>
        Province,

        /// <summary>
        /// 市
        /// </summary>
        City,

        /// <summary>
        /// 县/区
        /// </summary>
        Zone,

        /// <summary>
        /// 乡镇
        /// </summary>
        Town,

        COUNTRY = Country,
        PROVINCE = Province,
        CITY = City
    }
}
