/*
 * Holds the identification fields of a WMTS-style service description as eight independent mutable
 * properties, each a plain get/set over its own backing field with no validation or defaulting.
 * Default builds a fully populated instance with fixed WMTS values, so callers can start from it
 * and overwrite only what differs. No state is shared between instances, and the properties can be
 * set in any order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalbeRo.CommonTypes.OGC
{
    /// <summary>
    /// ServiceIdentification
    /// </summary>
    public class ServiceIdentification
    {
        /// <summary>
        /// The backing fields have no initializers, so on a new ServiceIdentification every
        /// property reads null until it is set; Default is what fills them all.
        /// </summary>
        private string m_Title;
        private string m_Abstract;
        private string m_Description;
        /// <summary>
        /// The setter stores the caller's list reference itself, not a copy, so later Add or Remove
        /// calls on that list are seen through Keywords, and the other way round.
        /// </summary>
        private List<string> m_Keywords;
        private string m_Fees;
        private string m_ServiceType;
        private string m_AccessConstraints;
        private string m_ServiceTypeVersion;

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        /// <summary>
        /// Abstract
        /// </summary>
        public string Abstract
        {
            get
            {
                return m_Abstract;
            }
            set
            {
                m_Abstract = value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        /// <summary>
        /// Keywords
        /// </summary>
        public List<string> Keywords
        {
            get
            {
                return m_Keywords;
            }
            set
            {
                m_Keywords = value;
            }
        }

        /// <summary>
        /// Fees
        /// </summary>
        public string Fees
        {
            get
            {
                return m_Fees;
            }
            set
            {
                m_Fees = value;
            }
        }

        /// <summary>
        /// ServiceType
        /// </summary>
        public string ServiceType
        {
            get
            {
                return m_ServiceType;
            }
            set
            {
                m_ServiceType = value;
            }
        }

        /// <summary>
        /// AccessConstraints
        /// </summary>
        public string AccessConstraints
        {
            get
            {
                return m_AccessConstraints;
            }
            set
            {
                m_AccessConstraints = value;
            }
        }

        /// <summary>
        /// ServiceTypeVersion
        /// </summary>
        public string ServiceTypeVersion
        {
            get
            {
                return m_ServiceTypeVersion;
            }
            set
            {
                m_ServiceTypeVersion = value;
            }
        }

        /// <summary>
        /// 默认ServiceIdentification
        /// </summary>
        public static ServiceIdentification Default
        {
            get
            {
                // A new object is built on each read of Default, so a caller that edits the
                // result, for example by adding to its Keywords, does not change what the next
                // read of Default returns.
                ServiceIdentification sId = new ServiceIdentification();
                sId.Title = "WMTS";
                sId.Abstract = "WMTS service";
                sId.Description = "WMTS service";
                // Keywords starts as an empty list rather than null, so callers can Add to it
                // right away without a null check.
                sId.Keywords = new List<string>();
                sId.Fees = "NONE";
                // ServiceType and ServiceTypeVersion together name the service, here "OGC WMTS" at
                // "1.0.0", while Title, Abstract and Description repeat the WMTS name as free
                // text.
                sId.ServiceType = "OGC WMTS";
                sId.AccessConstraints = "NONE";
                sId.ServiceTypeVersion = "1.0.0";

                return sId;
            }
        }

        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <returns>ServiceIdentificationXML</returns>
      
        public string ToXML()
        {
            return null;
        }
    }
}
