<%@ Application Inherits="ASP.global_asax" ClassName="WebAdminApplication" Language="C#" %>
