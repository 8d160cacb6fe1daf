/*
 * Reports the running Windows version from Environment.OSVersion, either as a readable name with
 * the OS bitness or as a compact identifier, and answers a few version-range checks. Each method
 * reads the platform and version afresh, and no state is shared. The mapping covers the 9x family
 * by minor number and the NT family by major and minor number, up to 6.x.
 */
using System;

namespace GalbeRo.Util
{
    /// <summary>
    /// Operating System Version Check
    /// 获取操作系统版本
    /// </summary>
    public class OSVersionUtil
    {
        /// <summary>
        /// 获取当前操作系统信息
        /// </summary>
        /// <returns>a new string constains operating system informaiton</returns>
        public static string GetOSInfo()
        {
            //Get Operating system information.
            OperatingSystem os = Environment.OSVersion;
            // Bitness comes from the operating system, not the current process, so a 32-bit
            // process on 64-bit Windows reports x64.
            var iBit = Environment.Is64BitOperatingSystem ? "x64" : "x86";
            //Get version information about the os.
            Version vs = os.Version;

            //Variable to hold our return value
            string operatingSystem = "";

            // Platforms other than Win32Windows and Win32NT leave the name empty, so the method
            // returns an empty string.
            if (os.Platform == PlatformID.Win32Windows)
            {
                //This is a pre-NT version of Windows
                switch (vs.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (vs.Revision.ToString() == "2222A")
                            operatingSystem = "98";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;
                    default:
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                // NT versions map by major number, then minor; any 6.x with minor 3 or above is
                // named 8.1. Example: version 10.0 hits the default case and becomes "NT4.0
                // above", so the final text on a 64-bit system is "Windows NT4.0 above (x64)".
                switch (vs.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else if (vs.Minor == 1)
                            operatingSystem = "7";
                        else if (vs.Minor == 2)
                            operatingSystem = "8";
                        else
                            operatingSystem = "8.1";
                        break;
                    default:
                        break;
                }
                if (string.IsNullOrEmpty(operatingSystem))
                {
                    operatingSystem = "NT4.0 above";
                }
            }
            //Make sure we actually got something in our OS check
            //We don't want to just return " Service Pack 2" or " 32-bit"
            //That information is useless without the OS version.
            if (operatingSystem != "")
            {
                //Got something.  Let's prepend "Windows" and get more info.
                operatingSystem = "Windows " + operatingSystem;
                //Finally, append the version.  Do Windows "XP 64-bit"
                operatingSystem = operatingSystem + " (" + iBit + ")";

            }
            //Return the information we've gathered.
            return operatingSystem;
        }

        /// <summary>
        /// 获取系统版本号
        /// </summary>
        /// <returns></returns>
        public static string GetOSVersion()
        {
            // Uses the same mapping as GetOSInfo, but returns compact names without bitness. It
            // returns "VersionNotDetected" for unknown 9x minors, for NT majors outside 3 to 6
            // (for example 10.0), and for non-Windows platforms.
            OperatingSystem os = Environment.OSVersion;

            if (os.Platform == PlatformID.Win32Windows)
            {
                switch (os.Version.Minor)
                {
                    case 0:
                        return "Windows95";
                    case 10:
                        if (os.Version.Revision.ToString() == "2222A")
                            return ("Windows98SecondEdition");
                        else
                            return ("Windows98");
                    case 90:
                        return ("WindowsME");
                    default:
                        return "VersionNotDetected";
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                switch (os.Version.Major)
                {
                    case 3:
                        return ("WindowsNT3.51");
                    case 4:
                        return ("WindowsNT4.0");
                    case 5:
                        if (os.Version.Minor == 0)
                            return ("Windows2000");
                        else
                            return ("WindowsXP");
                    case 6:
                        if (os.Version.Minor == 0)
                        {
                            return ("WindowsVista");
                        }
                        else if (os.Version.Minor == 1)
                        {
                            return ("Windows7");
                        }
                        else if (os.Version.Minor == 2)
                        {
                            return ("Windows8");
                        }
                        else
                        {
                            return ("Windows8.1");
                        }
                    default:
                        return ("VersionNotDetected");
                }
            }
            return ("VersionNotDetected");
        }

        /// <summary>
        /// 是否是Vista及其以上
        /// </summary>
        /// <returns></returns>
        public static bool IsRunningOnVistaOrLater()
        {
            OperatingSystem os = Environment.OSVersion;
            // Only NT-family versions 6.0 and up count; the 9x family is excluded whatever its
            // version number.
            return (os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 6);
        }

        /// <summary>
        /// 是否是XP及其以下
        /// </summary>
        /// <returns></returns>
        public static bool IsRunningOnXPorBefore()
        {
            OperatingSystem os = Environment.OSVersion;
            // Any platform with major version below 5 counts, so the 9x family (major 4) is
            // included, as is NT 5.x; 6.0 and above returns false.
            return  (os.Version.Major < 5) || ((os.Platform == PlatformID.Win32NT) && os.Version.Major < 6);
        }

        /// <summary>
        /// 是否是 win7 以上
        /// </summary>
        /// <returns></returns>
        public static bool IsRunningOnWin7orLater()
        {
            OperatingSystem os = Environment.OSVersion;
            // The platform isn't checked; 6.1 and up qualify, so 6.0 gives false, 6.1 true and
            // 10.0 true.
            return (os.Version.Major > 6) || ((os.Version.Major == 6) && (os.Version.Minor >= 1));
        }
    }
}
