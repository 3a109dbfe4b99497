<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralLanguageManagement" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<table cellspacing="0" cellpadding="4" width="100%">
	<tr><td colspan="2"><b><asp:Label id="DefaultLanguageLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:DropDownList id="DefaultLanguageDropdownList" runat="server" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="SectionLabel" runat="server" /></b></td></tr>
	<tr>
		<td><uc:GeneralGridToolbar id="GGT" runat="server" /></td>
		<td align="right"><asp:Label id="LanguageFilterLabel" runat="server" /> <asp:DropDownList id="LanguageFilterDropdownList" runat="server" /></td>
	</tr>
	<tr>
		<td colspan="2">
			<psd:DataGridBase id="LanguagesDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="LanguageID" Width="100%" CssClass="psGrid">
				<Columns>
					<asp:TemplateColumn>
						<ItemTemplate>
							<asp:CheckBox id="SelectCheckBox" runat="server" />
						</ItemTemplate>
					</asp:TemplateColumn>
					<asp:BoundColumn DataField="LanguageName" SortExpression="LanguageName" />
				</Columns>
			</psd:DataGridBase>
		</td>
	</tr>
</table>
