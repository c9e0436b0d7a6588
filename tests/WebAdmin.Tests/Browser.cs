using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Tests;

namespace WebAdmin.Tests
{
    /// <summary>
    /// Requests pages with one cookie jar (so one session) and posts a page's form back as a browser would:
    /// its fields as rendered, some set by the test, and the control that posts (a button by name, any other
    /// control through __EVENTTARGET). Controls are named by their ID, the end of their rendered name.
    /// </summary>
    public sealed class Browser
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();
        public string Url { get; private set; }
        public string Html { get; private set; }

        public Browser(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public string Get(string path)
        {
            return Send(new Uri(new Uri(baseUrl), path).ToString(), null);
        }

        /// <summary>Posts the page's form with the fields changed by set (ID → value; null unchecks) and the
        /// control of that ID posting (with its argument, for one that posts through __doPostBack).</summary>
        public string PostBack(string controlId, IDictionary<string, string> set = null, string argument = "")
        {
            var fields = FormFields(Html);
            if (set != null)
                foreach (var pair in set)
                {
                    string name = NameOf(pair.Key);
                    if (pair.Value == null) fields.Remove(name); else fields[name] = pair.Value;
                }
            string target = NameOf(controlId);
            if (Regex.IsMatch(Html, "<input[^>]*type=\"(submit|image)\"[^>]*name=\"" + Regex.Escape(target) + "\""))
            {
                if (Regex.IsMatch(Html, "<input[^>]*type=\"image\"[^>]*name=\"" + Regex.Escape(target) + "\""))
                { fields[target + ".x"] = "1"; fields[target + ".y"] = "1"; }
                else
                    fields[target] = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(target) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
                fields["__EVENTTARGET"] = ""; fields["__EVENTARGUMENT"] = "";
            }
            else
            {
                fields["__EVENTTARGET"] = target; fields["__EVENTARGUMENT"] = argument;
            }
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return Send(new Uri(new Uri(Url), action).ToString(), body);
        }

        /// <summary>The rendered name of the control whose ID is id.</summary>
        public string NameOf(string id)
        {
            Match m = Regex.Match(Html, "name=\"((?:[\\w]+\\$)*" + Regex.Escape(id) + ")\"");
            if (!m.Success)
                m = Regex.Match(Html, "__doPostBack\\(&#39;((?:[\\w]+\\$)*" + Regex.Escape(id) + ")&#39;");
            if (!m.Success)
                m = Regex.Match(Html, "__doPostBack\\('((?:[\\w]+\\$)*" + Regex.Escape(id) + ")'");
            if (!m.Success)
                throw new InvalidOperationException("no control " + id + " on " + Url + ":\n" + Html);
            return m.Groups[1].Value;
        }

        /// <summary>The value of the input whose ID ends with id.</summary>
        public string ValueOf(string id)
        {
            Match m = Regex.Match(Html, "<input[^>]*id=\"(?:\\w+_)*" + Regex.Escape(id) + "\"[^>]*>");
            return HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
        }

        static Dictionary<string, string> FormFields(string html)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
            {
                string tag = input.Value;
                string name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLowerInvariant();
                if (name == null || type == "submit" || type == "image" || type == "button") continue;
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                fields[name] = Attr(tag, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(html, "<select[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                string name = Attr(Regex.Match(select.Value, "<select[^>]*>").Value, "name");
                Match option = Regex.Match(select.Groups[1].Value, "<option[^>]*selected[^>]*>");
                if (!option.Success) option = Regex.Match(select.Groups[1].Value, "<option[^>]*>");
                if (name != null && option.Success) fields[name] = Attr(option.Value, "value") ?? "";
            }
            foreach (Match area in Regex.Matches(html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                string name = Attr(Regex.Match(area.Value, "<textarea[^>]*>").Value, "name");
                if (name != null) fields[name] = HttpUtility.HtmlDecode(area.Groups[1].Value.TrimStart('\r', '\n'));
            }
            return fields;
        }

        static string Attr(string tag, string attr)
        {
            Match m = Regex.Match(tag, "\\s" + attr + "=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        string Send(string url, string body)
        {
            for (int hops = 0; ; hops++)
            {
                var response = ServerFixture.Send(url, cookies, body);
                if (response.Status >= 300 && response.Status < 400 && hops < 5)
                {
                    url = new Uri(new Uri(url), response.Location).ToString();
                    body = null;
                    continue;
                }
                Url = url;
                Html = response.Body;
                if (response.Status >= 500)
                    throw new InvalidOperationException(url + " failed:\n" + Regex.Replace(Regex.Replace(Regex.Replace(Html, "<(style|script)[^>]*>.*?</\\1>", " ", RegexOptions.Singleline), "<[^>]*>", " "), "\\s+", " "));
                return Html;
            }
        }
    }
}
