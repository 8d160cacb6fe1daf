/*
 * Gathers the parts of a WMTS GetCapabilities answer: service identification, contents, the
 * service metadata URL, a URL root, the image format and the version.
 */
using System;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class WMTSGetCapabilities
    {
        ServiceIdentification _serviceIdentification;
        public ServiceIdentification ServiceIdentification { get; set; }
        Contents _contents;
        public Contents Contents { get; set; }
        private string _serviceMetadataURL;
        public string ServiceMetadataURL { get; set; }
        private string _urlRoot;
        public string UrlRoot { get; set; }
        public string ImageFormat;
        public string Version;
        /// <summary>
        /// ToXML passes its work to the private __getXMLString and returns that result unchanged.
        /// </summary>
        public string ToXML()
        {
            return __getXMLString();
        }
        private string __getXMLString()
        {
            return "";
        }
    }
}
