<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<table cellspacing="0" cellpadding="3">
	<tr><td colspan="4"><asp:Label id="ViewSectionLabel" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="FirstNameLabel" runat="server" /></td><td><asp:TextBox id="FirstNameTextBox" runat="server" /></td>
		<td><asp:Label id="LastNameLabel" runat="server" /></td><td><asp:TextBox id="LastNameTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TitleLabel" runat="server" /></td><td><asp:TextBox id="TitleTextBox" runat="server" /></td>
		<td><asp:Label id="BusinessUnitLabel" runat="server" /></td><td><asp:TextBox id="BusinessUnitTextBox" runat="server" /><uc:FindSingleEntity id="BusinessUnitFindSingleEntity" runat="server" /></td>
	</tr>
	<tr><td valign="top"><asp:Label id="UserDescriptionLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="UserDescriptionTextBox" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
	<tr>
		<td><asp:Label id="EmailLabel" runat="server" /></td><td><asp:TextBox id="EmailTextBox" runat="server" /></td>
		<td><asp:Label id="WebPageLabel" runat="server" /></td><td><asp:TextBox id="WebPageTextBox" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="TelephonesLabel" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="MainPhoneLabel" runat="server" /></td><td><asp:TextBox id="MainPhoneTextBox" runat="server" /></td>
		<td><asp:Label id="HomePhoneLabel" runat="server" /></td><td><asp:TextBox id="HomePhoneTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TelephoneMobileLabel" runat="server" /></td><td><asp:TextBox id="TelephoneMobileTextBox" runat="server" /></td>
		<td><asp:Label id="TelephonePageLabel" runat="server" /></td><td><asp:TextBox id="TelephonePageTextBox" runat="server" /></td>
	</tr>
	<tr><td><asp:Label id="FaxLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="FaxTextBox" runat="server" /></td></tr>
	<tr><td colspan="4"><asp:Label id="AddressLabel" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="SreetLabel" runat="server" /></td><td><asp:TextBox id="SreetTextBox" runat="server" /></td>
		<td><asp:Label id="CityLabel" runat="server" /></td><td><asp:TextBox id="CityTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="StateProvinceLabel" runat="server" /></td><td><asp:TextBox id="StateProvinceTextBox" runat="server" /></td>
		<td><asp:Label id="ZIPPostalCodeLabel" runat="server" /></td><td><asp:TextBox id="ZIPPostalCodeTextBox" runat="server" /></td>
	</tr>
	<tr><td><asp:Label id="CountryLabel" runat="server" /></td><td colspan="3"><asp:DropDownList id="CountryRegionDropdownlist" runat="server" /></td></tr>
	<tr><td colspan="4"><asp:Label id="ServiceDeskAccountStatusLabel" runat="server" /></td></tr>
</table>
<div id="PrivateFieldsDIV" runat="server">
	<table cellspacing="0" cellpadding="3">
		<tr>
			<td><asp:Label id="UserNameLabel" runat="server" /></td><td><asp:TextBox id="UserNameTextBox" runat="server" /></td>
			<td><asp:Label id="PasswordLabel" runat="server" /></td>
			<td>
				<asp:TextBox id="PasswordTextBox" runat="server" TextMode="Password" />
				<span onclick="var p = window.prompt( document.getElementById( '<%= PasswordLabel.ClientID %>' ).innerHTML, '' ); if( p ) { document.getElementById( '<%= ChangePasswordINPUT.ClientID %>' ).value = p; }"><img id="ChangePasswordIMG" runat="server" src="~/Images/edit1.gif" alt="" /></span>
				<input id="ChangePasswordINPUT" type="hidden" runat="server" />
			</td>
		</tr>
		<tr>
			<td><asp:Label id="ActiveLabel" runat="server" /></td><td><asp:CheckBox id="ActiveCheckbox" runat="server" /></td>
			<td><asp:Label id="SendMailsLabel" runat="server" /></td><td><asp:CheckBox id="SendMailsCheckBox" runat="server" /></td>
		</tr>
		<tr><td><asp:Label id="DefaultLanguageLabel" runat="server" /></td><td colspan="3"><asp:DropDownList id="DefaultLanguageDropdownList" runat="server" /></td></tr>
	</table>
</div>
