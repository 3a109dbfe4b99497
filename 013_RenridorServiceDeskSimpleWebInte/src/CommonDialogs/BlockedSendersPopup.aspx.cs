/*
 * Shows, adds and removes blocked email senders in a popup window. Each request sets the localized
 * captions and builds the grid toolbar. Display reloads the rows returned by FindEntity for an
 * empty entity and empty mask into EmailDataGridBase; it runs on first load and after each add,
 * delete, refresh, page change or sort. OnInit attaches the toolbar delete and refresh handlers
 * before InitializeComponent wires the button, grid and page events. The Init handler redirects
 * Service users before Load runs.
 */
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs 
{
	public class BlockedSendersPopup : PopupBase 
	{
  		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected System.Web.UI.WebControls.Button AddSenderButton;
		protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Web.UI.WebControls.Label SenderLabel;
		protected System.Web.UI.WebControls.TextBox SenderTextBox;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected GeneralGridToolbar GGT;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase EmailDataGridBase;

		/// <summary>
		/// Returns client script that opens this page in a 640 by 480 resizable window with no
		/// toolbar or status bar; the URL is relative, so it reaches IncidentManagementDesktop only
		/// from a page one folder below the application root.
		/// </summary>
		public static string BuildShowPopupScript()
		{
			int width = 640;
			int height = 480;   
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("window.open('../IncidentManagementDesktop/BlockedSendersPopup.aspx', '', 'height=");
			sb.Append(height);
			sb.Append(", width=");
			sb.Append(width);
			sb.Append(", toolbar=0, status=0, resizable=1', 1);\n");

			return sb.ToString();
		}

		/// <summary>
		/// Captions and the toolbar are set on every request, postbacks included; the close script
		/// and the first grid fill happen only on the first request, and after that the event
		/// handlers call Display.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.BlockDialogTitle);

		    TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.BlockDialogTitle);
            DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.BlockDialogDescription);
            SenderLabel.Text = GetLanguageLabel(LanguageLabelEnum.BlockDialogEmailAddressSender);

	  		AddSenderButton.Text = GetLanguageLabel(LanguageLabelEnum.BlockDialogTitle);
			CloseButton.Text = GetLanguageLabel(LanguageLabelEnum.FormCloseText);

			StandardEditToolbarParam emailEditToolbarParam = new StandardEditToolbarParam();
			GGT.Generate( GeneralGridToolbarEnum.EmailBlockedSendersPopup, emailEditToolbarParam );		

			if (!IsPostBack)
			{				
				CloseButton.Attributes["onclick"] = "window.close()";			

				Display(null, null);
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(System.EventArgs e)
		{
			GGT.DeleteSelectedItems += new GridToolbarEventHandler(this.GGT_DeleteSelectedItems);
			GGT.RefreshGrid += new GridToolbarEventHandler(this.GGT_RefreshGrid);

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
			this.Init += new System.EventHandler(this.BlockedSendersPopup_Init);
			this.AddSenderButton.Click += new System.EventHandler(this.AddSenderButton_Click);
			this.EmailDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.EmailDataGridBase_SortCommand);
			this.EmailDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.EmailDataGridBase_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Display(DataGridPageChangedEventArgs pageArgs, DataGridSortCommandEventArgs sortArgs)
		{			
			IEntityManager emailEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BlockedEmailEntityManager);
			BlockedEmailEntity blockedEmailEntity = emailEntityManager.FindEntity( new FindEntityData(emailEntityManager.CreateEmptyEntity(), emailEntityManager.CreateEmptyEntity())) as BlockedEmailEntity;

            // Any call that is not a page change, including sort, add and delete, sends the grid
            // back to the first page.
            if (pageArgs != null)
		        EmailDataGridBase.CurrentPageIndex = pageArgs.NewPageIndex;
		    else
			    EmailDataGridBase.CurrentPageIndex = 0;
                        
		    System.Data.DataView customerDataView = new System.Data.DataView(blockedEmailEntity.GetTable());
					
		    // A sort click builds a new expression from the clicked column through
		    // GetNewSortExpression; otherwise the grid's last sort mode is reused, so paging keeps
		    // the current order.
		    if (sortArgs != null)
			    customerDataView.Sort = EmailDataGridBase.GetNewSortExpression( sortArgs.SortExpression );
		    else
			    customerDataView.Sort = EmailDataGridBase.GetGridLastSortMode();
		    	
		    EmailDataGridBase.DataSource = customerDataView;
		    EmailDataGridBase.DataBind();			    
		}
		
		private void AddSenderButton_Click(object sender, System.EventArgs e)
		{
			IEmailManager emailManager = BusinessFactory.CreateService().GetEmailManager();

			IEntityManager emailEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BlockedEmailEntityManager);
			BlockedEmailEntity blockedEmailEntity = emailEntityManager.CreateEmptyEntity() as BlockedEmailEntity;			

			string entries = SenderTextBox.Text;
			string[] allEmails = entries.Split(new char[]{','});

			foreach (string email in allEmails)
			{
				string currentEmail = emailManager.CleanEmailAddressString(email);					
				
				if (currentEmail.Length != 0)
					blockedEmailEntity.AddBlockedEmailRow(currentEmail);
			}
			
			emailEntityManager.CreateEntity(blockedEmailEntity);								

			Display(null, null);					
		}

		/// <summary>
		/// Deletion goes through the grid's own DeleteSelectedItems with the blocked-email manager
		/// and the toolbar, and the grid is then refilled from the first page.
		/// </summary>
		private void GGT_DeleteSelectedItems(Microsoft.Web.UI.WebControls.Toolbar toolbar)
		{						
			EmailDataGridBase.DeleteSelectedItems(BusinessEntities.EntityManagerEnum.BlockedEmailEntityManager, GGT);
			
			Display(null, null);			
		}

		// Toolbar Refresh button click event
		private void GGT_RefreshGrid(Microsoft.Web.UI.WebControls.Toolbar toolbar)
		{
			Display(null, null);
		}

		/// <summary>
		/// Runs at Init, before Load, so Service users are redirected before any caption, toolbar
		/// or grid work is done.
		/// </summary>
		private void BlockedSendersPopup_Init(object sender, System.EventArgs e)
		{			
			if (Permissions.GetUserType() == BusinessEntities.UserEntityEnum.Service)	
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");	
		}		

		private void EmailDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void EmailDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}
	}
}
