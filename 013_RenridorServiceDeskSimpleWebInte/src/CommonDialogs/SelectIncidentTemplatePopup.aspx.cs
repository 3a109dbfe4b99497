using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// Lists the incident templates that the roles of the logged user may use. OK opens the
	/// incident editor on the chosen template (for the service user of the UserID parameter, when
	/// one is given) and closes the list.
	/// </summary>
	public class SelectIncidentTemplatePopup : PopupBase
	{
		private enum ParametersEnum
		{
			UserID
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.ListBox TemplateListBox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		public static string BuildShowPopupScript()
		{
			return BuildShowPopupScript("");
		}

		/// <summary>
		/// strParameters is added to the query of the list, e.g. "UserID=42".
		/// </summary>
		public static string BuildShowPopupScript(string strParameters)
		{
			StringBuilder path = new StringBuilder();
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				path.Append(HttpContext.Current.Request.ApplicationPath);
			}
			path.Append("/CommonDialogs/SelectIncidentTemplatePopup.aspx");
			if (0 != strParameters.Length)
			{
				path.Append("?");
				path.Append(strParameters);
			}
			return JavascriptHelper.BuildShowPopupScript(path.ToString());
		}

		/// <summary>
		/// The incident templates the roles of the logged user may use whose name holds
		/// strTemplateName (all of them for an empty name).
		/// </summary>
		public static IncidentTemplateEntity FindIncidentTemplate(string strTemplateName)
		{
			IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);
			IncidentTemplateEntity findTemplateEntity = (IncidentTemplateEntity)manager.CreateEmptyEntity();
			findTemplateEntity.AddIncidentTemplateRow(string.Empty);
			IncidentTemplateEntity findMaskEntity = (IncidentTemplateEntity)manager.CreateEmptyEntity();
			findMaskEntity.AddIncidentTemplateRow(string.Empty);

			FindEntityData findEntityData = new FindEntityData(findTemplateEntity, findMaskEntity);
			findEntityData.FindFilter.Add(enumFindEntity.ViewableIncidentTemplates, BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);
			findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.And);
			IncidentTemplateEntity templates = (IncidentTemplateEntity)manager.FindEntity(findEntityData);

			if (0 != strTemplateName.Length)
			{
				ArrayList otherTemplates = new ArrayList();
				foreach (IncidentTemplateDataSet.IncidentTemplateRow row in templates.IncidentTemplate.Rows)
				{
					if (-1 == row.IncidentTemplateName.ToLower().IndexOf(strTemplateName.ToLower()))
					{
						otherTemplates.Add(row);
					}
				}
				foreach (IncidentTemplateDataSet.IncidentTemplateRow row in otherTemplates)
				{
					templates.IncidentTemplate.RemoveIncidentTemplateRow(row);
				}
			}
			return templates;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(420, 400);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Incident_SelectIncidentTemplate);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.HelpDesk_Incident_SelectIncidentTemplate);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindIncidentTemplatePopup_DescriptionLabel_Text);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				CancelButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";

				foreach (IncidentTemplateDataSet.IncidentTemplateRow row in FindIncidentTemplate("").IncidentTemplate.Rows)
				{
					TemplateListBox.Items.Add(new ListItem(row.IncidentTemplateName, row.IncidentTemplateID.ToString()));
				}
				if (0 != TemplateListBox.Items.Count)
				{
					TemplateListBox.SelectedIndex = 0;
				}
			}
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if (null == TemplateListBox.SelectedItem)
			{
				return;
			}
			long lUserID = 0;
			string strUserID = Request.QueryString[ParametersEnum.UserID.ToString()];
			if (null != strUserID && 0 != strUserID.Length)
			{
				lUserID = long.Parse(strUserID);
			}
			JavascriptHelper.BuildScriptingBlock(
				IncidentEdit.BuildShowPopupScript(0, long.Parse(TemplateListBox.SelectedValue), lUserID)
				+ JavascriptHelper.BuildCloseBrowserWindowScript());
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
