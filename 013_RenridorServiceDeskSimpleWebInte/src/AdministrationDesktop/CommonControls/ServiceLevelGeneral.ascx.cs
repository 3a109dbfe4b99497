/*
 * Edits a service level's name, description and default flag inside a popup page. On the first
 * request it fills the fields from the first ServiceLevel row of the page's PopupEntity. When the
 * page raises SaveData, it builds a new one-row entity from the form and hands it back through
 * PopupEntity. Once the check box is ticked it is disabled, so this control can no longer clear
 * it.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class ServiceLevelGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.TextBox DescriptionTextBox;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckBox;

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
				NameLabel.Text = GetLanguageLabel(LanguageLabelEnum.NameLabel);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.Description);
				ActiveCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.ActiveLabel);

                // The hosting page must derive from PopupBase, or this cast throws.
                PopupBase popupBase = (PopupBase)Page;

                if (popupBase.PopupEntity != null)
                {
					ServiceLevelEntity slaEntity = (ServiceLevelEntity)popupBase.PopupEntity;
					NameTextBox.Text = slaEntity.ServiceLevel[0].ServiceLevelName;
					DescriptionTextBox.Text = slaEntity.ServiceLevel[0].Description;
					// The check box is bound to ServiceLevelDefault, not to a field named Active.
					ActiveCheckBox.Checked = slaEntity.ServiceLevel[0].ServiceLevelDefault;
				}
                else
                {
					ActiveCheckBox.Checked = false;
                }
            }

			// This check runs on postbacks too, because the Enabled setting has to be applied
			// again on each request.
			if(ActiveCheckBox.Checked)
			{
				ActiveCheckBox.Enabled = false;
			}
		}
		protected override void OnInit(EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;

			// The control is rebuilt on every request, so both handlers are attached here during
			// Init, before Load runs.
			popupBase.SaveData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);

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
			SaveData();
		}
		private void SaveData()
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
			ServiceLevelEntity entity = (ServiceLevelEntity)entityManager.CreateEmptyEntity();

			PopupBase popupBase = (PopupBase)Page;
			// The row takes the page's PrimaryKey and the current form values. The fourth and
			// fifth arguments are fixed at 1 and an empty string.
			entity.ServiceLevel.AddServiceLevelRow(popupBase.PrimaryKey, NameTextBox.Text, ActiveCheckBox.Checked, 1, "", DescriptionTextBox.Text);

			popupBase.PopupEntity = entity;
			popupBase.SaveingPopupEntity = true;
		}		
		/// <summary>
		/// Repeats the lock from Page_Load once a save has finished, so a box that was saved as
		/// checked stays disabled.
		/// </summary>
		private void PopupBase_SaveCompleted(long lEntityID)
		{
			if(ActiveCheckBox.Checked)
			{
				ActiveCheckBox.Enabled = false;
			}
		}
	}
}
