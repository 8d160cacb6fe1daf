using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Web;
using GalbeRo.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalbeRo.Services.Hosting
{
    /// <summary>
    /// Serves WCF REST contracts over HttpListener, routing requests by the operations'
    /// WebGet/WebInvoke attributes (UriTemplate, Method, BodyStyle) as WebServiceHost does.
    /// Mono 6.8's WebServiceHost can't serve these contracts: a UriTemplate segment with text
    /// after a variable ("{y}.png") never matches, an empty template doesn't match its base
    /// address without a trailing slash, a request with a verb other than GET/POST/DELETE (the
    /// UI's GetPublishedServices, DeleteService) gets no answer, and wrapped JSON bodies fail
    /// ("'Element' is an invalid XmlNodeType"); nor does Mono have WebFaultException.
    /// <para>
    /// Each request runs with an ASP.NET HttpContext (HttpContext.Current) made from the listener
    /// request: services read its query string and address and set its status code, content type
    /// and (for text answers) its output. An HttpException answers with its status code and
    /// message. A returned Stream is the body; when an operation returns null, the text written
    /// to the response is. Several contracts may share a base address, and overlapping ones
    /// are told apart by the most specific template.
    /// </para>
    /// </summary>
    public class RestServiceHost : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<Route> routes = new List<Route>();
        private readonly string rootPath;
        private Thread listenThread;

        /// <summary>
        /// Listens at a root address such as http://localhost:8089 (a path below the host is
        /// allowed).
        /// </summary>
        public RestServiceHost(string root)
        {
            Root = new Uri(root.TrimEnd('/') + "/");
            rootPath = Root.AbsolutePath.TrimEnd('/');
            listener.Prefixes.Add(Root.GetLeftPart(UriPartial.Path));
        }

        /// <summary>
        /// The root address, ending with a slash.
        /// </summary>
        public Uri Root { get; private set; }

        /// <summary>
        /// Routes a contract's operations below a base path (relative to the root, e.g.
        /// "wmts/roads"); a new service object answers each request.
        /// </summary>
        public void AddService(Type contract, string basePath, Func<object> createService)
        {
            var added = new List<Route>();
            foreach (MethodInfo method in contract.GetMethods())
            {
                var get = method.GetCustomAttribute<WebGetAttribute>();
                var invoke = method.GetCustomAttribute<WebInvokeAttribute>();
                if (get == null && invoke == null)
                {
                    continue;
                }
                string template = (get != null ? get.UriTemplate : invoke.UriTemplate) ?? method.Name;
                added.Add(new Route
                {
                    BasePath = basePath.Trim('/'),
                    Verb = get != null ? "GET" : (invoke.Method ?? "POST"),
                    Pattern = new UriPattern(basePath.Trim('/') + "/" + template.TrimStart('/')),
                    Method = method,
                    Wrapped = invoke != null && (invoke.BodyStyle == WebMessageBodyStyle.Wrapped || invoke.BodyStyle == WebMessageBodyStyle.WrappedRequest),
                    CreateService = createService
                });
            }
            lock (routes)
            {
                routes.AddRange(added);
            }
        }

        /// <summary>
        /// Stops routing the services added below a base path.
        /// </summary>
        public void RemoveServices(string basePath)
        {
            lock (routes)
            {
                routes.RemoveAll(r => r.BasePath.Equals(basePath.Trim('/'), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Starts listening; requests are answered on pool threads.
        /// </summary>
        public void Open()
        {
            // ASP.NET resolves paths against the application's virtual root; without a hosting
            // environment it has none, and HttpContext.RewritePath fails.
            if (AppDomain.CurrentDomain.GetData(".appVPath") == null)
            {
                AppDomain.CurrentDomain.SetData(".appVPath", "/");
                AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            }
            listener.Start();
            listenThread = new Thread(Listen) { IsBackground = true, Name = "RestServiceHost" };
            listenThread.Start();
        }

        public void Close()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }

        public void Dispose()
        {
            Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stop() ends a pending GetContext with an exception.
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            string contentType = null;
            byte[] body = new byte[0];
            try
            {
                Handle(context.Request, out status, out contentType, out body);
            }
            catch (Exception ex)
            {
                status = 500;
                contentType = "text/plain; charset=utf-8";
                body = Encoding.UTF8.GetBytes(ex.Message);
                LogWriter.ToLog(context.Request.HttpMethod + " " + context.Request.Url + ": " + ex);
            }
            try
            {
                context.Response.StatusCode = status;
                // A preview page opened from a file reads the service's capabilities.
                context.Response.AddHeader("Access-Control-Allow-Origin", "*");
                if (contentType != null)
                {
                    context.Response.ContentType = contentType;
                }
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception ex)
            {
                // The client went away.
                LogWriter.ToLog("Answer to " + context.Request.Url + " not sent: " + ex.Message);
            }
        }

        private void Handle(HttpListenerRequest request, out int status, out string contentType, out byte[] body)
        {
            string path = request.Url.AbsolutePath;
            if (path.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(rootPath.Length);
            }
            string[] segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            string queryText = request.Url.Query.TrimStart('?');
            NameValueCollection query = HttpUtility.ParseQueryString(queryText);

            Route best = null;
            Dictionary<string, string> variables = null;
            bool pathMatched = false;
            lock (routes)
            {
                foreach (Route route in routes)
                {
                    Dictionary<string, string> found;
                    if (!route.Pattern.TryMatch(segments, query, out found))
                    {
                        continue;
                    }
                    pathMatched = true;
                    if (route.Verb != request.HttpMethod)
                    {
                        continue;
                    }
                    if (best == null || route.Pattern.Score > best.Pattern.Score)
                    {
                        best = route;
                        variables = found;
                    }
                }
            }
            contentType = "text/plain; charset=utf-8";
            if (best == null)
            {
                status = pathMatched ? 405 : 404;
                body = Encoding.UTF8.GetBytes(pathMatched ? "Method not allowed." : "Endpoint not found.");
                return;
            }

            byte[] requestBody = ReadBody(request);
            var output = new StringWriter();
            var httpResponse = new HttpResponse(output);
            var httpRequest = new HttpRequest("", request.Url.GetLeftPart(UriPartial.Path), queryText);
            HttpContext.Current = new HttpContext(httpRequest, httpResponse);
            httpResponse.ContentType = "";
            try
            {
                object[] arguments = Bind(best, variables, requestBody);
                object result;
                try
                {
                    result = best.Method.Invoke(best.CreateService(), arguments);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                status = httpResponse.StatusCode;
                var stream = result as Stream;
                if (stream != null)
                {
                    body = ReadAll(stream);
                    // A service may name the file type by rewriting the path (e.g. Stream.png).
                    contentType = httpResponse.ContentType.Length > 0 ? httpResponse.ContentType : MimeMapping.GetMimeMapping(httpRequest.Path);
                }
                else if (result != null)
                {
                    body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
                    contentType = "application/json; charset=utf-8";
                }
                else
                {
                    body = Encoding.UTF8.GetBytes(output.ToString());
                    contentType = httpResponse.ContentType.Length > 0 ? httpResponse.ContentType : contentType;
                }
                if (httpResponse.SuppressContent)
                {
                    body = new byte[0];
                }
            }
            catch (HttpException ex)
            {
                status = ex.GetHttpCode();
                body = Encoding.UTF8.GetBytes(ex.Message);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// The operation's arguments: template variables by parameter name (any case), a Stream
        /// parameter as the raw body, others from the JSON body (the whole body, or its member
        /// named after the parameter when the request is wrapped).
        /// </summary>
        private static object[] Bind(Route route, Dictionary<string, string> variables, byte[] requestBody)
        {
            ParameterInfo[] parameters = route.Method.GetParameters();
            var arguments = new object[parameters.Length];
            // Read as UTF-8 without the byte order mark the UI's StreamWriter puts first.
            string text = new StreamReader(new MemoryStream(requestBody), Encoding.UTF8, true).ReadToEnd();
            JObject wrapper = null;
            if (route.Wrapped && text.Trim().Length > 0)
            {
                wrapper = JObject.Parse(text);
            }
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                string value;
                if (variables.TryGetValue(parameter.Name, out value))
                {
                    arguments[i] = parameter.ParameterType == typeof(string) ? value : Convert.ChangeType(value, parameter.ParameterType);
                }
                else if (parameter.ParameterType == typeof(Stream))
                {
                    arguments[i] = new MemoryStream(requestBody);
                }
                else if (wrapper != null)
                {
                    JToken token = wrapper.GetValue(parameter.Name, StringComparison.OrdinalIgnoreCase);
                    if (token != null && token.Type != JTokenType.Null)
                    {
                        arguments[i] = parameter.ParameterType == typeof(string) && token.Type != JTokenType.String
                            ? token.ToString(Formatting.None)
                            : token.ToObject(parameter.ParameterType);
                    }
                }
                else if (!route.Wrapped && text.Trim().Length > 0)
                {
                    arguments[i] = parameter.ParameterType == typeof(string) ? text : JsonConvert.DeserializeObject(text, parameter.ParameterType);
                }
            }
            return arguments;
        }

        private static byte[] ReadBody(HttpListenerRequest request)
        {
            if (!request.HasEntityBody)
            {
                return new byte[0];
            }
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// A memory stream's whole content whatever its position (cached streams are answered
        /// again and again); other streams from where they stand.
        /// </summary>
        private static byte[] ReadAll(Stream stream)
        {
            var memory = stream as MemoryStream;
            if (memory != null)
            {
                return memory.ToArray();
            }
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        private class Route
        {
            public string BasePath;
            public string Verb;
            public UriPattern Pattern;
            public MethodInfo Method;
            public bool Wrapped;
            public Func<object> CreateService;
        }
    }
}
