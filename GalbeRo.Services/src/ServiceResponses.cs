using System.IO;
using System.Text;
using System.Web;
using GalbeRo.CommonTypes.Services.CommonTypes;
using Newtonsoft.Json;

namespace GalbeRo.Services
{
    /// <summary>
    /// The JSON answers of the server's services.
    /// </summary>
    public static class ServiceResponses
    {
        /// <summary>
        /// The object as JSON (UTF-8), with the JSON content type set on the response.
        /// </summary>
        public static Stream Json(object value)
        {
            HttpContext.Current.Response.ContentType = "application/json; charset=utf-8";
            return new MemoryStream(new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(value)));
        }

        /// <summary>
        /// A RequestResult telling success.
        /// </summary>
        public static Stream Succeeded()
        {
            return Json(new RequestResult { Succed = true });
        }

        /// <summary>
        /// A RequestResult telling failure with a code and message; the HTTP status stays 200,
        /// as the UI reads the reason from the body.
        /// </summary>
        public static Stream Failed(int code, string message)
        {
            return Json(new RequestResult { Succed = false, Error = new RequestError { Code = code, ErrorMsg = message } });
        }
    }
}
