using System.Text;

namespace GalbeRo.Util
{
    /// <summary>
    /// Chinese text as pinyin letters, for names that go into service addresses.
    /// </summary>
    public static class PingyinUtil
    {
        /// <summary>
        /// The first character of each initial letter a..z (i, u and v begin no syllable) among
        /// the GB2312 level-1 characters, which GB2312 orders by pinyin; "座" is the last of them.
        /// </summary>
        private const string FirstOfLetter = "啊芭擦搭蛾发噶哈击喀垃妈拿哦啪期然撒塌挖昔压匝";

        private const string Letters = "abcdefghjklmnopqrstwxyz";

        private const char LastLevel1 = '座';

        private static Encoding _gb2312;

        private static int[] _firstCodes;

        /// <summary>
        /// The text with each common Chinese character (GB2312 level 1) replaced by the initial
        /// letter of its pinyin, in lower case: "北京地图" gives "bjdt", "影像2015" gives
        /// "yx2015". Other characters (ASCII, rarer characters) are kept as they are; null gives
        /// null.
        /// </summary>
        public static string GetPinyin(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                sb.Append(c < 128 ? c : InitialOf(c));
            }
            return sb.ToString();
        }

        private static char InitialOf(char c)
        {
            if (_gb2312 == null)
            {
                Encoding gb2312 = Encoding.GetEncoding("gb2312");
                var firstCodes = new int[FirstOfLetter.Length + 1];
                for (int i = 0; i < FirstOfLetter.Length; i++)
                {
                    firstCodes[i] = CodeOf(gb2312, FirstOfLetter[i]);
                }
                firstCodes[FirstOfLetter.Length] = CodeOf(gb2312, LastLevel1) + 1;
                _firstCodes = firstCodes;
                _gb2312 = gb2312;
            }
            int code = CodeOf(_gb2312, c);
            for (int i = 0; i < Letters.Length; i++)
            {
                if (code >= _firstCodes[i] && code < _firstCodes[i + 1])
                {
                    return Letters[i];
                }
            }
            return c;
        }

        /// <summary>
        /// The two-byte GB2312 code of a character, or -1 for one GB2312 does not have.
        /// </summary>
        private static int CodeOf(Encoding gb2312, char c)
        {
            byte[] bytes = gb2312.GetBytes(new[] { c });
            return bytes.Length == 2 ? (bytes[0] << 8) | bytes[1] : -1;
        }
    }
}
