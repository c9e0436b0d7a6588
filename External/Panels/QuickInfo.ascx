<%@ Control Language="C#" Inherits="Valraria.External.Panels.Panel" %>
<%-- The quick info block of the header's menu panel: the quick info list page. --%>
<iframe src="<%= Request.ApplicationPath %>/quickinfolist.aspx" width="100%" height="200" frameborder="0"></iframe>
