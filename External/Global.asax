<%@ Application Language="C#" Inherits="Valraria.External.Global" %>
