using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Valraria.Tests;

namespace External.Tests
{
    /// <summary>Requests with one session cookie, no redirects followed; posts a page's form back as a browser would.</summary>
    public sealed class Browser
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();

        public Browser(string baseUrl) { this.baseUrl = baseUrl; }

        public sealed class Response
        {
            public int Status;
            public string Location;
            public string Body;
            public string Url;
            public override string ToString() => Status + " " + Url + " -> " + Location + "\n" + Body;
        }

        public Response Get(string path) => Send(path, null);

        /// <summary>Posts the first form of page back to its own address: its inputs, the selected options of its
        /// selects and its text areas, with the given fields set (a submit button is sent only when named here;
        /// a null value leaves the field out).</summary>
        public Response Post(Response page, IDictionary<string, string> set)
        {
            var fields = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(page.Body, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "image" || type == "button" || set.ContainsKey(name)) continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
                fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""))));
            }
            foreach (Match m in Regex.Matches(page.Body, @"<select\b[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Value.Substring(0, m.Value.IndexOf('>') + 1), "name");
                if (name == null || set.ContainsKey(name)) continue;
                Match o = Regex.Match(m.Groups[1].Value, @"<option\b[^>]*\bselected\b[^>]*>", RegexOptions.IgnoreCase);
                if (!o.Success) o = Regex.Match(m.Groups[1].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase);
                if (o.Success) fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(o.Value, "value") ?? "")));
            }
            foreach (Match m in Regex.Matches(page.Body, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Value, "name");
                if (name != null && !set.ContainsKey(name)) fields.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(m.Groups[2].Value)));
            }
            fields.AddRange(set.Where(f => f.Value != null));   // a null value leaves the field out (an unchecked box)
            string body = string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? "")));
            return Send(page.Url, body);
        }

        /// <summary>The value of the input named name, or the text of the text area of that name.</summary>
        public static string Value(Response page, string name)
        {
            Match m = Regex.Match(page.Body, @"<input\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>", RegexOptions.IgnoreCase);
            if (m.Success) return WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            m = Regex.Match(page.Body, @"<textarea\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value).TrimStart('\r', '\n') : null;
        }

        /// <summary>Whether the check box named name is checked.</summary>
        public static bool Checked(Response page, string name)
        {
            Match m = Regex.Match(page.Body, @"<input\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>", RegexOptions.IgnoreCase);
            return m.Success && Regex.IsMatch(m.Value, @"\bchecked\b", RegexOptions.IgnoreCase);
        }

        /// <summary>The text of the selected option of the select named name (its first option when none is).</summary>
        public static string Selected(Response page, string name)
        {
            Match m = Regex.Match(page.Body, @"<select\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) return null;
            Match o = Regex.Match(m.Groups[1].Value, @"<option\b[^>]*\bselected\b[^>]*>(.*?)</option>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!o.Success) o = Regex.Match(m.Groups[1].Value, @"<option\b[^>]*>(.*?)</option>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return o.Success ? WebUtility.HtmlDecode(o.Groups[1].Value) : null;
        }

        /// <summary>The value of the option with that text in the select named name.</summary>
        public static string Option(Response page, string name, string text)
        {
            Match m = Regex.Match(page.Body, @"<select\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            foreach (Match o in Regex.Matches(m.Groups[1].Value, @"<option\b([^>]*)>(.*?)</option>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                if (WebUtility.HtmlDecode(o.Groups[2].Value) == text) return WebUtility.HtmlDecode(Attr(o.Value, "value"));
            return null;
        }

        /// <summary>The value attribute of the input named name.</summary>
        public static string ValueOf(Response page, string name)
        {
            Match m = Regex.Match(page.Body, @"<input\b[^>]*\bname=""" + Regex.Escape(name) + @"""[^>]*>", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "") : null;
        }

        /// <summary>The name of the first check box labelled text.</summary>
        public static string CheckBoxFor(Response page, string text)
        {
            Match m = Regex.Match(page.Body, @"<input\b[^>]*\bid=""([^""]+)""[^>]*\bname=""([^""]+)""[^>]*/?>\s*<label for=""\1"">" + Regex.Escape(WebUtility.HtmlEncode(text)) + "</label>", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[2].Value : null;
        }

        static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value : null;
        }

        Response Send(string path, string form)
        {
            string url = path.StartsWith("http") ? path : baseUrl + path;
            var answer = ServerFixture.Send(url, cookies, form, 120000);
            return new Response { Status = answer.Status, Location = answer.Location, Body = answer.Body, Url = url };
        }
    }
}
