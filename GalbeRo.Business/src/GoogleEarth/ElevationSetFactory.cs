/*
 * Picks an elevation data set reader from the file extension of the parameter's data source. CSV
 * and shapefile sources each get their own reader, and any other extension returns null.
 */
using System;

namespace GalbeRo.Business.GoogleEarth
{
    /// <summary>
    /// 高程数据工厂类
    /// </summary>
    public class ElevationSetFactory
    {
        private static readonly string CSV_SUFFIX = ".csv";
        private static readonly string SHAPE_SUFFIX = ".shp";

        /// <summary>
        /// 获取所有数据集
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns>数据集<seealso cref="IElevationSet"/></returns>
        public static IElevationSet GetInstance(ElevationSetParameter parameter)
        {
            // The source is lowercased so that a name such as "Heights.CSV" still matches the
            // ".csv" suffix.
            string source = parameter.DataSource.ToLower();
            if (source.EndsWith(CSV_SUFFIX))
            {
                return new CSVElevationSet(parameter);
            }
            else if (source.EndsWith(SHAPE_SUFFIX))
            {
                return new ShapeFileElevationSet(parameter);
            }
            else
            {
                return null;
            }
        }
    }
}
