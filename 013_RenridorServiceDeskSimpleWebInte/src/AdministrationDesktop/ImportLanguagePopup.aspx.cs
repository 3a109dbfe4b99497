/*
 * Uploads a language file and imports it under the name typed into the popup. The page opens as a
 * modal popup through BuildShowPopupScript. After a successful import, the button handler writes
 * two values for the opener, keyed by PopupParametersEnum: a refresh flag and whether all labels
 * were present. It commits them and closes the window. A failed import lists the manager's error
 * messages in the text area and leaves the popup open. Users without Read permission on the
 * administrator desktop are redirected in the Init handler.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.BusinessProcesses;
    using JaltaZo;

    /// <summary>
    ///		Summary description for ImportLanguagePopup.
    /// </summary>
    public class ImportLanguagePopup : PopupBase 
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.HtmlControls.HtmlInputFile ImportLanguageInputField;
		protected System.Web.UI.WebControls.Button ImportLanguageButton;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label ImportLanguageLabel;
		protected System.Web.UI.HtmlControls.HtmlTextArea ErrorsTextArea;
		protected System.Web.UI.WebControls.Label LanguageNameLabel;
		protected System.Web.UI.WebControls.TextBox LanguageNameTextBox;

		#region methods
		/// <summary>
		/// Keys for the values handed back to the opening window through PopupDataWriter.
		/// </summary>
		public enum PopupParametersEnum
		{
			RefreshLanguagesList,
			ReportMissingLabels,
		}

		
		public ImportLanguagePopup() : base()
		{
			base.PageType = PageTypeEnum.ModalPopup;
		}

		/// <summary>
		/// Delegates to ModalPopup with the page URL relative to the caller's folder, an empty
		/// string, and the caller's popup name and session id.
		/// </summary>
		public static string BuildShowPopupScript(string popupName, uint iSessionID)
		{
			return ModalPopup.BuildOpenPopupScript("../AdministrationDesktop/ImportLanguagePopup.aspx", "", popupName, 
                                                    iSessionID);
		}
        

		/// <summary>
		/// Labels are set only on first load. The name label joins the Name label and the
		/// new-language-name description with a space.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				this.SetPageSize(580, 280);
				((HtmlContainerControl)this.PageTitle).InnerText = (GetLanguageLabel(LanguageLabelEnum.ImportLanguages));
				this.CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.Cancel);
				this.ImportLanguageButton.Text = GetLanguageLabel(LanguageLabelEnum.ImportLanguages);
				this.LanguageNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.Name) + " " + GetLanguageLabel(LanguageLabelEnum.NewLanguageNameDescription);
				this.TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.ImportLanguages);
				this.ImportLanguageLabel.Text = GetLanguageLabel(LanguageLabelEnum.ImportLanguagesBrowse);
				this.DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.ImportLanguagesDescription);
			}
		}
		#endregion

		#region Web Form Designer generated code
		
		protected override void OnInit(EventArgs e)
		{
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
			this.Init += new EventHandler (this.ImportLanguagePopup_Init);    
			this.ImportLanguageButton.Click += new EventHandler(this.ImportLanguageButton_Click);
			this.CancelButton.Click +=new EventHandler (this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region event handlers

		private void CancelButton_Click(object sender, EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// Does nothing when no file was posted or the file name is empty, as when the button is
		/// pressed without choosing a file. GetFileName strips any folder path sent by the browser,
		/// so only the bare name is tested.
		/// </summary>
		private void ImportLanguageButton_Click(object sender, EventArgs e)
		{
			if (null != ImportLanguageInputField.PostedFile) 
			{
				HttpPostedFile postedFile = ImportLanguageInputField.PostedFile;
				string filename = System.IO.Path.GetFileName(postedFile.FileName);

				if (null != filename && "" != filename)
				{
					// Clears messages left by an earlier failed attempt in the same popup.
					ErrorsTextArea.Value = "";
					ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
					// The trimmed name and the raw upload stream go to the language manager. A
					// null result means failure, and the reason is read back with GetLastError.
					LanguageInfo languageInfo = languageManager.Import(this.LanguageNameTextBox.Text.Trim(), (System.IO.Stream)postedFile.InputStream);
					if (null == languageInfo)
					{
						EntityErrorMessage errorInformation = languageManager.GetLastError();
						StringBuilder s = new StringBuilder();
						// Each message ends with a newline: messages a and b become a, newline, b,
						// newline.
						foreach (string errorMessage in errorInformation.Messages)
						{
							s.Append(errorMessage);
							s.Append("\n");
						}
						ErrorsTextArea.Value = s.ToString();
					}
					else
					{
						// Both values are added and then committed once, before the window is
						// closed.
						PopupDataWriter writer = new PopupDataWriter();
                         
						writer.AddData(PopupParametersEnum.RefreshLanguagesList, true);
						// ReportMissingLabels carries AllLabelsPresent as it is, without inverting
						// it.
						writer.AddData(PopupParametersEnum.ReportMissingLabels, languageInfo.AllLabelsPresent);
						writer.Commit();

						this.ClientScriptingManager.CloseWindow();
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Without Read permission on the administrator desktop the request goes to the
		/// unauthorized page before Page_Load or the import handler can run.
		/// </summary>
		private void ImportLanguagePopup_Init(object sender, EventArgs e)
		{
			PermissionsEntry permLanguageManager = Permissions.Get(ItemsEnum.AdministratorDesktop);
			if (!permLanguageManager.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
