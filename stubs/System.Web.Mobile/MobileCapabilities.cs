// Stand-in for System.Web.Mobile.MobileCapabilities (ASP.NET mobile controls): the browser's capabilities.
namespace System.Web.Mobile
{
    /// <summary>The capabilities Mono found for the request's browser, seen as a mobile device's.</summary>
    public class MobileCapabilities : HttpBrowserCapabilities
    {
        public MobileCapabilities(HttpBrowserCapabilities browser)
        {
            Capabilities = browser.Capabilities;
        }

        /// <summary>Plain HTML browsers take colons in attribute values.</summary>
        public bool RequiresAttributeColonSubstitution
        {
            get { return false; }
        }
    }
}
