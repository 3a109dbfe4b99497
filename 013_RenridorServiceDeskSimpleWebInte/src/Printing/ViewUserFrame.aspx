<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.ViewUserFrame" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
</head>
<body class="psFrame">
	<form id="ViewUserFrameForm" method="post" runat="server">
		<table cellspacing="0" cellpadding="2">
			<tr>
				<td nowrap="nowrap"><asp:Label id="FirstNameLabel" runat="server" AssociatedControlID="FirstNameTextBox" /></td>
				<td><asp:TextBox id="FirstNameTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="LastNameLabel" runat="server" AssociatedControlID="LastNameTextBox" /></td>
				<td><asp:TextBox id="LastNameTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="UserNameLabel" runat="server" AssociatedControlID="UserNameTextBox" /></td>
				<td><asp:TextBox id="UserNameTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="EmailLabel" runat="server" AssociatedControlID="EmailTextBox" /></td>
				<td><asp:TextBox id="EmailTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="TitleLabel" runat="server" AssociatedControlID="TitleTextBox" /></td>
				<td><asp:TextBox id="TitleTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="BusinessUnitLabel" runat="server" /></td>
				<td><uc:FindSingleEntity id="BusinessUnitFindSingleEntity" runat="server" /></td>
			</tr>
			<tr>
				<td colspan="4" class="psDialogTitle"><asp:Label id="TelephonesLabel" runat="server" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="MainPhoneLabel" runat="server" AssociatedControlID="MainPhoneTextBox" /></td>
				<td><asp:TextBox id="MainPhoneTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="FaxLabel" runat="server" AssociatedControlID="FaxTextBox" /></td>
				<td><asp:TextBox id="FaxTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="TelephonePageLabel" runat="server" AssociatedControlID="TelephonePageTextBox" /></td>
				<td><asp:TextBox id="TelephonePageTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="WebPageLabel" runat="server" AssociatedControlID="WebPageTextBox" /></td>
				<td><asp:TextBox id="WebPageTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td colspan="4" class="psDialogTitle"><asp:Label id="AddressLabel" runat="server" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="SreetLabel" runat="server" AssociatedControlID="SreetTextBox" /></td>
				<td><asp:TextBox id="SreetTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="CityLabel" runat="server" AssociatedControlID="CityTextBox" /></td>
				<td><asp:TextBox id="CityTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="StateProvinceLabel" runat="server" AssociatedControlID="StateProvinceTextBox" /></td>
				<td><asp:TextBox id="StateProvinceTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="ZIPPostalCodeLabel" runat="server" AssociatedControlID="ZIPPostalCodeTextBox" /></td>
				<td><asp:TextBox id="ZIPPostalCodeTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="CountryLabel" runat="server" AssociatedControlID="CountryRegionTextBox" /></td>
				<td><asp:TextBox id="CountryRegionTextBox" runat="server" ReadOnly="true" /></td>
				<td nowrap="nowrap"><asp:Label id="HomePhoneLabel" runat="server" AssociatedControlID="HomePhoneTextBox" /></td>
				<td><asp:TextBox id="HomePhoneTextBox" runat="server" ReadOnly="true" /></td>
			</tr>
			<tr>
				<td nowrap="nowrap"><asp:Label id="TelephoneMobileLabel" runat="server" AssociatedControlID="TelephoneMobileTextBox" /></td>
				<td><asp:TextBox id="TelephoneMobileTextBox" runat="server" ReadOnly="true" /></td>
				<td colspan="2"></td>
			</tr>
			<tr>
				<td nowrap="nowrap" valign="top"><asp:Label id="UserDescriptionLabel" runat="server" AssociatedControlID="UserDescriptionTextBox" /></td>
				<td colspan="3"><asp:TextBox id="UserDescriptionTextBox" runat="server" ReadOnly="true" TextMode="MultiLine" Rows="3" Width="100%" /></td>
			</tr>
			<tr>
				<td colspan="4" class="psDialogTitle"><asp:Label id="ServiceDeskAccountStatusLabel" runat="server" /></td>
			</tr>
			<tr>
				<td colspan="4"><asp:CheckBox id="ActiveCheckbox" runat="server" Enabled="false" /><asp:Label id="ActiveLabel" runat="server" AssociatedControlID="ActiveCheckbox" />
					<asp:CheckBox id="SendMailsCheckBox" runat="server" Enabled="false" /><asp:Label id="SendMailsLabel" runat="server" AssociatedControlID="SendMailsCheckBox" /></td>
			</tr>
		</table>
	</form>
</body>
</html>
