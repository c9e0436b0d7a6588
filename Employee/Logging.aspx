<%@ Page Language="C#" %>
<%-- The login page's last step: it sends the user on to the section page named in r, a page of this site (no other host or scheme). --%>
<% string r = Request.QueryString["r"] ?? "";
   bool local = r.Length > 0 && r.IndexOf(':') < 0 && r.IndexOf('\\') < 0 && !r.StartsWith("//");
   Response.Redirect(local ? r : "Content/MyWorkDay/MyWorkDay.aspx"); %>
