/*
 * Lets an administrator upload a file of users and import them into a chosen group and role. On
 * first load Page_Load fills the labels, seeds the translation table box with a default XML
 * mapping from column names to user fields, and binds the group and role drop-downs from entity
 * manager lookups, leaving out some rows by key. OnInit wires both the main menu's Import event
 * and the popup page's ImportUsers event to ImportFromFile, so either trigger runs the same
 * import. ImportFromFile checks the inputs, picks an XML or delimited-text importer by file
 * extension, and reports the outcome through a client-side message popup script.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class UserImportFile : ControlBase
	{
		protected Label SourceFileLabel = null;
		protected HtmlInputFile SourceFileINPUT = null;
		protected Button SourceFileButton = null;
		protected Label DestinationGroupLabel = null;
		protected DropDownList DestinationGroupDropDownList = null;
		protected Label TranslationTableLabel = null;
		protected Label DestinationRoleLabel = null;
		protected DropDownList DestinationRoleDropdownlist = null;
		protected Label DelimiterLabel = null;
		protected TextBox DelimiterTextbox = null;
		protected TextBox TranslationTableTextBox = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SourceFileLabel.Text = GetLanguageLabel(LanguageLabelEnum.SourceFileLabel);
				DestinationGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.DestinationGroupLabel);
				TranslationTableLabel.Text = GetLanguageLabel(LanguageLabelEnum.TranslationTableLabel);
				DestinationRoleLabel.Text = GetLanguageLabel(LanguageLabelEnum.ImportFileRoleLabel);
				DelimiterLabel.Text = GetLanguageLabel(LanguageLabelEnum.ImportFileDelimiterLabel);
				// The default mapping is written only on first load, so after that the box keeps
				// whatever the user edited, and its text goes unchanged to whichever importer
				// runs.
				TranslationTableTextBox.Text = 
					"<translation version=\"1\">" +
					"<translate from=\"FIRSTNAME\" to=\"FirstName\"/>" +
					"<translate from=\"LASTNAME\" to=\"LastName\"/>" +
					"<translate from=\"USERNAME\" to=\"UserName\"/>" +
					"<translate from=\"PASSWORD\" to=\"Password\"/>" +
					"<translate from=\"TITLE\" to=\"Title\"/>" +
					"<translate from=\"EMAIL\" to=\"Email\"/>" +
					"<translate from=\"WEBPAGE\" to=\"WebPage\"/>" +
					"<translate from=\"TELEPHONENUMBER\" to=\"TelephoneNumber\"/>" +
					"</translation>";

				IEntityManager entityManager = null;

				entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.GroupEntityManager);
				// The search gets two empty entities as its criteria, and the rows it returns are
				// filtered in memory before binding.
				GroupEntity groupEntity = (GroupEntity)entityManager.FindEntity(new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity()));
				// Matching rows are collected first and removed in a second loop, because removing
				// from the Rows collection while foreach enumerates it would throw
				// InvalidOperationException.
				ArrayList removeRow = new ArrayList();
				foreach(GroupDataSet.GroupsRow groupRow in groupEntity.Groups.Rows)
				{
					long primaryKey = groupRow.GroupID;
					// Groups whose GroupID is 1 or 2 never appear in the destination list, and
					// every other group is kept.
					switch (primaryKey)
					{
						case 1:
						{
							removeRow.Add(groupRow);
							break;
						}
						case 2:
						{
							removeRow.Add(groupRow);
							break;
						}
					}
				}
				foreach(GroupDataSet.GroupsRow groupRow in removeRow)
				{
					groupEntity.Groups.RemoveGroupsRow(groupRow);
				}

				// GroupID becomes the item value, which ImportFromFile later parses with
				// long.Parse.
				DestinationGroupDropDownList.DataSource = groupEntity.GetTable();
				DestinationGroupDropDownList.DataValueField = "GroupID";
				DestinationGroupDropDownList.DataTextField = "GroupName";
				DestinationGroupDropDownList.DataBind();

				entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.RoleEntityManager);
				RoleEntity roleEntity = (RoleEntity)entityManager.FindEntity(new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity()));
				removeRow = new ArrayList();
				foreach (RoleDataSet.RoleRow roleRow in roleEntity.Role.Rows)
				{
					long primaryKey = roleRow.RoleID;
					// Only the role with RoleID 1 is dropped, using the same collect-then-remove
					// pattern as for groups.
					if (primaryKey == 1)
					{
						removeRow.Add(roleRow);
					}
				}
				foreach (RoleDataSet.RoleRow roleRow in removeRow)
				{
					roleEntity.Role.RemoveRoleRow(roleRow);
				}

				DestinationRoleDropdownlist.DataSource = roleEntity.GetTable();
				DestinationRoleDropdownlist.DataValueField = "RoleID";
				DestinationRoleDropdownlist.DataTextField = "RoleName";
				DestinationRoleDropdownlist.DataBind();
			}
		}


		protected override void OnInit(EventArgs e)
		{
			// Add event on the pop up
			PopupBase page = Page as PopupBase;
			object objMenu = page.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			if (objMenu is GeneralMenu)
			{
				GeneralMenu menu = objMenu as GeneralMenu;
				// The menu hookup happens only when the main menu is a GeneralMenu, while the
				// ImportUsers subscription below happens regardless.
				menu.Import += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.MenuEventHandler(this.GeneralMenu_Import);
			}

			page.ImportUsers += new PopupBaseEventHandler(this.PopupBase_ImportUsers);

			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();

			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Reports each outcome by adding a MessagePopup script to the page's client scripting
		/// manager rather than by changing controls on the form.
		/// </summary>
		private void ImportFromFile()
		{
			PopupBase popupBase = this.Page as PopupBase;

			// A blank file path or a blank translation table stops here with the mandatory-fields
			// popup. The delimiter is not checked, so an empty one reaches the text importer as an
			// empty string.
			if ("" == SourceFileINPUT.Value.Trim() || "" == TranslationTableTextBox.Text.Trim())
			{
				string scriptPopup = MessagePopup.BuildShowPopup(
					GetLanguageLabel(LanguageLabelEnum.TitlePopupError),
					GetLanguageLabel(LanguageLabelEnum.ControlMandatoryFields),
					MessagePopup.PopupTypeEnum.Standard);
				popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPopup);
				return;
			}

			if (null != SourceFileINPUT.PostedFile)
			{
				HttpPostedFile postedFile = SourceFileINPUT.PostedFile;
				// GetFileName drops any folder part of the client-supplied name, so only the bare
				// name is tested and its extension used.
				string fileToUpload = System.IO.Path.GetFileName(postedFile.FileName);

				if (null != fileToUpload && "" != fileToUpload)
				{
					string extension = System.IO.Path.GetExtension(fileToUpload);
					
					try
					{
						// The comparison is exact and case-sensitive: 'users.xml' uses the XML
						// importer, while 'users.XML' or 'users.csv' goes to the delimited-text
						// importer below.
						if (".xml" == extension)
						{
							using(AccessXmlUsersExporter importer = new AccessXmlUsersExporter(postedFile.InputStream, TranslationTableTextBox.Text))
							{
								// long.Parse throws if a drop-down has no selected value, for
								// example when every group was filtered out. The catch below turns
								// that into the generic import-error popup.
								importer.ImportInto(long.Parse(DestinationGroupDropDownList.SelectedValue), long.Parse(DestinationRoleDropdownlist.SelectedValue));
								EntityErrorMessage entityError = importer.GetLastError();
								// A non-empty message list after ImportInto marks a partial
								// import, and the messages are shown in a text-box popup so a long
								// list stays readable.
								if (0 != entityError.Messages.Count)
								{
									string scriptPostedFile = MessagePopup.BuildShowPopup(
										GetLanguageLabel(LanguageLabelEnum.PartialImportSuccessful),
										MessagePopup.GenerateMessage(entityError),
										MessagePopup.PopupTypeEnum.DisplayMessageInTextBox);
									popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
								}
								else
								{
									string scriptPostedFile = MessagePopup.BuildShowPopup(
										GetLanguageLabel(LanguageLabelEnum.ImportSuccessful),
										GetLanguageLabel(LanguageLabelEnum.WarningImportSuccess),
										MessagePopup.PopupTypeEnum.Standard);
									popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
								}
							}
						}
						else
						{
							using(TextFileUsersExporter importer = new TextFileUsersExporter(postedFile.InputStream, TranslationTableTextBox.Text))
							{
								// Unlike the XML importer, this one takes the trimmed delimiter
								// text as its first argument.
								importer.ImportInto(DelimiterTextbox.Text.Trim(), long.Parse(DestinationGroupDropDownList.SelectedValue), long.Parse(DestinationRoleDropdownlist.SelectedValue));
								EntityErrorMessage entityError = importer.GetLastError();
								if (0 != entityError.Messages.Count)
								{
									string scriptPostedFile = MessagePopup.BuildShowPopup(
										GetLanguageLabel(LanguageLabelEnum.PartialImportSuccessful),
										MessagePopup.GenerateMessage(entityError),
										MessagePopup.PopupTypeEnum.DisplayMessageInTextBox);
									popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
								}
								else
								{
									string scriptPostedFile = MessagePopup.BuildShowPopup(
										 GetLanguageLabel(LanguageLabelEnum.ImportSuccessful),
										 GetLanguageLabel(LanguageLabelEnum.WarningImportSuccess),
										 MessagePopup.PopupTypeEnum.Standard);
									popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
								}
							}
						}
					}

					catch
					{
						// Any exception from reading, parsing or importing lands here. Its details
						// are discarded and only the generic error text is shown.
						string scriptPostedFile = MessagePopup.BuildShowPopup(
							GetLanguageLabel(LanguageLabelEnum.TitlePopupError),
							GetLanguageLabel(LanguageLabelEnum.WarningImportError),
							MessagePopup.PopupTypeEnum.Standard);
						popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
					}
				}
				else
				{
					// A posted file whose name is empty is reported with the file-error message.
					string scriptPostedFile = MessagePopup.BuildShowPopup(
						GetLanguageLabel(LanguageLabelEnum.PopupGeneralErrorTitle),
						GetLanguageLabel(LanguageLabelEnum.PopupFileErrorMsg),
						MessagePopup.PopupTypeEnum.Standard);
					popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
					return;
				}
			}
			else
			{
				string scriptPostedFile = MessagePopup.BuildShowPopup(
					GetLanguageLabel(LanguageLabelEnum.PopupGeneralErrorTitle),
					GetLanguageLabel(LanguageLabelEnum.ImportOpenFileError),
					MessagePopup.PopupTypeEnum.Standard);
				popupBase.ClientScriptingManager.AddGlobalScriptCode(scriptPostedFile);
			}
		}

		/// <summary>
		/// Both handlers only call ImportFromFile, so the popup trigger and the menu item behave
		/// the same.
		/// </summary>
		private void PopupBase_ImportUsers(object sender, EventArgs e)
		{
			ImportFromFile();
		
		}
		private void GeneralMenu_Import(skmMenu.Menu menu)
		{
			ImportFromFile();
		}

	}
}
