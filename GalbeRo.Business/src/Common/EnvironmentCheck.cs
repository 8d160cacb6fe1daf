using System;

namespace GalbeRo.Business.Common
{
    public static class EnvironmentCheck
    {
        /// <summary>
        /// Whether this process runs as a 64-bit process.
        /// </summary>
        public static bool CheckProcess64BitVersion()
        {
            return Environment.Is64BitProcess;
        }
    }
}
