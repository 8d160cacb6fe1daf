/*
 * Exposes a WCF REST contract for service instances: GET on the root lists them, DELETE on the
 * root removes one, and GET memcache maps to Memcache.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;
using GalbeRo.CommonTypes.Services.CommonTypes;

namespace GalbeRo.Services.Interfaces.Manager
{
    [ServiceContract]
    public interface IServiceInstancesService
    {
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream GetServices();

        /// <summary>
        /// The body is wrapped, so the instance to delete sits under a JSON member named instance.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        Stream DeleteService(ServiceInstance instance);

        [OperationContract]
        [WebGet(UriTemplate = "memcache")]
        Stream Memcache();
    }
}
