/*
 * Base for the earth-imagery providers. Static Inited and Init both return true, so callers that
 * check or start initialization always proceed.
 */
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public abstract class GoogleEarthMapProviderBase : GalbeRoProvider
    {
        public GoogleEarthMapProviderBase()
        {
        }

        public static bool Inited
        {
            get { return true; }
        }

        public static bool Init()
        {
            return true;
        }

        public override PureProjection Projection
        {
            get { return null; }
        }
    }
}
