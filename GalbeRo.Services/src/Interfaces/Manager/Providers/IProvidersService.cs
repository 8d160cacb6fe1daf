/*
 * Exposes a WCF REST contract with one operation, a POST on the root that adds a provider from a
 * wrapped JSON body with members named provider and settingJson.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;
using GalbeRo.CommonTypes.Services.MapProviders;

namespace GalbeRo.Services.Interfaces.Manager.Providers
{
    [ServiceContract]
    public interface IProvidersService
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json)]
        Stream AddProvider(ProviderJSONObject provider , string settingJson);
    }
}
