/*
 * Holds the shapefile provider's configuration, read from XML under a Config root: the path of the
 * file to open and the query criterion whose EnableRange the provider checks when reading
 * features.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace GalbeRo.DataProviders.Shapefile
{
    [XmlRoot("Config")]
    public class ShapefileDataProviderSetting : DataProviderSetting
    {
        String filePath;
        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return filePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { filePath = value; }
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        public QueryCriterion QueryCriterion { get; set; }
    }
}
