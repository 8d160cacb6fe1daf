using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;
using GalbeRo.Business;

namespace GalbeRo.Services.Interfaces.Google
{
    [ServiceContract]
    public interface IGoogleService
    {
        [WebGet(UriTemplate = "")]
        Stream Google();

        /// <summary>
        /// Routes that differ only by the ".png" or ".jpg" suffix stay distinct, so the extension
        /// must be part of the template to reach these variants.
        /// </summary>
        [WebGet(UriTemplate = "{z}/{x}/{y}")]
        Stream RestfullGetTile(string z, string x, string y);

        /// <summary>
        /// The values bound to x and y exclude the ".png" suffix.
        /// </summary>
        [WebGet(UriTemplate = "{z}/{x}/{y}.png")]
        Stream RestfullGetTile1(string z, string x, string y);

        [WebGet(UriTemplate = "{z}/{x}/{y}.jpg")]
        Stream RestfullGetTile2(string z, string x, string y); 
    }
}
