using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace External.Tests
{
    /// <summary>The browser functions a page calls (in its event attributes, javascript: links and inline scripts)
    /// that neither the page nor a script it includes defines.</summary>
    public static class PageScripts
    {
        static readonly HashSet<string> BuiltIn = new HashSet<string>(("if for while switch return function typeof new void catch with " +
            "alert confirm prompt setTimeout setInterval clearTimeout parseInt parseFloat isNaN escape unescape encodeURIComponent " +
            "decodeURIComponent eval String Number Array Date RegExp Object Boolean Math Option").Split(' '));

        public static string[] Undefined(Browser b, Browser.Response page)
        {
            string html = page.Body;
            var code = new List<string>();
            foreach (Match m in Regex.Matches(html, @"\son\w+\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase))
                code.Add(WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value));
            foreach (Match m in Regex.Matches(html, @"href\s*=\s*[""']javascript:([^""']*)", RegexOptions.IgnoreCase))
                code.Add(WebUtility.HtmlDecode(m.Groups[1].Value));
            string defined = html;
            foreach (Match m in Regex.Matches(html, @"<script\b([^>]*)>(.*?)</script>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Match src = Regex.Match(m.Groups[1].Value, @"src\s*=\s*[""']([^""']+)", RegexOptions.IgnoreCase);
                if (src.Success) defined += b.Get(new Uri(new Uri(page.Url), WebUtility.HtmlDecode(src.Groups[1].Value)).ToString()).Body;
                else code.Add(Regex.Replace(Regex.Replace(m.Groups[2].Value, @"""(?:\\.|[^""\\])*""|'(?:\\.|[^'\\])*'", "''"), @"//[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline));
            }
            var called = new HashSet<string>();
            foreach (string c in code)
                foreach (Match m in Regex.Matches(c, @"(?<![\w.$])([A-Za-z_$][\w$]*)\s*\("))
                    called.Add(m.Groups[1].Value);
            return called.Where(f => !BuiltIn.Contains(f)
                && !Regex.IsMatch(defined, @"function\s+" + Regex.Escape(f) + @"\s*\(|\b" + Regex.Escape(f) + @"\s*=\s*function\b"))
                .OrderBy(f => f).ToArray();
        }
    }
}
