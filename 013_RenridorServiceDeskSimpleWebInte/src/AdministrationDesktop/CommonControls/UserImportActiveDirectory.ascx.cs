/*
 * Collects directory connection settings, a destination group and a destination role, then imports
 * directory users into them. The first load sets localized labels, pre-fills the path, the LDAP
 * filter and an XML translation table, and fills the two dropdowns from the group and role lists
 * minus some fixed IDs. The import starts from either the main menu's Import item or the popup
 * page's ImportUsers event. Both routes call ImportFromActiveDirectory, which checks the three
 * required text fields, runs ActiveDirectoryUsersExporter and reports the outcome through a
 * client-side message popup.
 */
using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class UserImportActiveDirectory : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		protected System.Web.UI.WebControls.Label PathTextLabel;
		protected System.Web.UI.WebControls.TextBox PathTextBox;
		protected System.Web.UI.WebControls.Label UsernameLabel;
		protected System.Web.UI.WebControls.TextBox UsernameTextbox;
		protected System.Web.UI.WebControls.Label PasswordLabel;
		protected System.Web.UI.WebControls.TextBox PasswordTextbox;
		protected System.Web.UI.WebControls.Label FilterTextLabel;
		protected System.Web.UI.WebControls.TextBox FilterTextBox;
		protected System.Web.UI.WebControls.Label DestinationGroupLabel;
		protected System.Web.UI.WebControls.DropDownList DestinationGroupDropDownList;
		protected System.Web.UI.WebControls.Label TranslationTableLabel;
		protected System.Web.UI.WebControls.Label DestinationRoleLabel;
		protected System.Web.UI.WebControls.DropDownList DestinationRoleDropdownlist;
		protected System.Web.UI.WebControls.TextBox TranslationTableTextBox;

		private void Page_Load(object sender, System.EventArgs e)
		{		
			if(!IsPostBack)
			{
				PathTextLabel.Text = GetLanguageLabel(LanguageLabelEnum.Path);
				FilterTextLabel.Text = GetLanguageLabel(LanguageLabelEnum.Filter);
				DestinationGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.DestinationGroup);
				TranslationTableLabel.Text = GetLanguageLabel(LanguageLabelEnum.TranslationTable);
				DestinationRoleLabel.Text = GetLanguageLabel(LanguageLabelEnum.DestinationRole);				
				UsernameLabel.Text = GetLanguageLabel(LanguageLabelEnum.Username);
				PasswordLabel.Text = GetLanguageLabel(LanguageLabelEnum.Password);

				PathTextBox.Text = @"LDAP://domain_server/dc=domain_controller";
				// In LDAP filter syntax "=*" tests that an attribute is present, so only
				// person/User objects with a given name, surname, mail and account name match.
				FilterTextBox.Text = @"(&(objectCategory=person)(objectClass=User)(givenname=*)(sn=*)(mail=*)(sAMAccountname=*))";
				// Each translate element copies the directory attribute named in "from" into the
				// user field named in "to".
				TranslationTableTextBox.Text = @"<translation version=""1""><translate method=""AddDomainPrefix"" from=""sAMAccountname"" to=""UserName""/><translate from=""sn"" to=""LastName""/><translate from=""givenname"" to=""FirstName""/><translate from=""mail"" to=""Email""/></translation>";

				// Password mode masks the typed text, and ASP.NET does not write the value back
				// into the page on postback.
				PasswordTextbox.TextMode = TextBoxMode.Password;

				// setup group dropdownlist
				IBusinessService serviceBus = BusinessFactory.CreateService();
				IEntityManager entityManager = serviceBus.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
				GroupEntity groupEntity = (GroupEntity)entityManager.FindEntity(new FindEntityData (entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity()));
				// Rows to drop are collected first and removed in a second loop, because removing
				// from Rows while enumerating it would break the enumeration.
				ArrayList rowToBeRemove  = new ArrayList();
				foreach(GroupDataSet.GroupsRow groupsRow in groupEntity.Groups.Rows)
				{
					long groupID = groupsRow.GroupID;					
					// Groups with ID 1 or 2 are left out of the dropdown and cannot be chosen as
					// the destination.
					switch(groupID)
					{
                        case 1:
                        case 2:
                            rowToBeRemove.Add(groupsRow);
                            break;
                    }
				}

				foreach(GroupDataSet.GroupsRow groupsRow in rowToBeRemove)
				{
					groupEntity.Groups.RemoveGroupsRow(groupsRow);
				}

				DestinationGroupDropDownList.DataSource = groupEntity.GetTable();
				DestinationGroupDropDownList.DataValueField = "GroupID";
				DestinationGroupDropDownList.DataTextField = "GroupName";
				DestinationGroupDropDownList.DataBind();

				// setup role
 				entityManager = serviceBus.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
				RoleEntity roleEntity = (RoleEntity)entityManager.FindEntity(new FindEntityData (entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity()));
				rowToBeRemove  = new ArrayList();
				foreach(RoleDataSet.RoleRow roleRow in roleEntity.Role.Rows)
				{
					long roleID = roleRow.RoleID;					
					// The role with ID 1 is left out of the role dropdown in the same way.
					switch(roleID)
					{                        
						case 1:
							rowToBeRemove.Add(roleRow);
							break;
					}
				}

				foreach(RoleDataSet.RoleRow roleRow in rowToBeRemove)
				{
					roleEntity.Role.RemoveRoleRow(roleRow);
				}

				DestinationRoleDropdownlist.DataSource = roleEntity.GetTable();
				DestinationRoleDropdownlist.DataValueField = "RoleID";
				DestinationRoleDropdownlist.DataTextField = "RoleName";
				DestinationRoleDropdownlist.DataBind();

			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			PopupBase popupBase = Page as PopupBase;
			// The Import handler is attached only when the container's MainMenu entry is a
			// GeneralMenu; the ImportUsers subscription below happens either way.
			object menu = popupBase.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			if(menu is GeneralMenu)
			{
				GeneralMenu generalMenu = menu as GeneralMenu;
				generalMenu.Import += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.MenuEventHandler(this.GeneralMenu_Import);				
			}

			popupBase.ImportUsers += new PopupBaseEventHandler(this.PopupBase_ImportUsers);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Path, filter and translation table are required, and whitespace-only input counts as
		/// empty. Username and password are passed through unchecked and may be blank.
		/// </summary>
		private void ImportFromActiveDirectory()
		{
			PopupBase popupBase = Page as PopupBase;
			if(""==PathTextBox.Text.Trim() || ""==FilterTextBox.Text.Trim() || ""==TranslationTableTextBox.Text.Trim())
			{
				string messageScript = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.UserActiveDirectoryImportTitle), GetLanguageLabel(LanguageLabelEnum.UserActiveDirectoryImportMessage1), MessagePopup.PopupTypeEnum.Standard);
				popupBase.ClientScriptingManager.AddGlobalScriptCode(messageScript);
				return;
			}
			try
			{
				// The using block disposes the exporter even when the import throws.
				using(ActiveDirectoryUsersExporter activeDirectoryUsersExporter = new ActiveDirectoryUsersExporter(PathTextBox.Text, UsernameTextbox.Text, PasswordTextbox.Text, FilterTextBox.Text, TranslationTableTextBox.Text))
				{
					// Both selected values are parsed as long. A parse failure or any import
					// exception goes to the catch block, which appends the exception message to
					// the error text.
					activeDirectoryUsersExporter.ImportInto(long.Parse(DestinationGroupDropDownList.SelectedValue), long.Parse(DestinationRoleDropdownlist.SelectedValue));
					EntityErrorMessage entityErrorMessage = activeDirectoryUsersExporter.GetLastError();
					// Errors that the exporter collected are shown together in a text-box warning
					// popup. Only an empty message list gives the success popup.
					if(entityErrorMessage.Messages.Count != 0)
					{
						string messageScript = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.Warning), MessagePopup.GenerateMessage(entityErrorMessage), MessagePopup.PopupTypeEnum.DisplayMessageInTextBox);
						popupBase.ClientScriptingManager.AddGlobalScriptCode(messageScript);				
					}
					else
					{
						string messageScript = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.Success), GetLanguageLabel(LanguageLabelEnum.UserActiveDirectoryImportMessage2), MessagePopup.PopupTypeEnum.Standard);
						popupBase.ClientScriptingManager.AddGlobalScriptCode(messageScript);				
					}
				}
			}
			catch(System.Exception ex)
			{
				string messageScript = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.Error), GetLanguageLabel(LanguageLabelEnum.UserActiveDirectoryImportMessage3)+ex.Message, MessagePopup.PopupTypeEnum.Standard);
				popupBase.ClientScriptingManager.AddGlobalScriptCode(messageScript);					
			}

		}

		#region Events
		/// <summary>
		/// The page's ImportUsers event and the menu's Import item lead to the same import.
		/// </summary>
		private void PopupBase_ImportUsers(object sender, System.EventArgs e)
		{
			ImportFromActiveDirectory();
		}

		private void GeneralMenu_Import(skmMenu.Menu menu)
		{
			ImportFromActiveDirectory();
		}
		#endregion
	}
}
