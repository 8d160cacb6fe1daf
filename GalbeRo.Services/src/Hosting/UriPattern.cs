using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalbeRo.Services.Hosting
{
    /// <summary>
    /// A WCF UriTemplate (path segments, each literal text and {variables} in any mix, and an
    /// optional query of name={variable} pairs) matched against a request. Literal text matches
    /// in any case; a variable takes at least one character of its segment.
    /// </summary>
    internal class UriPattern
    {
        private readonly List<Regex> segments = new List<Regex>();
        private readonly List<string> literals = new List<string>();
        private readonly Dictionary<string, string> queryVariables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private int score;

        public UriPattern(string template)
        {
            string path = template;
            string query = null;
            int mark = template.IndexOf('?');
            if (mark >= 0)
            {
                path = template.Substring(0, mark);
                query = template.Substring(mark + 1);
            }
            foreach (string segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pattern = new System.Text.StringBuilder("^");
                int literalLength = 0;
                foreach (string part in Regex.Split(segment, @"(\{[^}]+\})"))
                {
                    if (part.Length == 0)
                    {
                        continue;
                    }
                    if (part.StartsWith("{") && part.EndsWith("}"))
                    {
                        pattern.Append("(?<").Append(part.Substring(1, part.Length - 2)).Append(">.+?)");
                    }
                    else
                    {
                        pattern.Append(Regex.Escape(part));
                        literalLength += part.Length;
                    }
                }
                pattern.Append("$");
                segments.Add(new Regex(pattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant));
                // A whole literal segment outranks one holding a variable, which outranks a bare
                // variable; so "{z}/{x}/{y}.png" wins over "{z}/{x}/{y}" for "3/1/2.png".
                score += literalLength == segment.Length ? 1000 : literalLength > 0 ? 10 + literalLength : 0;
            }
            if (query != null)
            {
                foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] nameValue = pair.Split(new[] { '=' }, 2);
                    if (nameValue.Length == 2 && nameValue[1].StartsWith("{") && nameValue[1].EndsWith("}"))
                    {
                        queryVariables[nameValue[0]] = nameValue[1].Substring(1, nameValue[1].Length - 2);
                    }
                }
            }
        }

        /// <summary>
        /// How specific the template is; the most specific match is taken.
        /// </summary>
        public int Score
        {
            get { return score; }
        }

        /// <summary>
        /// Matches unescaped path segments and the query; on success gives the variables by name
        /// (any case). Query variables that the request leaves out are not given.
        /// </summary>
        public bool TryMatch(string[] requestSegments, NameValueCollection query, out Dictionary<string, string> variables)
        {
            variables = null;
            if (requestSegments.Length != segments.Count)
            {
                return false;
            }
            var found = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < segments.Count; i++)
            {
                Match match = segments[i].Match(requestSegments[i]);
                if (!match.Success)
                {
                    return false;
                }
                foreach (string name in segments[i].GetGroupNames().Where(n => !char.IsDigit(n[0])))
                {
                    found[name] = match.Groups[name].Value;
                }
            }
            foreach (KeyValuePair<string, string> pair in queryVariables)
            {
                string value = query[pair.Key];
                if (value != null)
                {
                    found[pair.Value] = value;
                }
            }
            variables = found;
            return true;
        }
    }
}
