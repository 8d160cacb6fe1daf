using System.Xml.Serialization;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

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
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string StyleUrl
        {
            get
            {
                return _styleUrl;
            }
            set
            {
                _styleUrl = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public Geometry Geometry
        {
            get
            {
                return _Geometry;
            }
            set
            {
                _Geometry = value;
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
