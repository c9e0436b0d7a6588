<%@ Page Language="C#" %>
<%-- The login page's last step: it sends the visitor on to the section page named in r. --%>
<% Response.Redirect(Request.QueryString["r"]); %>
