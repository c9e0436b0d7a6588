using Employee.Tests;

namespace Employee.Dialogs.Tests
{
    /// <summary>A session logged in through the Employee tests' TestLogin.aspx, which also sets what the login page
    /// sets before the portal's dialogs open (the portal root, the preference defaults they read).</summary>
    static class DialogSession
    {
        public static PortalClient LoggedIn(PortalFixture portal) => portal.LoggedIn();
    }
}
