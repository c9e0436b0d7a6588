<%@ Page Language="C#" AutoEventWireup="false" Inherits="Valraria.Employee.Services.ImapOperation" %>
