using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.Util;

namespace GalbeRo.CommonTypes
{
    public class KmlPlaceMark  {
        private string _name;

        private string _styleUrl;

        private string _description;

        private Geometry _Geometry;

        /// <summary>
        /// 点的名称
        /// </summary>
        public string Name
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string StyleUrl
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string Description
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Geometry Geometry
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public KmlPlaceMark()
        {
        }

        public KmlPlaceMark(KmlPlaceMark mark)
        {
        }
    }
}
