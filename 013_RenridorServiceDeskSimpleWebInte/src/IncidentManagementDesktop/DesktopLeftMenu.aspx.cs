/*
 * Builds the left navigation menu of the incident management desktop. The Init handler first sends
 * users without read access to that desktop to an unauthorized-request page. Page_Load then fills
 * the first fourteen tab labels from language labels and removes tabs by position, depending on
 * licence type, user type and desktop read permissions. Labels are set and tabs removed only on
 * the first request. On postback the page instead emits a script call to reload the selected tab,
 * unless that tab's ID is UserProfile, and every request binds the strip's client onclick to the
 * same script function.
 */
using System;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessProcesses;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for DesktopLeftMenu.
	/// </summary>
	public class DesktopLeftMenu : PageBase
	{
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		protected TabStrip LeftMenuTabStrip;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.TopMenuRight TMR;

		/// <summary>
		/// Starts true on every request and is set to false in Page_Load only when the user type is
		/// Service.
		/// </summary>
		protected bool TargetDefaultContent = true;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//need to see if this user type is just an external user
			//really we should have them be a level 0 agent
			//but this is quicker to put in place and more circumscribed should something go wrong
			Permissions P = this.Permissions;
			if ( UserEntityEnum.Service == P.GetUserType() )
			{
				TargetDefaultContent = false;
			}

			if(!this.IsPostBack )
			{
				// Runs only on the first request; the welcome label and the logged user name are
				// joined with no separator added between them.
				TMR.ContentText =  this.GetLanguageLabel(LanguageLabelEnum.NavigationWelcomeLabel) + BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;

				if( this.LeftMenuTabStrip != null )
				{
					TabStripStyle.SetTabStripStyle(LeftMenuTabStrip);
					// Indexes 0 to 13 must match the tab order in the markup, because every
					// removal below works by position rather than by ID.
					this.LeftMenuTabStrip.Items[0].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationHomeLabel);
					this.LeftMenuTabStrip.Items[1].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationSearchLabel);
					this.LeftMenuTabStrip.Items[2].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationProfilesLabel);
					this.LeftMenuTabStrip.Items[3].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationDepartmentsLabel);
					this.LeftMenuTabStrip.Items[4].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationServicesLabel);
					this.LeftMenuTabStrip.Items[5].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationCategoriesLabel);
					this.LeftMenuTabStrip.Items[6].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationLocationsLabel);
					this.LeftMenuTabStrip.Items[7].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationAssetsLabel);
					this.LeftMenuTabStrip.Items[8].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationSurveysLabel);
					this.LeftMenuTabStrip.Items[9].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationKnowledgeBaseLabel);
					this.LeftMenuTabStrip.Items[10].Text = this.GetLanguageLabel(LanguageLabelEnum.ViewUsersTabHeader);
					this.LeftMenuTabStrip.Items[11].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationAdminLabel);
					this.LeftMenuTabStrip.Items[12].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationLastUsedLabel);
					this.LeftMenuTabStrip.Items[13].Text = this.GetLanguageLabel(LanguageLabelEnum.NavigationReportsLabel);
						
					//if the licence is only for reporting
					if ( LicenseTypeEnum.Reporting ==  BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType )
					{
						//and the user is an external user
						//we only want to show him the surveys and reports tabs
						//all else will go
						if ( UserEntityEnum.Service == P.GetUserType() )
						{
							PermissionsEntry PE = P.Get( ItemsEnum.IncidentManagementDesktop );
							// The licence here is Reporting, so the non-Standard test below is
							// always true and index 10 is always removed. Of the original tabs,
							// only 8 (Surveys) and 13 (Reports) remain.
							this.LeftMenuTabStrip.Items.RemoveAt( 12 );
							this.LeftMenuTabStrip.Items.RemoveAt( 11 );
							PE = P.Get( ItemsEnum.AdministratorDesktop );
							if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
								 ! PE.Read )
							{
								this.LeftMenuTabStrip.Items.RemoveAt( 10 );
							}
							this.LeftMenuTabStrip.Items.RemoveAt( 9 );
							this.LeftMenuTabStrip.Items.RemoveAt( 7 );
							this.LeftMenuTabStrip.Items.RemoveAt( 6 );
							this.LeftMenuTabStrip.Items.RemoveAt( 5 );
							this.LeftMenuTabStrip.Items.RemoveAt( 4 );
							this.LeftMenuTabStrip.Items.RemoveAt( 3 );
							this.LeftMenuTabStrip.Items.RemoveAt( 2 );
							this.LeftMenuTabStrip.Items.RemoveAt( 1 );
							this.LeftMenuTabStrip.Items.RemoveAt( 0 );
						}
						//otherwise inspect the tab permissions
						//and lose the assets tab
						else
						{
							// The non-Standard test is also always true here, so indexes 11 and 10
							// always go, and Assets (7) is always removed. Last Used (12) stays
							// only when the user can read the incident desktop.
							PermissionsEntry PE = P.Get( ItemsEnum.IncidentManagementDesktop );

							if ( ! PE.Read )
							{
								this.LeftMenuTabStrip.Items.RemoveAt( 12 );
							}

							PE = P.Get( ItemsEnum.AdministratorDesktop );

							if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
								! PE.Read )
							{
								this.LeftMenuTabStrip.Items.RemoveAt( 11 );
							}

							PE = P.Get( ItemsEnum.AdministratorDesktop );

							if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
								! PE.Read )
							{
								this.LeftMenuTabStrip.Items.RemoveAt( 10 );
							}

							this.LeftMenuTabStrip.Items.RemoveAt( 7 );
						}
					}
					//otherwise select the external user within the Incident Management.
					else if ( UserEntityEnum.Service == P.GetUserType() )
					{
						// A service user under any other licence keeps tabs 8 and 13, plus 12 with
						// incident desktop read access. Tabs 11 and 10 stay only with a Standard
						// licence and read access to the administrator desktop.
						PermissionsEntry PE = P.Get( ItemsEnum.IncidentManagementDesktop );
						if ( ! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 12 );
						}
						PE = P.Get( ItemsEnum.AdministratorDesktop );
						if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
							! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 11 );
						}
						PE = P.Get( ItemsEnum.AdministratorDesktop );
						if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
							! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 10 );
						}
						this.LeftMenuTabStrip.Items.RemoveAt( 9 );
						this.LeftMenuTabStrip.Items.RemoveAt( 7 );
						this.LeftMenuTabStrip.Items.RemoveAt( 6 );
						this.LeftMenuTabStrip.Items.RemoveAt( 5 );
						this.LeftMenuTabStrip.Items.RemoveAt( 4 );
						this.LeftMenuTabStrip.Items.RemoveAt( 3 );
						this.LeftMenuTabStrip.Items.RemoveAt( 2 );
						this.LeftMenuTabStrip.Items.RemoveAt( 1 );
						this.LeftMenuTabStrip.Items.RemoveAt( 0 );
					}
					else
					{	
						// Other users keep every tab except these three permission-dependent ones,
						// which follow the same tests as above.
						PermissionsEntry PE = P.Get( ItemsEnum.IncidentManagementDesktop );

						if ( ! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 12 );
						}

						PE = P.Get( ItemsEnum.AdministratorDesktop );

						if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
							! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 11 );
						}

						PE = P.Get( ItemsEnum.AdministratorDesktop );

						if ( (LicenseTypeEnum.Standard != BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType) || 
							! PE.Read )
						{
							this.LeftMenuTabStrip.Items.RemoveAt( 10 );
						}
					}
				}
			}
			else
			{
				//leave last used if selected
				if(this.LeftMenuTabStrip.Items[this.LeftMenuTabStrip.SelectedIndex].ID!="UserProfile")
				{
					// The server-side selected index is written into the script, so the client
					// reloads the content of that tab after the postback.
					this.ClientScriptingManager.AddScriptCode("fLoadSelection(" + LeftMenuTabStrip.SelectedIndex + ");");
				}			
			}
		
			// Bound on every request. At click time it reads the client-side strip's
			// selectedIndex, not the server value.
			this.LeftMenuTabStrip.Attributes.Add("onclick", "fLoadSelection(LeftMenuTabStrip.selectedIndex)");
		}


		/// <summary>
		/// InitializeComponent must run before base.OnInit, because base.OnInit raises Init. In the
		/// other order, DesktopLeftMenu_Init would not be attached in time to run.
		/// </summary>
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
			this.Init += new EventHandler(DesktopLeftMenu_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Runs during Init, before Page_Load. Response.Redirect ends the response by default, so
		/// the menu is never built for a user without read access to the incident desktop.
		/// </summary>
		private void DesktopLeftMenu_Init(object sender, EventArgs e)
		{
			PermissionsEntry PE = Permissions.Get(ItemsEnum.IncidentManagementDesktop);
			
			if(!PE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
