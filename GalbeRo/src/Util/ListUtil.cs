/*
 * Helpers that join a list into a separated string and parse such a string back into typed items
 * through Convert.ChangeType.
 */
using System.Collections.Generic;

namespace GalbeRo.Util
{
    public static class ListUtil
    {
        /// <typeparam name="T">泛型对象</typeparam>
        /// <param name="separater">分隔符</param>
        public static string ToString<T>(this List<T> list, string separater = ",")
        {
            // Null items are skipped, and a separator is written only once the result is
            // non-empty: [1, null, 3] gives "1,3", a null list gives "", and a leading item whose
            // ToString is empty leaves no separator, so ["", "b"] gives "b". A call to
            // list.ToString() with no arguments resolves to object.ToString, so a separator must
            // be passed to reach this method.
            string retValue = "";
            int Length = list != null ? list.Count : 0;
            if (list != null)
            {
                if (Length > 0)
                {
                    for (int i = 0; i < Length; i++)
                    {
                        if (list[i] != null && retValue.Length > 0)
                        {
                            retValue = retValue + separater + list[i].ToString();
                        }
                        else if (list[i] != null)
                        {
                            retValue = list[i].ToString();
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Splits on the whole separator string, drops empty pieces, trims each piece and converts
        /// it with Convert.ChangeType; for example, "1, 2,,3" with "," and int gives [1, 2, 3]. A
        /// piece of only spaces trims to "" and makes the conversion throw for numeric T, and a
        /// null source throws.
        /// </summary>
        public static List<T> FromString<T>(string soureString, string separater)
        {
            List<T> retList = new List<T>();
            var sSplit = soureString.Split(new string[] { separater }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in sSplit)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    var sVal = item.Trim();
                    T obj = (T)System.Convert.ChangeType(sVal, typeof(T));
                    retList.Add(obj);
                }
            }
            return retList;
        }
    }
}
