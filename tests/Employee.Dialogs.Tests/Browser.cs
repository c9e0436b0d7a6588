using Employee.Tests;
using Valraria.Tests;

namespace Employee.Dialogs.Tests
{
    /// <summary>Steps in headless Chromium after a login through the test copy's TestLogin.aspx (as MASTER).</summary>
    static class Browser
    {
        public static Chromium.Run Steps(PortalFixture portal, string steps) =>
            Chromium.Steps(portal.BaseUrl, "await page.goto(base + 'TestLogin.aspx?ab=" + portal.Book + "&user=MASTER&pwd=secret');\n" + steps);
    }
}
