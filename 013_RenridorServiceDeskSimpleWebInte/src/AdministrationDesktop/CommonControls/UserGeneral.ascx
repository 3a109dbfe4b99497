<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<asp:Label id="ViewSectionLabel" runat="server" Font-Bold="true" />
<div id="PrivateFieldsDIV" runat="server">
<table cellspacing="0" cellpadding="3">
	<tr>
		<td><asp:Label id="UserNameLabel" runat="server" AssociatedControlID="UserNameTextBox" /></td>
		<td><asp:TextBox id="UserNameTextBox" runat="server" /></td>
		<td><asp:Label id="PasswordLabel" runat="server" AssociatedControlID="PasswordTextBox" /></td>
		<td>
			<asp:TextBox id="PasswordTextBox" runat="server" TextMode="Password" />
			<img id="ChangePasswordIMG" runat="server" src="~/Images/edit1.gif" alt="" style="cursor: pointer"
				onclick="var p = window.prompt( '', '' ); if( p ) { document.getElementById( this.id.replace( /ChangePasswordIMG$/, 'ChangePasswordINPUT' ) ).value = p; }" />
			<input id="ChangePasswordINPUT" runat="server" type="hidden" />
		</td>
	</tr>
</table>
</div>
<table cellspacing="0" cellpadding="3">
	<tr>
		<td><asp:Label id="FirstNameLabel" runat="server" AssociatedControlID="FirstNameTextBox" /></td>
		<td><asp:TextBox id="FirstNameTextBox" runat="server" /></td>
		<td><asp:Label id="LastNameLabel" runat="server" AssociatedControlID="LastNameTextBox" /></td>
		<td><asp:TextBox id="LastNameTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TitleLabel" runat="server" AssociatedControlID="TitleTextBox" /></td>
		<td><asp:TextBox id="TitleTextBox" runat="server" /></td>
		<td><asp:Label id="DefaultLanguageLabel" runat="server" AssociatedControlID="DefaultLanguageDropdownList" /></td>
		<td><asp:DropDownList id="DefaultLanguageDropdownList" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="UserDescriptionLabel" runat="server" AssociatedControlID="UserDescriptionTextBox" /></td>
		<td colspan="3"><asp:TextBox id="UserDescriptionTextBox" runat="server" TextMode="MultiLine" Rows="2" Width="100%" /></td>
	</tr>
	<tr>
		<td><asp:Label id="BusinessUnitLabel" runat="server" AssociatedControlID="BusinessUnitTextBox" /></td>
		<td colspan="3"><asp:TextBox id="BusinessUnitTextBox" runat="server" /><uc:FindSingleEntity id="BusinessUnitFindSingleEntity" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="EmailLabel" runat="server" AssociatedControlID="EmailTextBox" /></td>
		<td><asp:TextBox id="EmailTextBox" runat="server" /></td>
		<td><asp:Label id="WebPageLabel" runat="server" AssociatedControlID="WebPageTextBox" /></td>
		<td><asp:TextBox id="WebPageTextBox" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="TelephonesLabel" runat="server" Font-Bold="true" /></td></tr>
	<tr>
		<td><asp:Label id="MainPhoneLabel" runat="server" AssociatedControlID="MainPhoneTextBox" /></td>
		<td><asp:TextBox id="MainPhoneTextBox" runat="server" /></td>
		<td><asp:Label id="HomePhoneLabel" runat="server" AssociatedControlID="HomePhoneTextBox" /></td>
		<td><asp:TextBox id="HomePhoneTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TelephoneMobileLabel" runat="server" AssociatedControlID="TelephoneMobileTextBox" /></td>
		<td><asp:TextBox id="TelephoneMobileTextBox" runat="server" /></td>
		<td><asp:Label id="TelephonePageLabel" runat="server" AssociatedControlID="TelephonePageTextBox" /></td>
		<td><asp:TextBox id="TelephonePageTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="FaxLabel" runat="server" AssociatedControlID="FaxTextBox" /></td>
		<td colspan="3"><asp:TextBox id="FaxTextBox" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="AddressLabel" runat="server" Font-Bold="true" /></td></tr>
	<tr>
		<td><asp:Label id="SreetLabel" runat="server" AssociatedControlID="SreetTextBox" /></td>
		<td><asp:TextBox id="SreetTextBox" runat="server" /></td>
		<td><asp:Label id="CityLabel" runat="server" AssociatedControlID="CityTextBox" /></td>
		<td><asp:TextBox id="CityTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="StateProvinceLabel" runat="server" AssociatedControlID="StateProvinceTextBox" /></td>
		<td><asp:TextBox id="StateProvinceTextBox" runat="server" /></td>
		<td><asp:Label id="ZIPPostalCodeLabel" runat="server" AssociatedControlID="ZIPPostalCodeTextBox" /></td>
		<td><asp:TextBox id="ZIPPostalCodeTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="CountryLabel" runat="server" AssociatedControlID="CountryRegionDropdownlist" /></td>
		<td colspan="3"><asp:DropDownList id="CountryRegionDropdownlist" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="ServiceDeskAccountStatusLabel" runat="server" Font-Bold="true" /></td></tr>
	<tr>
		<td><asp:Label id="ActiveLabel" runat="server" AssociatedControlID="ActiveCheckbox" /></td>
		<td><asp:CheckBox id="ActiveCheckbox" runat="server" /></td>
		<td><asp:Label id="SendMailsLabel" runat="server" AssociatedControlID="SendMailsCheckBox" /></td>
		<td><asp:CheckBox id="SendMailsCheckBox" runat="server" /></td>
	</tr>
</table>
