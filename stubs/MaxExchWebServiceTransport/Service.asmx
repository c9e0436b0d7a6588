<%@ WebService Language="C#" Class="MaxExchWebServiceTransport.Service" %>
