/*
 * Icon helpers whose shown bodies do no work: GetIcon returns null for any name, and ContainsCache
 * reports true for any bitmap. Both DealIconStyle overloads leave their ref arguments unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
namespace GalbeRo.Util
{
    public class IconTool
    {
        private static readonly Dictionary<String, Bitmap> iconCache = new Dictionary<String, Bitmap>();
        /// <summary>
        /// Callers must handle null, since every name yields null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap GetIcon(String name)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ContainsCache(Bitmap icon)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DealIconStyle(String name, Bitmap icon, ref Point offset)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DealIconStyle(String name, Bitmap icon, ref Point offset, ref Bitmap bitmapShadow, ref Bitmap shadow_small, ref Bitmap arrowshadow, ref Bitmap msmarker_shadow, ref Bitmap pushpin_shadow)
        {

        }
    }
}
