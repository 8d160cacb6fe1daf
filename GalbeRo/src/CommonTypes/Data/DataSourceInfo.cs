/*
 * Describes one data source for the catalogue: its name, type, description, the names of its
 * layers and a parameter string used to open it.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GalbeRo.CommonTypes.Data
{
    /// <summary>
    /// 数据编目类，按照ArcGIS REST服务的组织形式来组织的一套数据的具体参数信息
    /// </summary>
    public class DataSourceInfo
    {
        private string _name;
        public string Name { get; set; }
        private DataSourceType _dataSrcType;
        public DataSourceType DataSourceType { get; set; }
        private string _description;
        public string Description { get; set; }
        private List<string> _layers;
        /// <summary>
        /// Holds layer names as plain strings, not LayerInfo objects, and stays null until a caller
        /// assigns a list.
        /// </summary>
        public List<string> Layers { get; set; }
        /// <summary>
        /// 数据源名称（文件路径），即Name
        /// </summary>
        public string DataSourceName { get { return Name; } set { Name = value; } }
        /// <summary>
        /// 打开数据源的参数
        /// </summary>
        public string Param { get; set; }
    }
}
