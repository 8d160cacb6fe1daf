/*
 * Exposes a WCF REST contract for components: GET on the root lists them, GET /{name} returns one
 * by name, and POST on the root adds one.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;
using GalbeRo.CommonTypes.Services.CommonTypes;
using GalbeRo.CommonTypes.Services.Components;

namespace GalbeRo.Services.Interfaces.Manager.Components
{
    [ServiceContract]
    public interface IComponentsService
    {

        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream GetComponents();
      
        /// <summary>
        /// WrappedRequest means the JSON body is one object whose members are named component and
        /// settingJson, matching the parameter names, rather than a bare component object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        Stream AddComponent(GalbeRo.CommonTypes.Services.Components.ComponentJSONObject component, string settingJson);

        [OperationContract]
        [WebGet(UriTemplate = "/{name}")]
        Stream GetComponent(string name); 
    }
}
