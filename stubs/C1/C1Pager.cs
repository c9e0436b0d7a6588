// Stand-in for the namespace C1.Web.UI.Controls.C1Pager of the ComponentOne web controls, which no
// package registry serves. The one caller (Employee/Content/MyWorkDay/
// mwdannouncements.aspx.cs) imports the namespace and calls none of its members, so the stand-in
// declares the namespace and nothing a caller could use.

namespace C1.Web.UI.Controls.C1Pager
{
    internal static class NamespaceMarker
    {
    }
}
