/*
 * Downloads raw response bytes over HTTP, either through a retried GET whose headers depend on the
 * request kind or through a single binary POST. RequestBytesByGetForGE calls GetBytes repeatedly
 * until it gets non-null bytes or runs out of attempts. GetBytes logs any exception and returns
 * null, and that null is what drives the retry. Both paths buffer the whole body in memory and
 * return it as an array, with null meaning failure. The static TimeoutMs is shared by every GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace GalbeRo.Util
{
    public static class HttpGEUtil
    {
        /// <summary>
        /// Shared GET timeout in milliseconds; changing it affects every later GetBytes call on any
        /// thread, while the POST path keeps its own fixed 6000.
        /// </summary>
        public static int TimeoutMs = 3000;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Byte[] RequestBytesByGetForGE(String url, RequestType requestType, int retryTimes = 3)
        {
            Byte[] bytes = null;

            #region 循环加载

            // Attempt counter: with retryTimes 3, GetBytes runs at most three times; with
            // retryTimes 0 or less it never runs and null is returned.
            Int32 _times = 0;
            while (true)
            {
                if (_times >= retryTimes)
                    break;

                // This is a process-wide setting, so each attempt also changes the connection
                // limit for all other HTTP work in the process.
                System.Net.ServicePointManager.DefaultConnectionLimit = 500;
                bytes = HttpGEUtil.GetBytes(url, requestType);
                // Only null counts as failure, so an empty array ends the loop as a success.
                if (bytes != null)
                    break;

                _times++;
            }

            #endregion

            return bytes;
        }
        /// <summary>
        /// 获取卫星图像的Byte
        /// http://kh.google.com/flatfile?f1-0542213-q-1.4_0
        /// </summary>
        /// <param name="url"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Byte[] GetBytes(String url, RequestType type)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Timeout = HttpGEUtil.TimeoutMs;

                // FLATFILE gets no extra headers and keeps the defaults.
                if (type == RequestType.DBROOT)
                {
                    webRequest.UserAgent = "GoogleEarth/5.0.11337.1968(compatible; MSIE 6.0; Windows; Win32)"; //webRequest.UserAgent 应该设置 允许GZ
                    webRequest.Headers.Add("Accept-Encoding", "gzip, deflate"); //允许gzip Accept-Encoding = gzip, deflate
                }
                else if (type == RequestType.Q2)
                {
                    webRequest.UserAgent = "Dalvik/1.4.0 (Linux; U; Android 2.3.6; SCH-I919 Build/GINGERBREAD); com.google.android.apps.maps/6.9.1";
                }

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    // A DBROOT reply must declare gzip; otherwise the thrown exception is caught
                    // below, logged and turned into null, so the caller retries. The body is
                    // returned still compressed, since AutomaticDecompression is left at its
                    // default of none.
                    if (type == RequestType.DBROOT && webResponse.ContentEncoding.IndexOf("gzip") < 0)
                        throw new Exception("不支持的压缩格式" + webResponse.ContentEncoding);

                    Stream stream = webResponse.GetResponseStream();
                    MemoryStream memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                    stream.Close();
                    webResponse.Close();
                    return memoryStream.ToArray();
                }
                // Responses that GetResponse does not throw on but that are not OK come here and
                // give null, which counts as a failed attempt.
                if (webResponse != null)
                {
                    webResponse.Close();
                    webResponse = null;
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                    webRequest = null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the null return makes the retry loop try again.
                LogHelper.Error(ex.Message);
                return null;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Byte[] RequestBytesByPostForGE(String url, String ip, Byte[] content)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.Timeout = 6000;
                // A non-null ip replaces the Host header, so the connection goes to the url's
                // address but names ip as the host.
                if (ip != null) webRequest.Host = ip;

                webRequest.ContentType = "application/binary";
                // A null content throws here, and the catch turns that into a null result.
                webRequest.ContentLength = content.Length;
                webRequest.UserAgent = "Dalvik/1.4.0 (Linux; U; Android 2.3.6; TD-W8150B Build/GINGERBREAD); com.google.android.apps.maps/6.9.1";

                Stream webStream = webRequest.GetRequestStream();
                webStream.Write(content, 0, content.Length);
                webStream.Close();
                // Unlike GET, there is no status check or retry: any body is passed back, and
                // failures become null through the catch.
                WebResponse webResponse = webRequest.GetResponse();
                Stream responseStream = webResponse.GetResponseStream();
                MemoryStream memoryStream = new MemoryStream();
                responseStream.CopyTo(memoryStream);
                responseStream.Close();
                webResponse.Close();
                webRequest.Abort();

                return memoryStream.ToArray();
            }
            catch (Exception ex) { LogHelper.Error(ex); return null; }
        }

        /// <summary>
        /// Chooses which headers GetBytes sets and whether it requires a gzip reply.
        /// </summary>
        public enum RequestType : int
        {
            DBROOT = 0,
            Q2 = 1,
            FLATFILE = 2,
        }
    }
}
