/*
 * Picks the data store for an export. It returns a GeoJsonDataStore for every parameter, whatever
 * its record kind.
 */
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.DataStore
{
    public class ElevationDataStoreFactory
    {
        private static readonly string EsriShapeFile = "Esri-Shapefile";
        private static readonly string Csv = "CSV";

        public static IDataStore GetInstance(DataStoreParameter parameter)
        {
            return new GeoJsonDataStore(parameter);
        }
    }
}
