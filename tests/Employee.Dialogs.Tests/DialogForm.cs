using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Employee.Dialogs.Tests
{
    /// <summary>What a browser would post back from a rendered dialog: its hidden, text and selected values.</summary>
    static class DialogForm
    {
        public static Dictionary<string, string> Read(string html)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, @"<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name != null && (type == "hidden" || type == "text"))
                    form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            }
            foreach (Match m in Regex.Matches(html, @"<select[^>]*name=""([^""]+)""[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Match opt = Regex.Match(m.Groups[2].Value, @"<option[^>]*selected[^>]*value=""([^""]*)""|<option[^>]*value=""([^""]*)""[^>]*selected", RegexOptions.IgnoreCase);
                if (!opt.Success) opt = Regex.Match(m.Groups[2].Value, @"<option[^>]*value=""([^""]*)""", RegexOptions.IgnoreCase);
                if (opt.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(opt.Groups[1].Success ? opt.Groups[1].Value : opt.Groups[2].Value);
            }
            return form;
        }

        public static string Encode(Dictionary<string, string> form) =>
            string.Join("&", form.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value)));

        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
