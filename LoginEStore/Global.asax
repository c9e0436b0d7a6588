<%@ Application Language="C#" Inherits="ASP.global_asax" ClassName="ASP.loginestore_global_asax" %>
