/*
 * An elevation record with location and resolution; as written, Elevation and Resolution always
 * read 0, Location reads the default PointLatLng, and every setter ignores the value it is given.
 */
using Newtonsoft.Json;
using System.Runtime.Caching;
using System.Web;

namespace GalbeRo.CommonTypes
{
    public class GoogleElevation
    {
        private double _elevation;

        private PointLatLng _location;

        private double _resolution;

        public double Elevation {
            get {
                return 0;
            }
            set {
            }
        }

        public PointLatLng Location {
            get {
                return default(PointLatLng);
            }
            set { }
        }

        public double Resolution {
            get {
                return 0;
            }

            set {
            }
        }

        public GoogleElevation()
        {
        }
    }
}
