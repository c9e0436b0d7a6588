using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace LoginEStore.Tests
{
    /// <summary>One visitor's browser: keeps the session cookie, follows redirects, and posts a page's form back with
    /// its hidden fields (view state) and the fields given.</summary>
    public sealed class Shopper
    {
        readonly string baseUrl;
        readonly CookieContainer cookies = new CookieContainer();
        public string Page { get; private set; } = "";
        public string Html { get; private set; } = "";

        public Shopper(string baseUrl) { this.baseUrl = baseUrl; }

        /// <summary>What an e-store posts to Default.aspx.</summary>
        public Shopper Arrive(string workspaceName) =>
            Post("Default.aspx", new Dictionary<string, string> { ["WorkspaceName"] = workspaceName, ["CGIDIR"] = "/cgi-bin/", ["FileID"] = " 7 " });

        /// <summary>Posts the current page's form back with the fields (a button's name and text among them).</summary>
        public Shopper Submit(params (string name, string value)[] fields)
        {
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var (name, value) in fields) form[name] = value;
            return Post(Page, form);
        }

        /// <summary>The value of a text box, or of the hidden field (as the e-store receives it) of that name.</summary>
        public string Field(string name)
        {
            Match m = Regex.Match(Html, "(?:value=\"([^\"]*)\" name=\"" + name + "\"|NAME=\"" + name + "\" VALUE=\"([^\"]*)\")");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value) : null;
        }

        Shopper Post(string page, Dictionary<string, string> form)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseUrl + page);
            request.CookieContainer = cookies;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            byte[] body = Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))));
            using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                Page = response.ResponseUri.Segments.Last();
                Html = reader.ReadToEnd();
            }
            return this;
        }
    }
}
