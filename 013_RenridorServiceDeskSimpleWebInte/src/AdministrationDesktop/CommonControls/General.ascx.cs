/*
 * A settings dashboard control that pairs each administration area with a localized label and a
 * button. Each button's onclick attribute carries a script built by a popup class's
 * BuildShowPopupScript, keyed by a popup type cast to long. Page_Load has no IsPostBack check, so
 * the texts and scripts are set again on every request. The licence type reported by the business
 * service's licence manager decides which entries are shown and which popup type the
 * schedule-related buttons use.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for General.
	/// </summary>
	public class General : ControlBase
	{
		#region Control Declarations

		/// <summary>
		/// Buttons and labels come in pairs, one pair per administration area; no server-side Click
		/// handler is attached to any of them in this class.
		/// </summary>
		protected System.Web.UI.WebControls.Button ViewPropertiesButton;
		protected System.Web.UI.WebControls.Label ViewPropertiesLabel;
		protected System.Web.UI.WebControls.Button LanguageManagementButton;
		protected System.Web.UI.WebControls.Label LanguageManagementLabel;
		protected System.Web.UI.WebControls.Button EmailSettingsButton;
		protected System.Web.UI.WebControls.Label EmailSettingsLabel;
		protected System.Web.UI.WebControls.Button ActiveDirectoryButton;
		protected System.Web.UI.WebControls.Label ActiveDirectoryLabel;
		protected System.Web.UI.WebControls.Button ScheduleButton;
		protected System.Web.UI.WebControls.Label ScheduleLabel;
		protected System.Web.UI.WebControls.Button FileAutomationPropertiesButton;
		protected System.Web.UI.WebControls.Label FileAutomationPropertiesLabel;
		protected System.Web.UI.WebControls.Button LicensingButton;
		protected System.Web.UI.WebControls.Label LicensingLabel;

		#endregion
		#region Page Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			// General properties and language management share GeneralEdit's script builder and
			// differ only in the popup type passed.
			this.ViewPropertiesButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.GeneralProperties);

			this.LanguageManagementButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.LanguageManagement);

			// Email settings and licensing use their own edit classes' script builders, each with
			// that class's ProcessorManager popup type.
			this.EmailSettingsButton.Attributes["onclick"] = EmailSettingsEdit.BuildShowPopupScript((long)EmailSettingsEdit.PopupTypeEnum.ProcessorManager);

			this.LicensingButton.Attributes["onclick"] = LicensingEdit.BuildShowPopupScript((long)LicensingEdit.PopupTypeEnum.ProcessorManager);


			// All seven labels and seven buttons are localized before the licence check, including
			// those the check may hide.
			this.ViewPropertiesLabel.Text		= GetLanguageLabel(LanguageLabelEnum.GeneralPropertiesLabel);
			this.LanguageManagementLabel.Text  = GetLanguageLabel(LanguageLabelEnum.LanguageManagementLabel); 
			this.EmailSettingsLabel.Text		= GetLanguageLabel(LanguageLabelEnum.PopupTitleEmailSettings); 
			this.LicensingLabel.Text			= GetLanguageLabel(LanguageLabelEnum.LicensingLabel); 
			this.ScheduleLabel.Text			= GetLanguageLabel(LanguageLabelEnum.ScheduleLabel); 
			this.ActiveDirectoryLabel.Text		= GetLanguageLabel(LanguageLabelEnum.ActiveDirectoryAccountsPropertiesLabel); 
			this.FileAutomationPropertiesLabel.Text = GetLanguageLabel(LanguageLabelEnum.FileAutomationPropertiesLabel); 
			this.ViewPropertiesButton.Text		= GetLanguageLabel(LanguageLabelEnum.GeneralPropertiesButton);
			this.LanguageManagementButton.Text = GetLanguageLabel(LanguageLabelEnum.LanguageManagementButton); 
			this.EmailSettingsButton.Text		= GetLanguageLabel(LanguageLabelEnum.EmailSettingsButton); 
			this.LicensingButton.Text			= GetLanguageLabel(LanguageLabelEnum.LicensingButton); 
			this.ScheduleButton.Text			= GetLanguageLabel(LanguageLabelEnum.ScheduleButton); 
			this.ActiveDirectoryButton.Text		= GetLanguageLabel(LanguageLabelEnum.ActiveDirectoryAccountsButton); 
			this.FileAutomationPropertiesButton.Text = GetLanguageLabel(LanguageLabelEnum.FileAutomationPropertiesButton); 

			// The service is created here only to read the licence type below.
			IBusinessService service = BusinessFactory.CreateService();

			// The Standard licence, whose settings popup has no directory or file-automation tab,
			// hides the file-automation and Active Directory entries. Its schedule button opens the
			// Schedule popup, while other licences open ScheduledServices.
			if(LicenseTypeEnum.Standard == service.GetLicenceManager().LicenseType)
			{
				// Setting Visible to false keeps these controls out of the rendered page, so the
				// texts set above never reach the browser.
				this.FileAutomationPropertiesButton.Visible = false;
				this.FileAutomationPropertiesLabel.Visible = false;
				this.ActiveDirectoryButton.Visible = false;
				this.ActiveDirectoryLabel.Visible = false;
				this.ScheduleButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.Schedule);			
			}
			else
			{
				// Outside the Standard licence, the Active Directory, schedule and file-automation
				// buttons all get GeneralEdit scripts, with the popup type chosen per button.
				this.ActiveDirectoryButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.Schedule);

				this.ScheduleButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.ScheduledServices);

				this.FileAutomationPropertiesButton.Attributes["onclick"] = GeneralEdit.BuildShowPopupScript((long)GeneralEdit.PopupTypeEnum.FileAutomation);
			}

		}

		#region Web Form Designer generated code
		/// <summary>
		/// Attaching Page_Load in OnInit ensures it is in place before the Load event is raised for
		/// this control.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#endregion

	}
}
