namespace GalbeRo.Util
{
    /// <summary>
    /// 常用坐标系的WKT描述
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// WGS84地理坐标系（EPSG:4326）
        /// </summary>
        public const string WGS84Projection = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\",SPHEROID[\"WGS 84\",6378137,298.257223563,AUTHORITY[\"EPSG\",\"7030\"]],AUTHORITY[\"EPSG\",\"6326\"]],PRIMEM[\"Greenwich\",0,AUTHORITY[\"EPSG\",\"8901\"]],UNIT[\"degree\",0.01745329251994328,AUTHORITY[\"EPSG\",\"9122\"]],AUTHORITY[\"EPSG\",\"4326\"]]";
    }
}
