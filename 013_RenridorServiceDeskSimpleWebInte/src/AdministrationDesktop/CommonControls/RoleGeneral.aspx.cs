/*
 * Edits a role's name and description inside a popup page. On the first request it fills the two
 * text boxes from the popup's RoleEntity and makes them read-only when the popup's primary key
 * equals the Administrator role type. OnInit subscribes to the popup's save, export and print
 * events. On save, it builds a new RoleEntity with one row from the text boxes, hands it to the
 * popup through PopupEntity and raises SaveingPopupEntity; the export and print handlers call
 * methods with empty bodies.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for RoleGeneral.
	/// </summary>
	public class RoleGeneral : ControlBase
	{
		#region Controls
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		#endregion

		#region Page Life Cycle

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				NameLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleEdit_NameLabelText);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleEdit_DescriptionLabelText);
				// The host page must be a PopupBase, otherwise this cast throws
				// InvalidCastException; when PopupEntity is null, both text boxes stay empty.
				PopupBase pageBase = (PopupBase)this.Page;	
				if (null != pageBase.PopupEntity)
				{
                    RoleEntity roleEntity = (RoleEntity)pageBase.PopupEntity;
					// Only the first Role row is read, so the entity needs at least one row.
					NameTextBox.Text = roleEntity.Role[0].RoleName;
					DescriptionTextBox.Text = roleEntity.Role[0].Description;

                    // Disable editing Administrators data
                    if((long)RoleEntity.RoleTypeEnum.Administrator == pageBase.PrimaryKey)
                    {
                        // Locking both boxes keeps the posted values equal to the loaded ones, so
                        // a save sends the Administrator role back unchanged.
                        NameTextBox.ReadOnly = true;
                        DescriptionTextBox.ReadOnly = true; 
                    }
				}	
			}
		}


		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Subscribes to the popup's events during Init, which comes before Load and before
			// postback events are handled.
			InitializeEvents();
			base.OnInit(e);
		}
		#endregion

		#region Web Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion Web Form Designer generated code
        #region Initialize Events
		/// <summary>
		/// Initialize all events of the events
		/// </summary>
		private void InitializeEvents()
		{
			//subscribe to save event of popup
			PopupBase pageBase = (PopupBase)this.Page;	
			pageBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
			pageBase.ExportData += new PopupBaseEventHandler(this.PopupBase_ExportData);
			pageBase.PrintData += new PopupBaseEventHandler(this.PopupBase_PrintData);
		}                

		#endregion

		#region Events Methods

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}
		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{  			   
			ContinueExportProcess();
		}
		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{  			   
			Print();
		}


		#endregion

		#region Private methodes

		private void SaveData()
		{
			//build popup entity to pass to parent page
			PopupBase pageBase = (PopupBase)this.Page;	
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager lEM = businessService.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
            RoleEntity roleEntity = (RoleEntity)lEM.CreateEmptyEntity();
			// The row reuses the popup's PrimaryKey, so the saved entity keeps the key of the role
			// being edited, together with the current text box values.
			roleEntity.AddRoleRow(pageBase.PrimaryKey, NameTextBox.Text, DescriptionTextBox.Text);
			
			pageBase.PopupEntity = roleEntity;
			// Sets the popup's flag that its PopupEntity holds data from this save.
			pageBase.SaveingPopupEntity = true;
		}
		/// <summary>
		/// Has an empty body, so an export request from the popup produces nothing from this
		/// control.
		/// </summary>
		private void ContinueExportProcess()
		{  			   
        
		}
		/// <summary>
		/// Has an empty body, so a print request from the popup produces nothing from this control.
		/// </summary>
		private void Print()
		{  			   
        
		}
		#endregion

	}
}
