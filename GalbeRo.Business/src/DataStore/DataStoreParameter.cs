/*
 * Carries the record kind, output path and spatial reference to data stores.
 */
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.DataStore
{
    public class DataStoreParameter
    {
        public DownloadDataType DownloadDataType;
        public string DataSource { get; set; }

        public string Projection;
    }
}
