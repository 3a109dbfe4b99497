namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	/// Summary description for ExportFormatPicker.
	/// </summary>
	public class ExportFormatPicker : ControlBase
	{
		protected System.Web.UI.WebControls.Label Label12; //"Available Formats".
		protected System.Web.UI.WebControls.Label Label1; //"Select the format is exported to figures in this chart. ". 
		protected System.Web.UI.WebControls.Button ButtonOk; //Button Ok
		protected System.Web.UI.WebControls.DropDownList DropDownListFormats; //Formats
		protected System.Web.UI.WebControls.Button ButtonCancel; //Button Cancel
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The list is filled only on first load; on postback ViewState keeps the items and the
			// selection read by ExecuteCommandOk.
			if(IsPostBack == false)
			{
				InitFormData();
			}
		}

		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		///		Set data to be sent out via Post and close the browser window.
		/// </summary>
		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			this.ExecuteCommandOk();
		}

		/// <summary>
		///		Initializate form.
		/// </summary>
		private void InitFormData() 
		{
			IBusinessService objIBusinessService = BusinessFactory.CreateService();
			IEntityManager objIEntityManager = objIBusinessService.CreateEntityManager(EntityManagerEnum.ExportFormatEntityManager);

			ExportFormatEntity exportFormatMask = (ExportFormatEntity)objIEntityManager.CreateEmptyEntity();
			ExportFormatEntity exportFormatentity = (ExportFormatEntity)objIEntityManager.CreateEmptyEntity();
			FindEntityData findEntityData = new FindEntityData(exportFormatMask, exportFormatentity);

			ExportFormatEntity exportFormatEntityAux = (ExportFormatEntity)objIEntityManager.FindEntity(findEntityData);

			this.DropDownListFormats.DataSource = exportFormatEntityAux.GetTable();
			// Users see Description, while Type is what is posted back as the chosen format.
			this.DropDownListFormats.DataTextField = "Description";
			this.DropDownListFormats.DataValueField = "Type";
			this.DropDownListFormats.DataBind();
		}

		/// <summary>
		///		Set data to be sent out via Post and close the browser window.
		/// </summary>
		private void ExecuteCommandOk()
		{
			PopupDataWriter popupDataWriter = new PopupDataWriter();
			// The data must be committed before the window closes so the opener can read the
			// chosen format.
			popupDataWriter.AddData(ModalPopup.PopupDataEnum.ExportFormat.ToString(), this.DropDownListFormats.SelectedValue);
			popupDataWriter.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}
	}
}
