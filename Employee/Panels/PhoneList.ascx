<%@ Control Language="C#" Inherits="Valraria.Employee.Panels.Panel" %>
<%-- The header loads this side panel; the first commit holds no content for it, so it stays empty. --%>
