<%@ Page Language="C#" %>
<%-- Tests only (copied into a test copy of the web root, never shipped): logs in through AddressBookMaster and hands
     the session what the login page (Default.aspx) sets after a login, which the licence check keeps it from doing. --%>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    Valraria.Data.AddressBookMaster ab = new Valraria.Data.AddressBookMaster(Request.QueryString["ab"]);
    string login = ab.LoginWireless(Request.QueryString["user"], Request.QueryString["pwd"]);
    Session["__abm"] = ab;
    Session["__ls"] = login;
    Session["__cu"] = ab.CreateUserAccess(login).ReadLoggedInUser();
    RenvaZa.StrResourceMgr strMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.WIRELESS_EDITION,
        Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, Context);
    strMgr.InitAddressBookCustomizedStrings(ab, login);
    Session["StringResourceMgr"] = strMgr;
    Session["__customStringBackAltText"] = strMgr.GetString(-1, "GEN_TXT_BACK");
    Session["__customStringPortalHomeAltText"] = strMgr.GetString(-1, "GEN_TXT_PORTAL_HOME");
    Session["__customStringABookAltText"] = strMgr.GetString(-1, "GEN_TXT_ADDR_BOOK");
    Session["__customOppAltText"] = strMgr.GetString(-1, "GEN_TXT_OPPS");
    Session["__customCSCasesAltText"] = strMgr.GetString(-1, "GEN_TXT_CSCASES");
    Session["__customStringCalAltText"] = strMgr.GetString(-1, "GEN_TXT_CALENDAR");
    Session["__customCLibraryAltText"] = strMgr.GetString(-1, "GEN_TXT_CLIBRARY");
    Session["__customDashboardsAltText"] = strMgr.GetString(-1, "GEN_TXT_DASHBOARDS");
    Session["__config_thresholdrecordsforfilter"] = 5;
    Response.Write("logged in");
}
</script>
