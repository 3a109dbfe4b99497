<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.BusinessUnitGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Label id="BusinessUnitNameLabel" runat="server" /></td><td><asp:TextBox id="BusinessUnitNameTextBox" runat="server" Columns="40" /></td>
		<td><asp:Label id="WebSiteUrlLabel" runat="server" /></td><td><asp:TextBox id="WebSiteUrlTextBox" runat="server" Columns="30" /></td></tr>
	<tr><td><asp:Label id="ParentBusinessUnitLabel" runat="server" /></td><td><uc:FindSingleEntity id="ParentBusinessUnitFindSingleEntity" runat="server" /></td>
		<td><asp:Label id="EmailLabel" runat="server" /></td><td><asp:TextBox id="EmailTextBox" runat="server" Columns="30" /></td></tr>
	<tr><td><asp:Label id="DefaultLanguageLabel" runat="server" /></td><td><asp:DropDownList id="DefaultLanguageDropdownList" runat="server" /></td>
		<td><asp:Label id="ActiveLabel" runat="server" /></td><td><asp:CheckBox id="ActiveCheckbox" runat="server" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="AddressLabel" runat="server" /></b></td><td colspan="2"><b><asp:Label id="TelephonesLabel" runat="server" /></b></td></tr>
	<tr><td><asp:Label id="SreetLabel" runat="server" /></td><td><asp:TextBox id="SreetTextBox" runat="server" Columns="40" /></td>
		<td><asp:Label id="MainPhoneLabel" runat="server" /></td><td><asp:TextBox id="MainPhoneTextBox" runat="server" /></td></tr>
	<tr><td><asp:Label id="CityLabel" runat="server" /></td><td><asp:TextBox id="CityTextBox" runat="server" Columns="40" /></td>
		<td><asp:Label id="OtherPhoneLabel" runat="server" /></td><td><asp:TextBox id="OtherPhoneTextBox" runat="server" /></td></tr>
	<tr><td><asp:Label id="StateProvinceLabel" runat="server" /></td><td><asp:TextBox id="StateProvinceTextBox" runat="server" Columns="40" /></td>
		<td><asp:Label id="FaxLabel" runat="server" /></td><td><asp:TextBox id="FaxTextBox" runat="server" /></td></tr>
	<tr><td><asp:Label id="ZIPPostalCodeLabel" runat="server" /></td><td><asp:TextBox id="ZIPPostalCodeTextBox" runat="server" /></td><td colspan="2"></td></tr>
	<tr><td><asp:Label id="CountryLabel" runat="server" /></td><td><asp:DropDownList id="CountryRegionDropdownlist" runat="server" /></td><td colspan="2"></td></tr>
	<tr><td><asp:Label id="NoteLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="NoteTextBox" runat="server" Columns="80" /></td></tr>
</table>
