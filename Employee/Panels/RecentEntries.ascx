<%@ Control Language="C#" Inherits="Valraria.Employee.Panels.Panel" %>
<%-- The side panel of the entries opened last: the recent entries list page. --%>
<iframe src="<%= System.Web.HttpContext.Current.Request.ApplicationPath %>/RecentEntriesList.aspx" frameborder="0" width="100%" height="120"></iframe>
