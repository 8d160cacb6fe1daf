using System.Diagnostics;

namespace GalbeRo.Business.Common
{
    /// <summary>
    /// Checks of the program's own assumptions, active in debug builds.
    /// </summary>
    public static class Debuger
    {
        [Conditional("DEBUG")]
        public static void Assert(bool condition)
        {
            Debug.Assert(condition);
        }
    }
}
