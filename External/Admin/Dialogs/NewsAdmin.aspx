<%@ Page language="c#" Debug="false" Codebehind="newsadmin.aspx.cs" AutoEventWireup="true" Inherits="Valraria.External.AdminDialogs.NewsAdmin" %>
<%@ Import Namespace="Valraria.Data" %>

<HTML>
	<HEAD>
		<title runat="server" id="pageTitle"></title>
		<meta name="vs_targetSchema" content="http://schemas.microsoft.com/intellisense/ie5">
		<meta name="vs_defaultClientScript" content="JavaScript">
    <LINK rel="stylesheet" type="text/css" href="../../external/valraria/layout/v71/PopupForms.css">
	</HEAD>
	<body ms_positioning="FlowLayout">
	
		<form id="Form1" runat="server">

		<div class="pfContentHolder"><!-- Main content div -->
		
		<!-- ****************************************************************************** -->

		<div class="pfPopupTitle" id="PageTitle"><%=Server.HtmlEncode(pageTitle.InnerText)%></div>
		<asp:Table ID="Table2" CssClass="pfDataTable" Runat="server">
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringInstruction)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfActiveText"><%=Server.HtmlEncode(interfaceStringValidEmail)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfActiveText"><%=Server.HtmlEncode(interfaceStringHeadline)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfActiveText"><%=Server.HtmlEncode(interfaceStringHeadlineAbstract)%></asp:TableCell></asp:TableRow>
		</asp:Table>
		<div class="pfPopupDataSeparator"><!-- Begin Popup Section -->
		</div><!-- End Popup Section -->
    <asp:Checkbox ID="chkStars" Runat="server" CssClass="pfText"></asp:Checkbox>
    <asp:Checkbox ID="chkAlerts" Runat="server" CssClass="pfText"></asp:Checkbox>
    <div class="pfAlertText">
    <asp:TextBox ID="txtAlertFrom" Runat="server" Width="300px" MaxLength="50" CssClass="pfText"></asp:TextBox><BR>
     <asp:Label ID="txtFromWarning" Runat="server" CssClass="pfText"></asp:Label>

    <asp:TextBox ID="txtSubjectPrefix" Width="300px" Runat="server" MaxLength="50" CssClass="pfText"></asp:TextBox><br>
    <asp:TextBox ID="txtBodyPrefix" Runat="server" Rows="2" Columns="35" TextMode="MultiLine" Wrap="False" CssClass="pfText"></asp:TextBox><BR>
    <asp:TextBox ID="txtBodySuffix" Runat="server" Rows="4" Columns="35" TextMode="MultiLine" Wrap="False" CssClass="pfText"></asp:TextBox>
    </div>
		<asp:Table ID="Table3" CssClass="pfDataTable" Runat="server">
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringStars)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"> </asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringTurnOnEmailAlert)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringShowStarts)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfAlertText"><%=Server.HtmlEncode(interfaceStringAlertTemp)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfAlertText">   <%=Server.HtmlEncode(interfaceStringNewsAlert)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfAlertText">   <%=Server.HtmlEncode(interfaceStringBodyEnd)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfAlertText"> </asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringAlert)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringBodyStart)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringBodySubj)%></asp:TableCell></asp:TableRow>
			<asp:TableRow><asp:TableCell Cssclass="pfText"><%=Server.HtmlEncode(interfaceStringFrom)%></asp:TableCell></asp:TableRow>
		</asp:Table>

		<div class=pfButtons>
		  <table width="100%">
		    <tr>
		      <td align="left" width = "50%">
           <asp:ImageButton id="btnOK" BorderStyle="None" Runat="server" CssClass="pfButton" width="55" Height="19" />
   		    </td>
   		    <td align="right" width = "50%">
     <asp:ImageButton id="btnCancel" BorderStyle="None" Runat="server" CssClass="pfButton" width="55" Height="19" />
		      </td>
		    </tr>
		  </table>
					</div>

		<div class="Spacer"></div>
		
		</div><!-- End Main content div -->
		
    <asp:Panel id="Panel1" runat="server">
      <asp:Table ID="Table1" CssClass="pfLayoutTable" Runat="server">
        <asp:TableRow>
          <asp:TableCell ColumnSpan="2"></asp:TableCell>
        </asp:TableRow>
      </asp:Table>
    </asp:Panel>

		</form>

	</body>
</HTML>
