using System.Xml.Serialization;

namespace GalbeRo.CommonTypes.Data
{
    /// <summary>
    /// 数据编目类，按照ArcGIS REST服务的组织形式来组织的一套数据的具体参数信息
    /// </summary>
    public class LayerInfo
    {
        private string _name;
        public string Name { get; set; }
        private string _dataSrcName;
        public string DataSourceName { get; set; }
        private string _description;
        public string Description { get; set; }
        private string _wkt;
        /// <summary>
        /// WKT keeps the projection as well-known text.
        /// </summary>
        public string WKT { get; set; }
        private BoundingBox _bbox;
        public BoundingBox BoundingBox { get; set; }
        private GeometryType _geometryType;
        /// <summary>
        /// This property is named layerType in lowercase, unlike its GeometryType type, so callers
        /// and serializers see it under that name.
        /// </summary>
        public GeometryType layerType { get; set; }
        /// <summary>
        /// The same values under the names the data providers use: LayerName is Name, CRS is WKT,
        /// Bounding is BoundingBox and GeometryType is layerType.
        /// </summary>
        public string LayerName { get { return Name; } set { Name = value; } }
        public string CRS { get { return WKT; } set { WKT = value; } }
        public BoundingBox Bounding { get { return BoundingBox; } set { BoundingBox = value; } }
        public GeometryType GeometryType { get { return layerType; } set { layerType = value; } }
    }
}
