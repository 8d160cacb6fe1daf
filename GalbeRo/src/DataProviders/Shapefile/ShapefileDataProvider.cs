/*
 * Serves one shapefile to the program through the IDataProvider interface. Initialize must come
 * first: it keeps the shapefile setting and opens a ShapefileGDALReader on its file path, and
 * every other method returns null while no reader exists. Data-source and layer queries go
 * straight to that reader. Feature reads also go through it, and it is reopened whenever the
 * requested layer name changes.
 */
using System;
using System.Collections.Generic;
using GalbeRo.CommonTypes;
using GalbeRo.CommonTypes.Data;
using GalbeRo.DataProviders.Util;
using System.Runtime.CompilerServices;

namespace GalbeRo.DataProviders.Shapefile
{
    public class ShapefileDataProvider : IDataProvider
    {
        /// <summary>
        /// Set only by Initialize. GetFeature reads its FilePath to reopen the reader and its
        /// QueryCriterion to decide on range handling.
        /// </summary>
        ShapefileDataProviderSetting Setting { get; set; }
        ShapefileGDALReader reader;
        /// <summary>
        /// Starts as null, so the first GetFeature call with any layer name reopens the reader.
        /// </summary>
        String LastLayerName;

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DataProviderType.Shapefile.ToString(); }
        }

        public override string CnName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Shapefile图层读取器"; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(DataProviderSetting setting)
        {
            // A setting of any other type gives null here and leaves the provider's earlier state
            // as it was.
            ShapefileDataProviderSetting shapefileSetting = setting as ShapefileDataProviderSetting;

            if (null != shapefileSetting)
            {
                Setting = shapefileSetting;
                reader = new ShapefileGDALReader(Setting.FilePath);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataSourceInfo GetDataSourceInfo()
        {
            var ds = new DataSourceInfo();
            if (reader != null)
            {
                ds.DataSourceName = reader.GetDataSourceName();
                ds.DataSourceType = DataSourceType.Shapefile;
                ds.Param = "";
                ds.Layers = reader.GetLayers();
                return ds;
            }
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override LayerInfo GetLayerInfo(string layerName)
        {
            if (reader != null)
            {
                // Checked first because the reader's GetWKT and GetGeometryType throw for an
                // unknown layer; here that case gives null instead.
                if (!reader.IsLayerExist(layerName))
                    return null;
                LayerInfo li = new LayerInfo();
                li.CRS = reader.GetWKT(layerName);
                li.LayerName = layerName;
                li.Bounding = reader.GetBoundingBox(layerName);
                li.GeometryType = reader.GetGeometryType(layerName);
                return li;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override List<Geometry> GetFeature(string layerName, int featureID)
        {
            if (LastLayerName != layerName)
            {
                if (reader != null)
                    reader = new ShapefileGDALReader(Setting.FilePath);
                LastLayerName = layerName;
            }

            if (reader != null)
            {
                List<Geometry> list = new List<Geometry>(); 
                var geo = reader.GetFeature(layerName, featureID);
                if(geo != null)
                    list.AddRange(geo);
                // When the query asks for range handling, InRange is called on each returned
                // geometry; an empty list passes through unchanged.
                if (this.Setting.QueryCriterion.EnableRange)
                {
                    list.ForEach(p => p.InRange());
                }
                return list;
            }
            else
                return null;
        }
    }
}
