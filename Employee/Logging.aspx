<%@ Page Language="C#" %>
<%-- The login page's last step: it sends the user on to the section page named in r, a page of this application. --%>
<% string r = Request.QueryString["r"] ?? "";
   Response.Redirect(r.Length == 0 || r.IndexOf(':') >= 0 || r.StartsWith("/") || r.StartsWith("\\") ? "Content/MyWorkDay/MyWorkDay.aspx" : r); %>
