using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Wireless.Tests
{
    /// <summary>
    /// The Wireless portal as ./run serves it, from a test copy of the repository's run script and Wireless web root
    /// (plus the pages of WebRoot, which only this copy has), on a free PORT and a fresh data folder; stopped by
    /// ./run stop. The data library, in this process, seeds the same folder.
    /// </summary>
    public sealed class PortalFixture : IDisposable
    {
        readonly ServerFixture server = new ServerFixture("valraria-wireless-", "Wireless", true);
        public string DataFolder => server.DataFolder;
        public string Url => server.BaseUrl + "Wireless/";

        public PortalFixture()
        {
            foreach (string page in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebRoot")))
                File.Copy(page, Path.Combine(server.Root, "Wireless", Path.GetFileName(page)));
            server.Start("Wireless/Default.aspx");
        }

        /// <summary>A new address book with its administrator MASTER (password "secret"), given the permissions to
        /// read what <paramref name="readable"/> names; returns the book's name.</summary>
        public string NewAddressBook(params RightCodePermissions[] readable)
        {
            string book = "W" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddressBookMaster.CreateAddressBookDB(book, book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", book, book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login(book, "MASTER", "secret", false);
            string masterKey = master.CreateUserAccess(login).ReadLoggedInUser().Key;
            RightAccess rights = master.CreateRightAccess(login);
            foreach (RightCodePermissions code in Enum.GetValues(typeof(RightCodePermissions)))    // a new book's administrator may do all: keep only these
                rights.Insert(masterKey, new SecurityPermissions { RightCode = code, Read = readable.Contains(code) ? RightValues.Grant : RightValues.Deny });
            return book;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            server.Dispose();
        }
    }

    /// <summary>One visitor of the portal: its own session cookie; redirects are answers, not followed.</summary>
    public sealed class Browser
    {
        readonly PortalFixture portal;
        readonly CookieContainer cookies = new CookieContainer();

        public Browser(PortalFixture portal)
        {
            this.portal = portal;
        }

        public sealed class Answer
        {
            public int Status;
            public string Location = "";
            public string Body = "";

            /// <summary>The page's hidden fields, to post the form back.</summary>
            public Dictionary<string, string> Hidden()
            {
                return Regex.Matches(Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                    .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            }
        }

        public Answer Get(string page) => Send(page, null);

        /// <summary>Posts the form of <paramref name="shown"/> back with the fields given.</summary>
        public Answer Post(string page, Answer shown, params (string name, string value)[] fields)
        {
            Dictionary<string, string> form = shown.Hidden();
            foreach (var f in fields)
                form[f.name] = f.value;
            return Send(page, string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
        }

        /// <summary>What the login page sets after a login, handed to this visitor's session by the test-only page.</summary>
        public void LogIn(string book)
        {
            Answer a = Get("TestLogin.aspx?ab=" + book + "&user=MASTER&pwd=secret");
            Assert.True(a.Status == 200 && a.Body.Contains("logged in"), a.Body);
        }

        /// <summary>A page asked for by the browser that <paramref name="userAgent"/> names, from the portal's page
        /// <paramref name="referer"/>.</summary>
        public Answer Get(string page, string userAgent, string referer) =>
            Send(page, null, r => { r.UserAgent = userAgent; r.Referer = portal.Url + referer; });

        Answer Send(string page, string form, Action<HttpWebRequest> headers = null)
        {
            var answer = ServerFixture.Send(portal.Url + page, cookies, form, headers: headers);
            return new Answer { Status = answer.Status, Location = answer.Location ?? "", Body = answer.Body };
        }
    }

    [CollectionDefinition("portal")]
    public class PortalCollection : ICollectionFixture<PortalFixture> { }
}
