/*
 * Exposes a WCF REST contract for Google-style tile paths: the root maps to Google, and
 * {z}/{x}/{y} with no extension, with .png or with .jpg each binds to its own tile method, with x
 * before y.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;

namespace GalbeRo.Services.Interfaces.Google
{
    [ServiceContract]
    public interface IGoogleService
    {
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream Google();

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
