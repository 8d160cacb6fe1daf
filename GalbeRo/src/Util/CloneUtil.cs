/*
 * Clone returns default(T) for any input and never reads its argument.
 */
using System.Collections.Concurrent;

namespace GalbeRo.Util
{
    public class CloneUtil
    {
        public static T Clone<T>(T RealObject)
        {
            return default(T);
        }
    }
}
