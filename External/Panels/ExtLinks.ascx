<%@ Control Language="C#" Inherits="Valraria.External.Panels.Panel" %>
<%-- The links block of the header's menu panel: the links tree page. --%>
<iframe src="<%= Request.ApplicationPath %>/linkstree.aspx" width="100%" height="200" frameborder="0"></iframe>
