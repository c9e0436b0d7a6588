<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valraria.Employee.Panels.OptionsPanel" %>
<div class="panelitem"><a id="lblPref" runat="server" href="javascript:menuAction('PREFERENCES')"></a></div>
<div class="panelitem"><a id="lblPersonalize" runat="server" href="../Content/PersonalSetup.aspx"></a></div>
<div class="panelitem" id="SetupOption" runat="server"><a id="lblSetup" runat="server" href="javascript:menuAction('SETUP')"></a></div>
<div class="panelitem" id="ActionPlanLibraryOption" runat="server"><a id="lblActionPlanLibrary" runat="server" href="javascript:menuAction('ACTIONPLANLIBRARY')"></a></div>
