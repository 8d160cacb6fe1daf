using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using GalbeRo.CommonTypes.Services.CommonTypes;

namespace GalbeRo.Services.Interfaces.Manager
{
    /// <summary>
    /// The requests of the UI's tile-service page (ServicePublishControl) as it makes them,
    /// below {ServerRoot}/webapi: publishing with the component or provider JSON and its setting
    /// JSON in the query, and the published list, the health check and deletion as HTTP verbs of
    /// their own on the instance address (ServerInstanceUrl = {ServerRoot}/webapi/instance).
    /// </summary>
    [ServiceContract]
    public interface IServicePublishService
    {
        /// <summary>
        /// component: a ComponentJSONObject; settingjson: the component's settings (Boundary,
        /// Origin, Levels, STYLE, CropSizeMetersDpi, DefaultLastModifiedOffsetHours). Answers the
        /// component, or a RequestResult with the reason it was refused.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "service/addComponent?component={component}&settingjson={settingJson}")]
        Stream AddComponent(string component, string settingJson);

        /// <summary>
        /// provider: a ProviderJSONObject; settingjson: its source setting (for AZDBMapProvider an
        /// AZDBMapProviderSetting). Answers the provider, or a RequestResult.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "provider/addProvider?provider={provider}&settingjson={settingJson}")]
        Stream AddProvider(string provider, string settingJson);

        /// <summary>
        /// The published services: a JSON list of ServiceInstance, one an interface of a
        /// component.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GetPublishedServices", UriTemplate = "instance")]
        Stream GetPublishedServices();

        /// <summary>
        /// The kinds of service the server publishes (the health check: any answer means up).
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GetLayerType", UriTemplate = "instance")]
        Stream GetLayerType();

        /// <summary>
        /// The body is the ServiceInstance to delete; answers a RequestResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DeleteService", UriTemplate = "instance", BodyStyle = WebMessageBodyStyle.Bare, RequestFormat = WebMessageFormat.Json)]
        Stream DeleteService(ServiceInstance instance);

        /// <summary>
        /// The memcached switch of the page (ServerMemcacheUrl = {ServerRoot}/webapi/memcache).
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "memcache/Start")]
        Stream StartMemcache();

        [OperationContract]
        [WebGet(UriTemplate = "memcache/Close")]
        Stream CloseMemcache();

        [OperationContract]
        [WebGet(UriTemplate = "memcache/servicepublishconfig/getconfig")]
        Stream GetMemcacheConfig();
    }
}
