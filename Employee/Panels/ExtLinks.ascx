<%@ Control Language="C#" Inherits="Valraria.Employee.Panels.Panel" %>
<%-- The side panel of the external links: the links tree page. --%>
<iframe src="<%= System.Web.HttpContext.Current.Request.ApplicationPath %>/LinksTree.aspx" frameborder="0" width="100%" height="160"></iframe>
