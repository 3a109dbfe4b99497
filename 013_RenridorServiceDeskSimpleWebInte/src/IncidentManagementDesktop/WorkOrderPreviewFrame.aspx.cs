/*
 * Shows the title and description of one work order inside a frame, with the work order chosen by
 * the PrimaryKey query string value. Page_Load fetches the record again on every request and fills
 * the text box and text area. On the first request with a nonzero key it also shows a link that
 * opens the work order popup. A global refresh event adds script that asks the parent frame to
 * refresh, and the Init handler redirects users without read permission on work orders.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	using System;

	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	
	using JaltaZo;
	
	/// <summary>
	/// Summary description for WorkOrderPreviewFrame.
	/// </summary>
	public class WorkOrderPreviewFrame : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{
		#region Web Form Designer generated code
		/// <summary>
		/// The member's ToString() value, "PrimaryKey", is the query string key read in Page_Load.
		/// </summary>
		public enum ParameteresEnum 
		{
			PrimaryKey
		};

        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.HtmlControls.HtmlTextArea DescriptionTEXTAREA;
        protected System.Web.UI.WebControls.Label TitleLabel;
        protected System.Web.UI.WebControls.TextBox TitleTextBox;
        protected System.Web.UI.WebControls.LinkButton NewWindowLinkButton;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.TitleLabel.Text		 = GetLanguageLabel (LanguageLabelEnum.GPE_WorkOrderTitle);
			this.DescriptionLabel.Text	 = GetLanguageLabel (LanguageLabelEnum.GPE_WorkOrderDescription);

			// We have to put the content loaded in the TextBox and TextArea
			long lPik = 0;
			string sKeyValue = Request.QueryString [ParameteresEnum.PrimaryKey.ToString()]; 
			
			// When the key is missing or empty, nothing is loaded and lPik stays 0, so the link
			// below is not made visible.
			if ((sKeyValue != null) && (string.Empty != sKeyValue))
			{
				// A value that is not numeric makes long.Parse throw a FormatException.
				lPik = long.Parse(sKeyValue);
				IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderEntityManager);

				// FindEntity takes a list of key values, and here the list holds the single
				// primary key.
				System.Collections.ArrayList keys = new System.Collections.ArrayList ();
				keys.Add (lPik);
				WorkOrderEntity workOrderEntity;
				workOrderEntity = (WorkOrderEntity) entityManager.FindEntity (keys);
			
				// Both fields come from the first row of the WorkOrder table.
				this.TitleTextBox.Text			= workOrderEntity.WorkOrder[0].WorkOrderTitle;
				this.DescriptionTEXTAREA.Value  = workOrderEntity.WorkOrder[0].Description;
			}
			// A key of "0" parses to 0, so the fields are filled but the link is not shown.
			if (! IsPostBack && 0 != lPik)
			{
				this.NewWindowLinkButton.Text = GetLanguageLabel(LanguageLabelEnum.GPE_WorkOrder_OpenWorkOrderPageInANewWindow);
				this.NewWindowLinkButton.Attributes.Add("onclick", WorkOrderEdit.BuildShowPopupScript(lPik, 0));
				this.NewWindowLinkButton.Visible = true;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// The handler is subscribed before base.OnInit, so it is in place before any Init
			// handlers run.
			RefreshEventManager.GlobalRefresh	+= new GlobalRefreshEventHandler(this.RefreshEventManager_GlobalRefresh);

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
			this.Init += new System.EventHandler(this.WorkOrderPreviewFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void WorkOrderPreviewFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry isPreviewAccesible = Permissions.Get(ItemsEnum.IncidentManagementDesktop_WorkOrders);
			if (! isPreviewAccesible.Read)
			{
				// Then redirect to an unauthorized message
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

		/// <summary>
		/// strParam is ignored, and every refresh asks the parent frame to reload its content.
		/// </summary>
		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			this.ClientScriptingManager.AddGlobalScriptCode("parent.fRefreshContent();");
		}
	}
}
