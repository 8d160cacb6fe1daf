/*
 * Exposes an ArcGIS-style WCF REST contract: the root path maps to MapServer, and tile/{z}/{y}/{x}
 * maps to RestfullGetTile, with row before column.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;

namespace GalbeRo.Services.Interfaces.ArcGIS
{
    [ServiceContract]
    public interface IArcGISRESTService
    {
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream MapServer(); 

        [OperationContract]
        [WebGet(UriTemplate = "tile/{z}/{y}/{x}")]
        Stream RestfullGetTile(string z, string y, string x); 
    }
}
