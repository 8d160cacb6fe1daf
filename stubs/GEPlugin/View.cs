// Stand-in for the view of the Google Earth browser plug-in (GEPlugin), which no longer exists: a
// flat (equirectangular) view of the current LookAt or camera, the same number of degrees per
// pixel across and down. hitTest and project turn screen pixels into latitude/longitude and back
// over that view; there is no terrain, so every altitude hit is 0.
using System;
using FC.GEPluginCtrls;

namespace GEPlugin
{
    /// <summary>
    /// The view of the globe.
    /// </summary>
    public interface IGEView
    {
        /// <summary>
        /// A LookAt of the current view (centre, range, tilt, heading).
        /// </summary>
        KmlLookAtCoClass copyAsLookAt(int altitudeMode);

        /// <summary>
        /// What the screen point (x, y) hits on the ground; null off the globe or outside the view.
        /// </summary>
        GEHitTestResultCoClass hitTest(float x, int xUnits, float y, int yUnits, int mode);

        /// <summary>
        /// The screen point of (lat, lng); null when it falls outside the view.
        /// </summary>
        IKmlVec2 project(double lat, double lng, double altitude, int altitudeMode);

        void setAbstractView(KmlLookAtCoClass lookAt);

        void setAbstractView(KmlCameraCoClass camera);
    }

    /// <summary>
    /// The flat view of one GEWebBrowser. The range (metres from the eye to the centre) sets the
    /// scale: with a 30° half field of view, the shorter side of the control spans
    /// 2·atan(range·tan 30° / R) degrees, R the earth's radius. Tilt and heading are kept but the
    /// view always looks straight down with north up.
    /// </summary>
    internal sealed class GEViewCoClass : IGEView
    {
        private const double EarthRadius = 6378137;
        private static readonly double HalfFieldTan = Math.Tan(30 * Math.PI / 180);

        private readonly GEWebBrowser browser;
        internal double Latitude;
        internal double Longitude;
        private double range = 20000000;
        private double tilt;
        private double heading;

        internal GEViewCoClass(GEWebBrowser browser)
        {
            this.browser = browser;
        }

        /// <summary>
        /// Degrees of latitude or longitude per screen pixel.
        /// </summary>
        internal double DegreesPerPixel
        {
            get
            {
                double span = 2 * Math.Atan(range * HalfFieldTan / EarthRadius) * 180 / Math.PI;
                return span / Math.Max(1, Math.Min(browser.Width, browser.Height));
            }
        }

        /// <summary>
        /// The screen point of (lat, lng), taking the longitude nearest the view's centre.
        /// </summary>
        internal void ToScreen(double lat, double lng, out double x, out double y)
        {
            double dpp = DegreesPerPixel;
            x = browser.Width / 2.0 + Wrap(lng - Longitude) / dpp;
            y = browser.Height / 2.0 - (lat - Latitude) / dpp;
        }

        /// <summary>
        /// The latitude and longitude under the screen point (x, y); a latitude beyond ±90 is off
        /// the globe.
        /// </summary>
        internal void ToLatLng(double x, double y, out double lat, out double lng)
        {
            double dpp = DegreesPerPixel;
            lat = Latitude + (browser.Height / 2.0 - y) * dpp;
            lng = Wrap(Longitude + (x - browser.Width / 2.0) * dpp);
        }

        /// <summary>
        /// A longitude brought into -180..180.
        /// </summary>
        internal static double Wrap(double lng)
        {
            lng = (lng + 180) % 360;
            if (lng < 0)
            {
                lng += 360;
            }
            return lng - 180;
        }

        /// <summary>
        /// Moves the view so the ground follows a mouse drag of (dx, dy) pixels.
        /// </summary>
        internal void Pan(int dx, int dy)
        {
            double dpp = DegreesPerPixel;
            Longitude = Wrap(Longitude - dx * dpp);
            Latitude = Math.Max(-90, Math.Min(90, Latitude + dy * dpp));
        }

        /// <summary>
        /// Multiplies the range: below 1 zooms in.
        /// </summary>
        internal void Zoom(double factor)
        {
            range *= factor;
        }

        public KmlLookAtCoClass copyAsLookAt(int altitudeMode)
        {
            KmlLookAtCoClass lookAt = new KmlLookAtCoClass();
            lookAt.setLatitude(Latitude);
            lookAt.setLongitude(Longitude);
            lookAt.setRange(range);
            lookAt.setTilt(tilt);
            lookAt.setHeading(heading);
            return lookAt;
        }

        public GEHitTestResultCoClass hitTest(float x, int xUnits, float y, int yUnits, int mode)
        {
            double lat, lng;
            ToLatLng(x, y, out lat, out lng);
            if (x < 0 || y < 0 || x > browser.Width || y > browser.Height || Math.Abs(lat) > 90)
            {
                return null;
            }
            return new GEHitTestResultCoClass();
        }

        public IKmlVec2 project(double lat, double lng, double altitude, int altitudeMode)
        {
            double x, y;
            ToScreen(lat, lng, out x, out y);
            if (x < 0 || y < 0 || x > browser.Width || y > browser.Height)
            {
                return null;
            }
            return new KmlVec2CoClass(x, y);
        }

        public void setAbstractView(KmlLookAtCoClass lookAt)
        {
            Set(lookAt.Latitude, lookAt.Longitude, lookAt.Range, lookAt.Tilt, lookAt.Heading);
        }

        /// <summary>
        /// Looks from the camera straight down: its altitude is the range.
        /// </summary>
        public void setAbstractView(KmlCameraCoClass camera)
        {
            Set(camera.Latitude, camera.Longitude, camera.Altitude, camera.Tilt, camera.Heading);
        }

        private void Set(double lat, double lng, double range, double tilt, double heading)
        {
            Latitude = lat;
            Longitude = Wrap(lng);
            this.range = range;
            this.tilt = tilt;
            this.heading = heading;
            browser.OnViewChanged();
        }
    }

    /// <summary>
    /// A view given by the point looked at and the distance to it.
    /// </summary>
    public sealed class KmlLookAtCoClass
    {
        internal double Latitude;
        internal double Longitude;
        internal double Range;
        internal double Tilt;
        internal double Heading;

        public void setLatitude(double latitude)
        {
            Latitude = latitude;
        }

        public void setLongitude(double longitude)
        {
            Longitude = longitude;
        }

        /// <summary>
        /// Metres from the eye to the point looked at.
        /// </summary>
        public void setRange(double range)
        {
            Range = range;
        }

        public void setTilt(double tilt)
        {
            Tilt = tilt;
        }

        public void setHeading(double heading)
        {
            Heading = heading;
        }
    }

    /// <summary>
    /// A view given by the eye's position.
    /// </summary>
    public sealed class KmlCameraCoClass
    {
        internal double Latitude;
        internal double Longitude;
        internal double Altitude;
        internal double Tilt;
        internal double Heading;

        public void setLatitude(double latitude)
        {
            Latitude = latitude;
        }

        public void setLongitude(double longitude)
        {
            Longitude = longitude;
        }

        /// <summary>
        /// Metres of the eye above the ground.
        /// </summary>
        public void setAltitude(double altitude)
        {
            Altitude = altitude;
        }

        public void setTilt(double tilt)
        {
            Tilt = tilt;
        }

        public void setHeading(double heading)
        {
            Heading = heading;
        }
    }

    /// <summary>
    /// A screen point.
    /// </summary>
    public interface IKmlVec2
    {
        double getX();

        double getY();
    }

    internal sealed class KmlVec2CoClass : IKmlVec2
    {
        private readonly double x;
        private readonly double y;

        internal KmlVec2CoClass(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double getX()
        {
            return x;
        }

        public double getY()
        {
            return y;
        }
    }

    /// <summary>
    /// What a hitTest hit. The stand-in has no terrain: the ground's altitude is a plain 0.
    /// </summary>
    public sealed class GEHitTestResultCoClass
    {
        public double getAltitude()
        {
            return 0;
        }
    }
}
