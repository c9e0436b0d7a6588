<%@ Application Inherits="Valraria.Employee.Global" %>
