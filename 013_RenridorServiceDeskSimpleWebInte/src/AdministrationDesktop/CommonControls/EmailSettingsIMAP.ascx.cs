/*
 * Edits the IMAP mail settings, which are stored as option rows. On the first request the control
 * sets its captions from language labels and fills its fields from the option rows. The folder
 * buttons edit the list box, and the test button checks the entered server settings through the
 * email manager and reports the result in a message popup. When the hosting PopupBase page raises
 * SaveData, the control appends its values as option rows to the OptionsEntity the page already
 * holds. The password is kept in a string field, not a textbox, and that field is what gets tested
 * and saved.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

using JaltaZo;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessEntities;

using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	#region EmailSettingsIMAPControl Class
	public class EmailSettingsIMAP : ControlBase
	{
		protected System.Web.UI.WebControls.Label IMAPServerLabel;
		protected System.Web.UI.WebControls.TextBox IMAPServerTextbox;
		protected System.Web.UI.WebControls.Label IMAPPortLabel;
		protected System.Web.UI.WebControls.TextBox IMAPPortTextbox;
		protected System.Web.UI.WebControls.Label IMAPUsernameLabel;
		protected System.Web.UI.WebControls.TextBox IMAPUsernameTextbox;
		protected System.Web.UI.WebControls.Label IMAPPasswordLabel;
		protected System.Web.UI.WebControls.Label IMAPSectionLabel;
		protected System.Web.UI.WebControls.Button TestIMAPButton;
		protected System.Web.UI.WebControls.CheckBox IMAPEnableCheckBox;
		protected System.Web.UI.WebControls.CheckBox IMAPPeekCheckBox;
		protected System.Web.UI.WebControls.Label AddFolderSectionLabel;
		protected System.Web.UI.WebControls.Label NewFolderLabel;
		protected System.Web.UI.WebControls.Label FolderListLabel;
		protected System.Web.UI.WebControls.Button AddFolderButton;
		protected System.Web.UI.WebControls.Button DeleteFolderButton;
		protected System.Web.UI.WebControls.ListBox FolderListbox;
		protected System.Web.UI.WebControls.TextBox NewFolderTextbox;

		/// <summary>
		/// Each request sets this from the posted "IMAPPasswordINPUT" form value. On the first
		/// request the stored password option then replaces it, so both the test and the save use
		/// this value rather than any textbox.
		/// </summary>
		protected string IMAPPasswordText = string.Empty;

		#region Page Load
		/// <summary>
		/// Loading the data to the controls
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//for create, and other role
			IMAPPasswordText = Request.Form["IMAPPasswordINPUT"];

			// On postbacks the textboxes, checkboxes and list box keep the user's edits through
			// view state, so reloading from storage only on the first request keeps those edits
			// from being overwritten.
			if (!IsPostBack)
			{
				//Assign necessary Language Labels to controls 
				#region IMAPText
				IMAPSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.IMAPSectionLabelLanguageLabel);
				IMAPServerLabel.Text = GetLanguageLabel(LanguageLabelEnum.IMAPServerLabelLanguageLabel);
				IMAPPortLabel.Text = GetLanguageLabel(LanguageLabelEnum.IMAPPortLabelLanguageLabel);
				IMAPUsernameLabel.Text = GetLanguageLabel(LanguageLabelEnum.IMAPUsernameLabelLanguageLabel);
				IMAPPasswordLabel.Text = GetLanguageLabel(LanguageLabelEnum.IMAPPasswordLabelLanguageLabel);
				TestIMAPButton.Text = GetLanguageLabel(LanguageLabelEnum.TestIMAPButtonLanguageLabel);
				IMAPEnableCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.IMAPEnableCheckBoxLanguageLabel);
				IMAPPeekCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.IMAPPeekCheckBoxLanguageLabel);
				AddFolderSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.AddFolderSectionLabelLanguageLabel);
				NewFolderLabel.Text = GetLanguageLabel(LanguageLabelEnum.NewFolderLabelLanguageLabel);
				FolderListLabel.Text = GetLanguageLabel(LanguageLabelEnum.FolderListLabelLanguageLabel);
				AddFolderButton.Text = GetLanguageLabel(LanguageLabelEnum.AddFolderButtonLanguageLabel);
				DeleteFolderButton.Text = GetLanguageLabel(LanguageLabelEnum.DeleteFolderButtonLanguageLabel);
				#endregion
				//until here

				//Find the options and fill in the value of the controls
				IBusinessService service = BusinessFactory.CreateService();
				// Like the general email settings control, this searches with a row of option ID 0
				// in both the select fields and the where clause; the switch below then picks out
				// the IMAP options by their IDs and ignores the others.
				IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
				OptionsEntity optionSearchWhereClause = (OptionsEntity)entityManager.CreateEmptyEntity();
				optionSearchWhereClause.AddOptionsRow(0, "", "");
				OptionsEntity optionSelectFields = (OptionsEntity)entityManager.CreateEmptyEntity();
				optionSelectFields.AddOptionsRow(0, "", "");
				FindEntityData findOptionEntityData = new FindEntityData(optionSelectFields, optionSearchWhereClause);
				OptionsEntity optionEntity = (OptionsEntity)entityManager.FindEntity(findOptionEntityData);

				foreach (OptionDataSet.OptionsRow row in optionEntity.Options.Rows)
				{
					switch (row.OptionID)
					{
						case (long)OptionsEntityEnum.IMAPServerAlias:
							IMAPServerTextbox.Text = row.OptionValue;
							break;
						case (long)OptionsEntityEnum.IMAPServerPort:
							IMAPPortTextbox.Text = row.OptionValue;
							break;
						case (long)OptionsEntityEnum.IMAPServerUsername:
							IMAPUsernameTextbox.Text = row.OptionValue;
							break;
						case (long)OptionsEntityEnum.IMAPServerPassword:
							// The stored password goes to the field rather than to a control, so
							// it is sent back on save unless a new value is posted.
							IMAPPasswordText = row.OptionValue;
							break;
						case (long)OptionsEntityEnum.IMAPEnable:
							IMAPEnableCheckBox.Checked = bool.Parse(row.OptionValue);
							break;
						case (long)OptionsEntityEnum.IMAPPeek:
							// The peek option is stored inverted relative to the checkbox: a
							// stored "True" leaves the box unchecked. SaveData inverts it again,
							// so a load followed by a save round-trips unchanged.
							IMAPPeekCheckBox.Checked = (!(bool.Parse(row.OptionValue)));
							break;
						case (long)OptionsEntityEnum.IMAPReadFolders:
							// All folders share one option value, separated by backslashes;
							// "INBOX\Support" gives two items. Empty pieces, such as those from a
							// trailing or doubled separator, are skipped.
							string[] folderList = row.OptionValue.Split('\\');
							foreach (string folder in folderList)
							{
								if (null != folder && string.Empty != folder)
									FolderListbox.Items.Add(folder);
							}
							break;
						default:
							break;
					}
				}
				//until here
			}
		}
		#endregion
		#region WEB Form Designer generated code
		/// <summary>
		/// Raising the Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The hosting page has to be a PopupBase, because the save handler is attached to its
			// SaveData event here, before the designer wiring runs.
			PopupBase pageBase = Page as PopupBase;
			pageBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DeleteFolderButton.Click += new System.EventHandler(this.DeleteFolderButton_Click);
			this.AddFolderButton.Click += new System.EventHandler(this.AddFolderButton_Click);
			this.TestIMAPButton.Click += new System.EventHandler(this.TestIMAPButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region PopupBase_SaveData
		/// <summary>
		/// When the save button is hit on the main page, this event is fired for the popups.
		/// The main page tells the popup to save if the popup is SaveableUserControl 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
		#endregion

		#region SaveData
		/// <summary>
		/// Save things based on UI
		/// </summary>
		private void SaveData()
		{
			PopupBase popupBase = this.Page as PopupBase;
			// Nothing new is created here: the rows are added to the entity already in
			// PopupEntity, such as the one EmailSettingsGeneral.SaveData builds, so that entity
			// has to be set before this handler runs.
			OptionsEntity options = popupBase.PopupEntity as OptionsEntity;
			//add option
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPServerAlias, "", IMAPServerTextbox.Text.Trim());
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPServerPassword, "", IMAPPasswordText);
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPServerPort, "", IMAPPortTextbox.Text.Trim());
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPServerUsername, "", IMAPUsernameTextbox.Text.Trim());
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPEnable, "", IMAPEnableCheckBox.Checked.ToString());
			// Inverted back to the stored form; a checked box saves "False".
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPPeek, "", (!IMAPPeekCheckBox.Checked).ToString());
			//folder list
			bool isFirst = true;
			// Joins the folder names with a backslash between them and none at the start; INBOX
			// and Support give "INBOX\Support". An empty list saves an empty string, which
			// Page_Load then turns back into no items.
			StringBuilder sbFolderList = new StringBuilder();
			foreach (ListItem folder in FolderListbox.Items)
			{
				if (!isFirst)
					sbFolderList.Append("\\");
				else
					isFirst = false;
				sbFolderList.Append(folder.Text);
			}
			options.AddOptionsRow((long)OptionsEntityEnum.IMAPReadFolders, "",sbFolderList.ToString());
		}
		#endregion

		#region AddFolderButton_Click
		/// <summary>
		/// Click Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddFolderButton_Click(object sender, System.EventArgs e)
		{
			//textbox cannot be empty
			if (string.Empty == NewFolderTextbox.Text.Trim())
				return;
			//cannot be exist also
			foreach (ListItem item in FolderListbox.Items)
			{
				// Duplicates are matched on trimmed text, ignoring case, so "inbox" is rejected
				// when "INBOX" is already listed, and the textbox keeps what was typed.
				if (String.Compare(item.Text.Trim(), NewFolderTextbox.Text.Trim(), true) == 0)
					return;
			}

			FolderListbox.Items.Add(NewFolderTextbox.Text.Trim());
			// Cleared only after a successful add, ready for the next name.
			NewFolderTextbox.Text = string.Empty;
		}
		#endregion
		#region DeleteFolderButton_Click
		/// <summary>
		/// Click Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DeleteFolderButton_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the index is -1 and nothing happens; only the single selected
			// item is removed.
			if (FolderListbox.SelectedIndex != -1)
			{
				FolderListbox.Items.RemoveAt(FolderListbox.SelectedIndex);
			}
		}
		#endregion
		#region TestIMAPButton_Click
		/// <summary>
		/// Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TestIMAPButton_Click(object sender, System.EventArgs e)
		{
			// Any exception counts as failure: a blank or non-numeric port makes Int32.Parse
			// throw, as does any error from the email manager. Otherwise the manager's answer
			// decides the result.
			bool result = true;
			try
			{
				string IMAPServer = IMAPServerTextbox.Text.Trim();
				int IMAPPort = Int32.Parse(IMAPPortTextbox.Text.Trim());
				string IMAPUsername = IMAPUsernameTextbox.Text.Trim();
				string IMAPPassword = IMAPPasswordText;
				IEmailManager manager = BusinessFactory.CreateService().GetEmailManager();
				result = manager.TestIMAPServerSettings(IMAPServer, IMAPPort, IMAPUsername, IMAPPassword);
			}
			catch
			{
				result = false;
			}
			finally
			{
				// The popup is shown in both cases from the finally block. The page has to be a
				// PageBase so the script can be queued through its ClientScriptingManager.
				PageBase page = Page as PageBase;
				if (result)
				{
					// Success and failure share the title label and differ only in the message
					// label.
					string script = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.TestIMAPComplete_TitleLanguageLabel),
						GetLanguageLabel(LanguageLabelEnum.TestIMAPSuccessfulLanguageLabel), MessagePopup.PopupTypeEnum.Standard);
					page.ClientScriptingManager.AddScriptCode(script);
				}
				else
				{
					string script = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.TestIMAPComplete_TitleLanguageLabel),
						GetLanguageLabel(LanguageLabelEnum.TestIMAPUnuccessfulLanguageLabel), MessagePopup.PopupTypeEnum.Standard);
					page.ClientScriptingManager.AddScriptCode(script);
				}
			}
		}
		#endregion
	}
	#endregion
}
