using System;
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
	/// Lists the work order templates. Like the menu and the toolbar that open it, it searches
	/// without a user filter. OK opens the work order editor on the chosen template and closes the
	/// list.
	/// </summary>
	public class SelectWorkOrderTemplatePopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.ListBox TemplateListBox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		/// <summary>
		/// strParameters is added to the query of the list.
		/// </summary>
		public static string BuildShowPopupScript(string strParameters)
		{
			StringBuilder path = new StringBuilder();
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				path.Append(HttpContext.Current.Request.ApplicationPath);
			}
			path.Append("/CommonDialogs/SelectWorkOrderTemplatePopup.aspx");
			if (0 != strParameters.Length)
			{
				path.Append("?");
				path.Append(strParameters);
			}
			return JavascriptHelper.BuildShowPopupScript(path.ToString());
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(420, 400);

				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.SelectWorkOrderTemplatePopup_PageTitle_InnerText);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.SelectWorkOrderTemplatePopup_TitleLabel_Text);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.SelectWorkOrderTemplatePopup_DescriptionLabel_Text);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				CancelButton.Attributes["onclick"] = JavascriptHelper.BuildCloseBrowserWindowScript() + " return false;";

				IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
				WorkOrderTemplateEntity findTemplateEntity = (WorkOrderTemplateEntity)manager.CreateEmptyEntity();
				findTemplateEntity.AddWorkOrderTemplateRow(string.Empty);
				WorkOrderTemplateEntity findMaskEntity = (WorkOrderTemplateEntity)manager.CreateEmptyEntity();
				findMaskEntity.AddWorkOrderTemplateRow(string.Empty);
				WorkOrderTemplateEntity templates = (WorkOrderTemplateEntity)manager.FindEntity(new FindEntityData(findTemplateEntity, findMaskEntity));

				foreach (WorkOrderTemplateDataSet.WorkOrderTemplateRow row in templates.WorkOrderTemplate.Rows)
				{
					TemplateListBox.Items.Add(new ListItem(row.WorkOrderTemplateName, row.WorkOrderTemplateID.ToString()));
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
			JavascriptHelper.BuildScriptingBlock(
				WorkOrderEdit.BuildShowPopupScript(0, long.Parse(TemplateListBox.SelectedValue))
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
