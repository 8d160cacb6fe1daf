/*
 * Abstract provider base, derived from ProviderBase, that declares Initialize taking a
 * DataProviderSetting, plus queries for data-source info, a layer's info by name, and the
 * geometries of one feature by layer name and ID.
 */
using System.Collections.Generic;
using GalbeRo.CommonTypes.Data;

namespace GalbeRo
{
    namespace DataProviders
    {
        /// <summary>
        /// 
        /// 数据提供者接口
        /// 
        /// </summary>
        public abstract class IDataProvider : ProviderBase
        {
            #region public fields
            public abstract void Initialize(DataProviderSetting setting);
            public abstract DataSourceInfo GetDataSourceInfo();
            public abstract LayerInfo GetLayerInfo(string layerName);
            public abstract List<GalbeRo.CommonTypes.Geometry> GetFeature(string layerName, int featureID);
            #endregion //public fields
        }
    }
}
