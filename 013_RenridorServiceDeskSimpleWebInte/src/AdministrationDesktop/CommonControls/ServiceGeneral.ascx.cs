using System;
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// General tab of the service popup (ServiceEdit loads it as ServiceGeneral.ascx): the name,
	/// description and active flag of the service. On save it hands the popup a new service row under
	/// the popup's key, with the type and manager the service had (a new service gets the standard
	/// type and no manager).
	/// </summary>
	public class ServiceGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckBox;

		private enum ViewStateEnum
		{
			ServiceTypeID,
			ServiceManagerID
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				NameLabel.Text = GetLanguageLabel(LanguageLabelEnum.Administration_Service_Name);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.Administration_Service_Description);
				ActiveCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.Administration_Service_Active);
				ViewState[ViewStateEnum.ServiceTypeID.ToString()] = 1L;
				ViewState[ViewStateEnum.ServiceManagerID.ToString()] = 0L;
				ActiveCheckBox.Checked = true;
				PopupBase popupBase = (PopupBase)Page;
				if (popupBase.PopupEntity != null)
				{
					ServiceDataSet.ServiceRow row = ((ServiceEntity)popupBase.PopupEntity).Service[0];
					NameTextBox.Text = row.ServiceName;
					DescriptionTextBox.Text = row.Description;
					ActiveCheckBox.Checked = row.Active;
					ViewState[ViewStateEnum.ServiceTypeID.ToString()] = row.ServiceTypeID;
					ViewState[ViewStateEnum.ServiceManagerID.ToString()] = row.ServiceManagerID;
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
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

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
			ServiceEntity entity = (ServiceEntity)entityManager.CreateEmptyEntity();
			PopupBase popupBase = (PopupBase)Page;
			entity.AddServiceRow(popupBase.PrimaryKey, NameTextBox.Text, (long)ViewState[ViewStateEnum.ServiceTypeID.ToString()], "",
				(long)ViewState[ViewStateEnum.ServiceManagerID.ToString()], "", DescriptionTextBox.Text, ActiveCheckBox.Checked);
			popupBase.PopupEntity = entity;
			popupBase.SaveingPopupEntity = true;
		}
	}
}
