/*
 * Exposes a WCF REST contract for TMS-style tile requests: the root maps to GetTile, and
 * {z}/{x}/{y} paths with no extension, with .png or with .jpg each bind to their own tile method.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;

namespace GalbeRo.Services.Interfaces.TMS
{
    [ServiceContract]
    public interface ITMSService
    {
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream GetTile();

        [OperationContract]
        [WebGet(UriTemplate = "{z}/{x}/{y}")]
        Stream RestfullGetTile(string z, string x, string y);

        [OperationContract]
        [WebGet(UriTemplate = "{z}/{x}/{y}.png")]
        Stream RestfullGetTile1(string z, string x, string y);

        [OperationContract]
        [WebGet(UriTemplate = "{z}/{x}/{y}.jpg")]
        Stream RestfullGetTile2(string z, string x, string y); 
    }
}
