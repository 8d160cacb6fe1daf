/*
 * Holds one static suggestion method: a null, empty or whitespace keyword gives null, and any
 * other keyword gives a new empty Placemark list, with no request made.
 */
#region using

using System.Windows.Forms;
using System.Collections.Generic;
using GalbeRo;
using GalbeRo.MapProviders;

#endregion

namespace GalbeRo.Business.Util
{
    public class PlaceSuggestionTool
    {
        /// <summary>
        /// 百度地址联想提示
        /// </summary>
        public static List<Placemark> BaiduPlaceSuggestion(string keyword)
        {
            if (string.IsNullOrWhiteSpace(keyword))
            {
                return null;
            }

            var suggestions = new List<Placemark>();

            return suggestions;

        }

    }

}
