/*
 * Builds the top menu bar of the desktop and popup pages into the skmMenu control MM and turns
 * clicks on its items back into events for the hosting page. Generate clears MM and picks a
 * builder by GeneralMenuType; the popup builders derive enable flags from the logged user's type,
 * the popup's PrimaryKey and the license type, then add File, Action and Help root items in that
 * order. Items either carry a CommandName or a JavascriptCommand that opens a dialog and then
 * calls __doPostBack on MM with a command string. MainMenu_MenuItemClick compares e.CommandName
 * with the private name fields and MenuEventsEnum names and raises the matching event only if
 * someone has subscribed.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls {
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
	using System.Collections;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using JaltaZo;

using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

	/// <summary>
	/// Apart from the new incident and new work order commands and Close, a click does no work
	/// itself; it only raises an event, so saving, deleting and copying happen in whatever the host
	/// page attaches to these events.
	/// </summary>
	public class GeneralMenu : Renridor.ServiceDesk.SimpleWebInterface.ControlBase 
	{
		/// <summary>
		/// Command strings shared by two sides: the builders put them in CommandName or in the
		/// second __doPostBack argument, and MainMenu_MenuItemClick compares e.CommandName against
		/// them. Changing one value changes both sides at once, but each value must stay distinct
		/// from the others and from the MenuEventsEnum member names, or the first matching branch
		/// in the handler wins.
		/// </summary>
		private string _MenuNew = "New";
		private string _MenuNewIncident = "NewIncident";
		private string _MenuNewWorkOrder = "NewWorkOrder";
		private string _MenuSave = "Save";
		private string _MenuSaveClose = "SaveAndClose";
		private string _MenuPrint = "Print";
		private string _MenuExport = "Export";
		private string _MenuClose = "Close";
		private string _MenuDelete = "Delete";
		private string _MenuForceScheduler = "ForceScheduler";
		private string _MenuCopyGroupSettingsFromUser = "MenuCopyGroupSettingsFromUser";
		private string _MenuCopyGroupMembersFromMember = "MenuCopyGroupMembersFromMember";
		private string _MenuUserGuide = "UserGuide";
		private string _MenuCopySettingsFromRole = "CopySettingsFromRole";
		private string _MenuCopyUsersFromGroup = "CopyUsersFromGroup";
		private string _MenuCopySettingsFromSLA = "CopySettingsFromSLA";


		// Submenus
		private enum MenuEventsEnum
		{
			/// <summary>
			/// Member names double as command strings through ToString(), so renaming a member
			/// changes the string written into the postback script and the string the click handler
			/// tests.
			/// </summary>
			Import,
			CreateWorkOrder,
			CopyGroupMembersToBusinessUnit,
			CopySetingsFromIncidentTemplate,
			CopySetingsFromWorkOrderTemplate
		}



		/// <summary>
		/// These events are raised with the menu control MM as their only argument, unlike the
		/// System.EventHandler events below, which receive the click's sender and
		/// MenuItemClickEventArgs.
		/// </summary>
		public event MenuEventHandler Import;
		public event MenuEventHandler CreateWorkOrder;
		public event MenuEventHandler CopyGroupMembersToBusinessUnit;
		public event MenuEventHandler CopySetingsFromIncidentTemplate;
		public event MenuEventHandler CopySetingsFromWorkOrderTemplate;

		/// <summary>
		/// Raised from MainMenu_MenuItemClick with the original sender and event args when the
		/// matching command name arrives and at least one handler is attached.
		/// </summary>
		public event System.EventHandler OnNew;
		public event System.EventHandler OnSave;
		public event System.EventHandler OnSaveAndClose;
		public event System.EventHandler OnPrint;
		public event System.EventHandler OnExport;
		public event System.EventHandler OnClose;
		public event System.EventHandler OnDelete;
		public event System.EventHandler OnForceScheduler;
		public event System.EventHandler OnCopyGroupSettingsFromUser;
		public event System.EventHandler OnCopyUsersFromGroup;
		public event System.EventHandler OnCopyGroupMembersFromGroup;
		public event System.EventHandler OnCopySettingsFromRole;
		public event System.EventHandler OnCopySettingsFromSLA;

		/// <summary>
		/// Menu control every builder appends to through MM.Items; its UniqueID is written into the
		/// __doPostBack calls so that dialog-driven items post back to this control's click event.
		/// </summary>
		protected skmMenu.Menu MM;
		/// <summary>
		/// Leaf items use _cssTopMenuOneItem; root items use _cssTopMenuMain with
		/// _cssTopMenuRootMouseOver on hover.
		/// </summary>
		private const string _cssTopMenuOneItem = "psMI";
		private const string _cssTopMenuMain = "psTopMenuMain";
		private const string _cssTopMenuRootMouseOver = "psTopMenuRootMouseOver";

		/// <summary>
		/// Attached to Load in InitializeComponent but empty, so no menu exists until a caller
		/// invokes Generate or GenerateUserEditMenu.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#region METHODS
		/// <summary>
		/// Entry point for hosting pages: one call rebuilds the whole bar for the given page type.
		/// generalMenuParam is passed on only through the popup branch.
		/// </summary>
		public void Generate(GeneralMenuType generalMenuType, GeneralMenuParam generalMenuParam) 
		{
			// Clearing first means a second call in the same request replaces the bar instead of
			// appending another set of roots.
			MM.Items.Clear();
			// A GeneralMenuType that matches none of these branches leaves MM empty after the
			// Clear above.
			if (GeneralMenuType.RegisterUserPopup == generalMenuType) 
				CreateRegisterUserMenu(generalMenuType);
			else if (GeneralMenuType.UserEditPopup == generalMenuType) 
				GenerateUserEditMenu();	
			else if (
				GeneralMenuType.StandardAdminEditPopup == generalMenuType 
				|| GeneralMenuType.AdminGenericEditPopup == generalMenuType 
				|| GeneralMenuType.AdminGeneralEditPopup == generalMenuType 
				|| GeneralMenuType.AdminLicenSingEditPopup == generalMenuType 
				|| GeneralMenuType.AdminUserImportEditPopup == generalMenuType 
				|| GeneralMenuType.AdminGroupEditPopup == generalMenuType
				|| GeneralMenuType.BusinessUnitEditPopup == generalMenuType
				|| GeneralMenuType.AdminRoleEditPopup == generalMenuType
				|| GeneralMenuType.AdminIncidentCategoryEditPopup == generalMenuType
				|| GeneralMenuType.AdminIncidentOriginEditPopup == generalMenuType
				|| GeneralMenuType.AdminIncidentClousureClasificationEditPopup == generalMenuType
				|| GeneralMenuType.AdminSLAEditPopup == generalMenuType 
				|| GeneralMenuType.IncidentTemplateEditPopup == generalMenuType 
				|| GeneralMenuType.WorkOrderTemplateEditPopup == generalMenuType 
				|| GeneralMenuType.AdminTemplateUserEditPopup == generalMenuType 
				|| GeneralMenuType.IncidentEditPopup == generalMenuType 
				|| GeneralMenuType.ArticleEditPopup == generalMenuType 
				|| GeneralMenuType.WorkOrderEditPopup == generalMenuType
				|| GeneralMenuType.IncidentHistoryEditPopup == generalMenuType
				|| GeneralMenuType.ServiceLevelEditPopup == generalMenuType
				|| GeneralMenuType.SLAEditPopup == generalMenuType
				) 
				CreateAdministrationAndIncidentManagementPopupMenu(generalMenuType, generalMenuParam);
			else if (GeneralMenuType.MainMenu == generalMenuType)
				CreateMainDesktopMenu(generalMenuType);
			else if (GeneralMenuType.PrintPreview == generalMenuType)
				CreatePrintPreviewMenu(generalMenuType);		
		}

		/// <summary>
		/// Starts all four flags at true, lets CalculatePermissionForEnableMenuItem overwrite them,
		/// then builds File, optional Action and Help. Example: a Service user in AdminSLAEditPopup
		/// loses Save (not Administrator or Support) and Actions (not Administrator), so the bar
		/// shows File with only New and Close, then Help.
		/// </summary>
		private void CreateAdministrationAndIncidentManagementPopupMenu(GeneralMenuType generalMenuType, GeneralMenuParam generalMenuParam)
		{
			Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			permissions.GetUserType();
			bool bEnableSave = true;
			bool bEnableActions = true;
			bool bEnableActionDelete = true;
            bool bEnableActionsExcludingDelete = true;

			// The four flags are passed by ref and every one is assigned at the end of the callee,
			// so their starting values here do not survive the call.
			CalculatePermissionForEnableMenuItem(generalMenuType, permissions, ref bEnableSave, ref bEnableActions,ref bEnableActionDelete, ref bEnableActionsExcludingDelete);
			switch (generalMenuType)
			{
				// AdminGenericEditPopup never gets an Action root, whatever the flags say.
				case GeneralMenuType.AdminGenericEditPopup:
					BuildFileMenu(bEnableSave);
					BuildHelpMenu();
					break;

				default:
					BuildFileMenu(bEnableSave);

					// With bEnableActions false no Action root is built at all, so delete is
					// hidden too even when bEnableActionDelete is true.
					if (bEnableActions)
					{
						BuildActionMenu(generalMenuType, generalMenuParam, bEnableActionDelete, bEnableActionsExcludingDelete);
					}
					BuildHelpMenu();
					break;
			}
		}

		/// <summary>
		/// Appends one item per administrable entity to the given submenu, each opening its edit
		/// popup with a key of 0, the same key the delete items treat as a record not yet stored.
		/// Items appear in the order they are added; the user editor depends on the User Create
		/// permission and the role, service, service level, SLA and work order template editors
		/// appear only under a Professional license.
		/// </summary>
		private void HelperBuildAdminMenu(skmMenu.MenuItem menu)
		{
			System.Web.UI.Page page = this.Page;
			Renridor.ServiceDesk.BusinessProcesses.Permissions permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			skmMenu.MenuItem newMenu = null;

			
			// Only the user editor is gated by a permission entry; every other entry here is added
			// for any caller of this helper.
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry userPermissionEntry =  permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.User); 
			if(userPermissionEntry.Create)
			{
				newMenu = new skmMenu.MenuItem();
				newMenu.Text =GetLanguageLabel(LanguageLabelEnum.L0454);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.UserEdit.BuildShowPopupScript(0,0);
				menu.SubItems.Add(newMenu);
				}


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0453);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.GroupEdit.BuildShowPopupScript(0);
			menu.SubItems.Add(newMenu);

			
			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0460);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.BusinessUnitEdit.BuildShowPopupScript(0);
			menu.SubItems.Add(newMenu);


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0461);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.ArticleEdit.BuildShowPopupScript(Renridor.ServiceDesk.BusinessEntities.KnowledgeBaseItemTypeEnum.Article, 0);
			menu.SubItems.Add(newMenu);

			
			// The license manager is queried anew for each check; a non-Professional license skips
			// these four editors.
			if(LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)	
			{
				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0456);
				newMenu.CssClass = _cssTopMenuOneItem;
				// These URLs are relative and start with ../, so they resolve from a page one
				// folder below the site root.
				newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/RoleEdit.aspx", 0, "");
				menu.SubItems.Add(newMenu);
			
				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0458); ;
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/ServiceEdit.aspx", 0, "");
				menu.SubItems.Add(newMenu);

			
				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0459);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/ServiceLevelEdit.aspx", 0, "");
				menu.SubItems.Add(newMenu);

				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0457);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/SLAEdit.aspx", 0, "");
				menu.SubItems.Add(newMenu);

			}


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0482);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/IncidentCategoryEdit.aspx", 0, "");
			menu.SubItems.Add(newMenu);


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0483);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/IncidentOriginEdit.aspx", 0, "");
			menu.SubItems.Add(newMenu);


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0484);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/IncidentClousureClasificationEdit.aspx", 0, "");
			menu.SubItems.Add(newMenu);


			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0463);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/IncidentTemplateEdit.aspx", 0, "");
			menu.SubItems.Add(newMenu);

			// Placed after the incident template editor so the work order template editor, when
			// licensed, is the last entry.
			if(LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)	
			{
				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0464);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/WorkOrderTemplateEdit.aspx", 0, "");
				menu.SubItems.Add(newMenu);
			}
		}


		/// <summary>
		/// Builds the File root: a cascading New submenu, then Save and Save and Close when
		/// bEnableSave is true, then Close, which is always present. Example: a Support user with a
		/// Professional license and WorkOrder Create sees New holding the new incident and new work
		/// order items, but no administration entries.
		/// </summary>
		private void BuildFileMenu(bool bEnableSave)
		{
			System.Web.UI.Page page = this.Page;
			// A fresh Permissions for the logged user, independent of any Permissions object the
			// caller built for another user.
			Renridor.ServiceDesk.BusinessProcesses.Permissions permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			skmMenu.MenuItem file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0451);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			skmMenu.MenuItem newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0452);
			newMenu.CssClass = _cssTopMenuOneItem;
			// The right arrow image marks this entry as opening a further submenu.
			newMenu.RightImage = "../Images/smallarrow_right.gif";
			file.SubItems.Add(newMenu);

			// Kept as a separate reference because newMenu is reused below for the Save items,
			// while the New submenu must still receive its children.
			skmMenu.MenuItem second = newMenu;
			// The new incident item is added for every user type; CreateNewIncidentMenuItem
			// queries the templates this user may see.
			second.SubItems.Add(CreateNewIncidentMenuItem());

			// Only Support and Administrator users get work order creation and the administration
			// entries inside New.
			if (UserEntityEnum.Support == permissions.GetUserType() || UserEntityEnum.Administrator == permissions.GetUserType()) 
			{
				if (Renridor.ServiceDesk.BusinessEntities.LicenseTypeEnum.Professional == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)  
				{
					Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry workOrder_Permission = permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.WorkOrder); 
					if (workOrder_Permission.Create)
						second.SubItems.Add(CreateNewWorkOrderMenuItem());

				}
                
				if (Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Administrator == permissions.GetUserType())
					HelperBuildAdminMenu(second);
			}
            
				

				// These items carry only a CommandName, so the click handler turns them into
				// OnSave and OnSaveAndClose.
				if (bEnableSave)
				{
				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0465);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.CommandName = _MenuSave;
				file.SubItems.Add(newMenu);

				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0466);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.CommandName = _MenuSaveClose;
				file.SubItems.Add(newMenu);
			}
	

			// Close has no condition: the handler raises OnClose and then calls
			// JavascriptHelper.CloseBrowserWindow.
			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0467);
			newMenu.CssClass = _cssTopMenuOneItem;
			newMenu.CommandName = _MenuClose;
			file.SubItems.Add(newMenu);

		}

		/// <summary>
		/// Builds the Action root off the tree and adds it to MM only if it ends up with at least
		/// one item. The first group of items depends on the popup type and
		/// bEnableActionsExcludingDelete; the delete item is added afterwards for the listed types
		/// when bEnableActionDelete is true, with articles handled on their own path.
		/// </summary>
		private void BuildActionMenu(GeneralMenuType generalMenuType,  GeneralMenuParam generalMenuParam, bool bEnableActionDelete, bool bEnableActionsExcludingDelete) 
		{
			System.Web.UI.Page page = this.Page;
			skmMenu.MenuItem newMenu = new skmMenu.MenuItem();
			skmMenu.MenuItem action = new skmMenu.MenuItem();
			action.Text = GetLanguageLabel(LanguageLabelEnum.L0468);
			action.CssClass = _cssTopMenuMain;
			action.MouseOverCssClass = _cssTopMenuRootMouseOver;

			if (bEnableActionsExcludingDelete)
			{
				// Each branch below handles one popup type; types without a branch get no
				// non-delete items.
				if (GeneralMenuType.AdminGeneralEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0470);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Plain CommandName item; the handler raises OnForceScheduler.
					newMenu.CommandName = _MenuForceScheduler;
					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.AdminGroupEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0471);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Opens the group finder dialog and then posts back to MM with
					// _MenuCopyGroupMembersFromMember, which the click handler maps to
					// OnCopyGroupMembersFromGroup.
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindGroup, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ this._MenuCopyGroupMembersFromMember + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.BusinessUnitEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0471);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Uses the same group finder as the group popup, but posts the
					// CopyGroupMembersToBusinessUnit member name, so the handler raises that
					// MenuEventHandler event with MM as the argument.
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindGroup, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ MenuEventsEnum.CopyGroupMembersToBusinessUnit.ToString() + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.AdminUserImportEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0473);
					newMenu.CssClass = _cssTopMenuOneItem;
					// No dialog here; the Import member name goes straight into CommandName and
					// the handler raises Import with MM.
					newMenu.CommandName = MenuEventsEnum.Import.ToString();  
					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.AdminRoleEditPopup == generalMenuType)
				{
					// The copy-settings item needs the popup's key, so it is added only on a
					// PopupBase page whose PrimaryKey is neither 1 nor 2; the
					// copy-users-from-group item below is added either way.
					if (this.Page is Renridor.ServiceDesk.SimpleWebInterface.PopupBase)
					{
	  					Renridor.ServiceDesk.SimpleWebInterface.PopupBase popup = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PopupBase; 
						if (2 != popup.PrimaryKey	&& 1 != popup.PrimaryKey)
						{
							newMenu = new skmMenu.MenuItem();
							// Text is two labels joined with no separator, the same pattern used
							// by the SLA and template copy items.
							newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0474) + GetLanguageLabel(LanguageLabelEnum.L0456);
							newMenu.CssClass = _cssTopMenuOneItem;
							newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
								"", 
								false, 
								0, 
								GeneralFindSingleEntity.DisplayTypeEnum.FindRole, 
								this.Parent)
								+ " __doPostBack('" + MM.UniqueID + "','" 
								+ this._MenuCopySettingsFromRole + "');";

							action.SubItems.Add(newMenu);
						}
					}

					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0471);
					newMenu.CssClass = _cssTopMenuOneItem;
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindGroup, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ this._MenuCopyUsersFromGroup + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.AdminSLAEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0474) + GetLanguageLabel(LanguageLabelEnum.L0457);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Role, SLA and template copy items differ only in the finder DisplayTypeEnum
					// and the command posted afterwards; this one posts _MenuCopySettingsFromSLA,
					// raising OnCopySettingsFromSLA.
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindSLA, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ this._MenuCopySettingsFromSLA + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.IncidentTemplateEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0474) + GetLanguageLabel(LanguageLabelEnum.L0463);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Posts the CopySetingsFromIncidentTemplate member name, so the handler raises
					// that event with MM.
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindIncidentTemplate, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ MenuEventsEnum.CopySetingsFromIncidentTemplate.ToString() + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.WorkOrderTemplateEditPopup == generalMenuType)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0474) + GetLanguageLabel(LanguageLabelEnum.L0464);
					newMenu.CssClass = _cssTopMenuOneItem;
					// Posts the CopySetingsFromWorkOrderTemplate member name, so the handler
					// raises that event with MM.
					newMenu.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
						"", 
						false, 
						0, 
						GeneralFindSingleEntity.DisplayTypeEnum.FindWorkOrderTemplate, 
						this.Parent)
						+ " __doPostBack('" + MM.UniqueID + "','" 
						+ MenuEventsEnum.CopySetingsFromWorkOrderTemplate.ToString() + "');";

					action.SubItems.Add(newMenu);
				}
				else if (GeneralMenuType.IncidentEditPopup == generalMenuType)
				{
					// Under a Professional license the incident popup reuses the new work order
					// item, including its template lookup, and only replaces its text; the
					// WorkOrder Create permission is not checked on this path.
					if (Renridor.ServiceDesk.BusinessEntities.LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)
					{
						newMenu = this.CreateNewWorkOrderMenuItem();
						newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0504);
						action.SubItems.Add(newMenu);
					}
				}
			}			


			// Types in this list get a delete item when bEnableActionDelete allows it;
			// ArticleEditPopup gets its own below, and any other type, such as the general,
			// licensing, user import or incident history popups, never shows delete.
			if (GeneralMenuType.StandardAdminEditPopup == generalMenuType
				|| GeneralMenuType.AdminGroupEditPopup == generalMenuType 
				|| GeneralMenuType.BusinessUnitEditPopup == generalMenuType 
				|| GeneralMenuType.AdminRoleEditPopup == generalMenuType 
				|| GeneralMenuType.AdminSLAEditPopup == generalMenuType 
				|| GeneralMenuType.IncidentTemplateEditPopup == generalMenuType 
				|| GeneralMenuType.WorkOrderTemplateEditPopup == generalMenuType 
				|| GeneralMenuType.IncidentEditPopup == generalMenuType 
				|| GeneralMenuType.WorkOrderEditPopup == generalMenuType
				|| GeneralMenuType.ServiceLevelEditPopup == generalMenuType
				|| GeneralMenuType.SLAEditPopup == generalMenuType
				) 
			{
				if (bEnableActionDelete)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0469);
					newMenu.CssClass = _cssTopMenuOneItem;
					
					// This path requires the page to be a PopupBase, since PrimaryKey is read from
					// the cast result without a type check.
					Renridor.ServiceDesk.SimpleWebInterface.PopupBase popup = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PopupBase;
					// A key of 0 means there is no stored record, so delete just closes the
					// window; otherwise a confirmation popup is shown and MM is posted back with
					// _MenuDelete, which raises OnDelete.
					if (0 != popup.PrimaryKey)
						newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
							GetLanguageLabel(LanguageLabelEnum.L0633),
							GetLanguageLabel(LanguageLabelEnum.L0634),
							this.MM.ID,
							this.Parent)
							+ " __doPostBack('" + this.MM.UniqueID + "','" + _MenuDelete + "');";
					else
						newMenu.JavascriptCommand = "window.close();";

					action.SubItems.Add(newMenu);
				}
			}

			// Articles load the knowledge base item by its key so the confirmation text can depend
			// on the item's type.
			if (GeneralMenuType.ArticleEditPopup == generalMenuType)
			{
				if (bEnableActionDelete)
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0469);
					newMenu.CssClass = _cssTopMenuOneItem;

					Renridor.ServiceDesk.SimpleWebInterface.PopupBase popup = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PopupBase;
					// As above, key 0 closes the window instead of deleting.
					if (0 != popup.PrimaryKey)
					{
						ArrayList pks = new ArrayList();
						pks.Add(popup.PrimaryKey);
						IEntityManager entityManager = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.KnowledgeBaseItemEntityManager);
						KnowledgeBaseItemEntity entity = entityManager.FindEntity(pks) as KnowledgeBaseItemEntity;
						// The entity is read as a KnowledgeBaseItemDataSet and its first
						// KnowledgeBaseItem row is used, so the lookup must return a row. Type ID
						// 2 selects one pair of labels and any other ID the other pair; both end
						// with the same _MenuDelete postback.
						if(2 ==((Renridor.ServiceDesk.BusinessEntities.KnowledgeBaseItemDataSet)entity).KnowledgeBaseItem[0].KnowledgeBaseItemTypeID )
							newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
								GetLanguageLabel(LanguageLabelEnum.L0469)+GetLanguageLabel(LanguageLabelEnum.L0462),
								GetLanguageLabel(LanguageLabelEnum.L0594),
								this.MM.ID,
								this.Parent)
								+ " __doPostBack('" + this.MM.UniqueID + "','" + _MenuDelete + "');";
						else
							newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
								GetLanguageLabel(LanguageLabelEnum.L0469)+GetLanguageLabel(LanguageLabelEnum.L0461),
								GetLanguageLabel(LanguageLabelEnum.L0593),
								this.MM.ID,
								this.Parent)
								+ " __doPostBack('" + this.MM.UniqueID + "','" + _MenuDelete + "');";



					}
					else
						newMenu.JavascriptCommand = "window.close();";

					action.SubItems.Add(newMenu);
				}
			}

			// An Action root with no items would render as an empty heading, so it is left out.
			if(action.SubItems.Count > 0) 
			{
				MM.Items.Add(action);
			}

		}

		/// <summary>
		/// Help root with a user guide link opened in a new browser window and an entry that opens
		/// the about popup through JavaScript.
		/// </summary>
		private void BuildHelpMenu() 
		{
			System.Web.UI.Page page = this.Page;
			skmMenu.MenuItem newMenu = new skmMenu.MenuItem();
			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0476);
			newMenu.CssClass = _cssTopMenuMain;
			newMenu.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(newMenu);

			skmMenu.MenuItem item = new skmMenu.MenuItem();

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0478);

			if(LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)	
				item.Url = "../Help/RenridorHelpDeskUserGuide.pdf";
			else
				item.Url = "../Help/RenridorHelpDeskUserGuide.pdf";

			// Target _blank makes the guide open in a separate window instead of replacing the
			// popup.
			item.Target = "_blank";
			item.CssClass = _cssTopMenuOneItem;
			// The click handler has no branch for _MenuUserGuide, so if this item posts back
			// nothing is raised.
			item.CommandName = _MenuUserGuide;
			newMenu.SubItems.Add(item);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0479);
			item.CssClass = _cssTopMenuOneItem;
			item.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AboutPopup.BuildShowPopupScript();
			newMenu.SubItems.Add(item);
		}

		/// <summary>
		/// Fixed bar for the registration popup with no permission or license checks: File with
		/// Save and Close, then Help with only the about entry.
		/// </summary>
		private void CreateRegisterUserMenu(GeneralMenuType generalMenuType) 
		{
			skmMenu.MenuItem file = new skmMenu.MenuItem();
	
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0451);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			skmMenu.MenuItem item = new skmMenu.MenuItem();
			// Uses a different label from the Save item in BuildFileMenu but the same _MenuSave
			// command, so the host still gets OnSave.
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0505);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuSave;
			file.SubItems.Add(item);


			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0467);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuClose;
			file.SubItems.Add(item);

			file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0476);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0479);
			item.CssClass = _cssTopMenuOneItem;
			item.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AboutPopup.BuildShowPopupScript();
			file.SubItems.Add(item);
		}

		/// <summary>
		/// Each call queries the data store, so every build of a bar containing New runs this
		/// lookup. Exactly one template visible to the logged user opens IncidentEdit directly with
		/// that template's ID; zero or several open the template selection popup. Example: one
		/// template with ID 7 gives IncidentEdit.BuildShowPopupScript(0, 7, 0), while three
		/// templates give SelectIncidentTemplatePopup.
		/// </summary>
		private skmMenu.MenuItem CreateNewIncidentMenuItem() 
		{
			IEntityManager incidentTemplateEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

			// Two empty entities, each holding one row created with an empty string, are passed as
			// the two arguments of FindEntityData.
			IncidentTemplateEntity findTemplateEntity = incidentTemplateEntityManager.CreateEmptyEntity()as IncidentTemplateEntity;

			findTemplateEntity.AddIncidentTemplateRow(string.Empty);

			IncidentTemplateEntity findResultTemplateEntity = incidentTemplateEntityManager.CreateEmptyEntity()as IncidentTemplateEntity;

			findResultTemplateEntity.AddIncidentTemplateRow(string.Empty);

            Renridor.ServiceDesk.BusinessEntities.FindEntityData findFindEntityData =
                new Renridor.ServiceDesk.BusinessEntities.FindEntityData(findTemplateEntity, findResultTemplateEntity);

            // Limits the search to templates viewable by the logged user's ID and combines the
            // inner conditions with And.
            findFindEntityData.FindFilter.Add(Renridor.ServiceDesk.BusinessEntities.enumFindEntity.ViewableIncidentTemplates, BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);
            findFindEntityData.FindFilter.Add(Renridor.ServiceDesk.BusinessEntities.enumFindEntity.InnerEntityOperator, Renridor.ServiceDesk.BusinessEntities.enumLogicalOperator.And);
			IncidentTemplateEntity templateEntity = incidentTemplateEntityManager.FindEntity(findFindEntityData) as IncidentTemplateEntity;

			skmMenu.MenuItem newIncidentItem = new skmMenu.MenuItem();

			// Only a count of exactly one skips the chooser; an empty result also goes to the
			// selection popup.
			if (1 == templateEntity.IncidentTemplate.Rows.Count) 
			{
				newIncidentItem.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.IncidentEdit.BuildShowPopupScript(
					0, 
					templateEntity.IncidentTemplate[0].IncidentTemplateID, 
					0);  
			} 
			else 
			{
				newIncidentItem.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectIncidentTemplatePopup.BuildShowPopupScript();
			}


			newIncidentItem.Text =GetLanguageLabel(LanguageLabelEnum.L0480);
			newIncidentItem.CssClass = _cssTopMenuOneItem;
			return newIncidentItem;
		}

		/// <summary>
		/// Same pattern as CreateNewIncidentMenuItem for work order templates, except that no
		/// FindFilter entries are added. One matching template opens WorkOrderEdit with that
		/// template's ID; any other count opens SelectWorkOrderTemplatePopup with an empty
		/// argument.
		/// </summary>
		private skmMenu.MenuItem CreateNewWorkOrderMenuItem() 
		{
			IEntityManager wotEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);

			WorkOrderTemplateEntity findTemplateEntity = wotEntityManager.CreateEmptyEntity()as WorkOrderTemplateEntity;

			findTemplateEntity.AddWorkOrderTemplateRow(string.Empty);

			WorkOrderTemplateEntity findResultTemplateEntity = wotEntityManager.CreateEmptyEntity()as WorkOrderTemplateEntity;

			findResultTemplateEntity.AddWorkOrderTemplateRow(string.Empty);

			WorkOrderTemplateEntity wotEntity = wotEntityManager.FindEntity(new Renridor.ServiceDesk.BusinessEntities.FindEntityData(findTemplateEntity, findResultTemplateEntity)) as WorkOrderTemplateEntity;

			skmMenu.MenuItem newWorkOrderItem = new skmMenu.MenuItem();

			if (1 == wotEntity.WorkOrderTemplate.Rows.Count) 
			{
				newWorkOrderItem.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.WorkOrderEdit.BuildShowPopupScript(
					0, 
					wotEntity.WorkOrderTemplate[0].WorkOrderTemplateID);  
			} 
			else 
			{
				newWorkOrderItem.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectWorkOrderTemplatePopup.BuildShowPopupScript("");
			}


			newWorkOrderItem.Text = GetLanguageLabel(LanguageLabelEnum.L0455);
			newWorkOrderItem.CssClass = _cssTopMenuOneItem;
			return newWorkOrderItem;

		}

		/// <summary>
		/// Builds the bar for the user edit popup with its own rules instead of
		/// CalculatePermissionForEnableMenuItem. It needs a PopupBase page, because it loads the
		/// edited user by popup.PrimaryKey to learn that user's type. An Administrator can always
		/// save and gets every action unless editing their own record; a Support user gets
		/// everything for a new record (key 0) or a Service user, can save only their own record,
		/// and gets nothing on any other; every other type gets neither Save nor actions.
		/// </summary>
		public void GenerateUserEditMenu() 
		{
			Renridor.ServiceDesk.SimpleWebInterface.PopupBase popup = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PopupBase;

			skmMenu.MenuItem newMenu;
			// Cleared again here because this method is public and can be called directly, not
			// only through Generate.
			MM.Items.Clear();

			Renridor.ServiceDesk.BusinessProcesses.Permissions permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum loggedUserType = permissions.GetUserType();

			IEntityManager entityManager = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
			ArrayList pks = new ArrayList();
			pks.Add(popup.PrimaryKey);
			UserEntity userEntity = entityManager.FindEntity(pks) as UserEntity;

			// From here permissions describes the edited user; loggedUserType was captured
			// earlier, and BuildFileMenu builds its own Permissions for the logged user, so
			// neither is affected.
			permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(userEntity);
			UserEntityEnum userType = permissions.GetUserType();

			bool bEnableSave = false;
			bool bEnableActions = false;
			bool bEnableActionDelete = false;
			bool bEnableActionExcludingDelete = false;
			// True when the popup shows the logged user's own record.
			bool bequal = (popup.PrimaryKey == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);

			if (UserEntityEnum.Administrator == loggedUserType)
			{
				bEnableSave = true;
				if (!bequal)
				{
					bEnableActionExcludingDelete = true;
					bEnableActionDelete = true;
					bEnableActions = true;
				}
			}
			else if (UserEntityEnum.Support == loggedUserType)
			{
				if (0 == popup.PrimaryKey || UserEntityEnum.Service == userType)
				{
					bEnableSave = true;
					bEnableActionDelete = true;
					bEnableActions = true;
					bEnableActionExcludingDelete = true;
				}
				else if (bequal)
					bEnableSave = true;
			}

			// Roots are added in order File, then Action if it has items, then Help.
			BuildFileMenu(bEnableSave);

			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0468);
			newMenu.CssClass = _cssTopMenuMain;
			newMenu.MouseOverCssClass = _cssTopMenuRootMouseOver;

			// action is reused for each item added to the Action root held in newMenu.
			skmMenu.MenuItem action = null;


			if (bEnableActionExcludingDelete)
			{
				action = new skmMenu.MenuItem();
				action.Text = GetLanguageLabel(LanguageLabelEnum.L0474) + GetLanguageLabel(LanguageLabelEnum.L0454);
				action.CssClass = _cssTopMenuOneItem;
				// Opens the user finder and then posts _MenuCopyGroupSettingsFromUser, which
				// raises OnCopyGroupSettingsFromUser.
				action.JavascriptCommand = GeneralFindSingleEntity.BuildShowPopupScript(
					"", 
					false, 
					0, 
					GeneralFindSingleEntity.DisplayTypeEnum.FindUser, 
					this.Parent)
					+ " __doPostBack('" + MM.UniqueID + "','" + this._MenuCopyGroupSettingsFromUser + "');";

				newMenu.SubItems.Add(action);
			}


			if (bEnableActions)
			{
				action = new skmMenu.MenuItem();
				action.Text = GetLanguageLabel(LanguageLabelEnum.L0506);
				action.CssClass = _cssTopMenuOneItem;
				// Passes the edited user's key as a UserID=<key> argument to the incident template
				// selection popup; for key 15 the argument is UserID=15.
				action.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.SelectIncidentTemplatePopup.BuildShowPopupScript(
					string.Concat("UserID=",popup.PrimaryKey));
				newMenu.SubItems.Add(action);
			}


			if (bEnableActionDelete)
			{
				action = new skmMenu.MenuItem();
				action.Text = GetLanguageLabel(LanguageLabelEnum.L0469);
				action.CssClass = _cssTopMenuOneItem;
				// Same rule as the other delete items: key 0 closes the window, any other key asks
				// for confirmation and posts _MenuDelete.
				if (0 != popup.PrimaryKey)
					action.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.ConfirmationPopup.BuildShowPopupScript(
						GetLanguageLabel(LanguageLabelEnum.L0633),
						GetLanguageLabel(LanguageLabelEnum.L0634),
						this.MM.ID,
						this.Parent)
						+ " __doPostBack('" + this.MM.UniqueID + "','" + _MenuDelete + "');";
				else
					action.JavascriptCommand = "window.close();";

				newMenu.SubItems.Add(action);
			}


			if(newMenu.SubItems.Count > 0) 
			{
				MM.Items.Add(newMenu);
			}

			BuildHelpMenu();
		}

		/// <summary>
		/// Bar for the main desktop with four roots in order: one holding the new items, one
		/// holding a logout link, one holding the advanced incident search, and Help. Support and
		/// Administrator users also get work order and article creation, and Administrators a
		/// cascading administration submenu filled by HelperBuildAdminMenu.
		/// </summary>
		private void CreateMainDesktopMenu(GeneralMenuType generalMenuType) 
		{
			System.Web.UI.Page page = this.Page;
			Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum loggedUserType = permissions.GetUserType();

			skmMenu.MenuItem file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0452);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			// The new incident item is the only new item every user type receives.
			skmMenu.MenuItem newMenu = CreateNewIncidentMenuItem();
			file.SubItems.Add(newMenu);

			if (UserEntityEnum.Support == loggedUserType || UserEntityEnum.Administrator == loggedUserType) 
			{
				PermissionsEntry workOrder_Permission = null;
				if (Renridor.ServiceDesk.BusinessEntities.LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					workOrder_Permission = permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.WorkOrder); 
					if (workOrder_Permission.Create) 
					{
						newMenu = CreateNewWorkOrderMenuItem();
						file.SubItems.Add(newMenu);
					}
				}

				// The same variable now holds the KnowledgeBaseDesktop_Editing entry, and the
				// article item depends on its Read flag, not Create.
				workOrder_Permission = permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop_Editing); 
				if (workOrder_Permission.Read) 
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0461);
					newMenu.CssClass = _cssTopMenuOneItem;
					newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.ArticleEdit.BuildShowPopupScript(Renridor.ServiceDesk.BusinessEntities.KnowledgeBaseItemTypeEnum.Article, 0);
					file.SubItems.Add(newMenu);
				}

				if (UserEntityEnum.Administrator == loggedUserType) 
				{
					newMenu = new skmMenu.MenuItem();
					newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0481);
					newMenu.CssClass = _cssTopMenuOneItem;
					newMenu.RightImage = "../Images/smallarrow_right.gif";

					file.SubItems.Add(newMenu);
					// file is rebound to the new submenu so the administration entries go inside
					// it; it is reassigned to a fresh root below, so later roots are unaffected.
					file = newMenu;
					if (Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Administrator == loggedUserType)
						HelperBuildAdminMenu(file);
					else
					{
						PermissionsEntry user_Permission = permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.User); 
						if (user_Permission.Create) 
						{
							newMenu = new skmMenu.MenuItem();
							newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0454);
							newMenu.CssClass = _cssTopMenuOneItem;
							// This URL has no leading ../, unlike the URLs HelperBuildAdminMenu
							// uses.
							newMenu.JavascriptCommand = JavascriptHelper.BuildShowPopupScript("AdministrationDesktop/UserEdit.aspx", 0, "");
							file.SubItems.Add(newMenu);
						}
					}
				}
			}

			file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0454);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0507);
			newMenu.CssClass = _cssTopMenuOneItem;
			// Plain URL item: the browser navigates to the login page with LogOut=true instead of
			// posting back.
			newMenu.Url = "../LogIn.aspx?LogOut=true";
			file.SubItems.Add(newMenu);

			file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0498);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			newMenu = new skmMenu.MenuItem();
			newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0508);
			newMenu.CssClass = _cssTopMenuOneItem;
			// Opens the advanced incident search dialog directly; nothing is posted back to MM.
			newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.IncidentAdvancedSearchPopup.BuildShowPopupScript();
			file.SubItems.Add(newMenu);

			{
				// Same Help root as BuildHelpMenu, built inline; here the user guide item has no
				// CommandName.
				file = new skmMenu.MenuItem();
				file.Text = GetLanguageLabel(LanguageLabelEnum.L0476);
				file.CssClass = _cssTopMenuMain;
				file.MouseOverCssClass = _cssTopMenuRootMouseOver;
				MM.Items.Add(file);

				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0478);

				if(LicenseTypeEnum.Professional  == Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetLicenceManager().LicenseType)	
					newMenu.Url = "../Help/RenridorHelpDeskUserGuide.pdf";
				else
					newMenu.Url = "../Help/RenridorHelpDeskUserGuide.pdf";

				newMenu.Target = "_blank";
				newMenu.CssClass = _cssTopMenuOneItem;
				file.SubItems.Add(newMenu);

				newMenu = new skmMenu.MenuItem();
				newMenu.Text = GetLanguageLabel(LanguageLabelEnum.L0479);
				newMenu.CssClass = _cssTopMenuOneItem;
				newMenu.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AboutPopup.BuildShowPopupScript();
				file.SubItems.Add(newMenu);
			}


		}

		/// <summary>
		/// Bar for print preview pages: File with Print and Close, then Help with the about entry.
		/// The Print item carries both the window.print() script and the _MenuPrint command, which
		/// the click handler maps to OnPrint.
		/// </summary>
		private void CreatePrintPreviewMenu(GeneralMenuType generalMenuType) 
		{
			skmMenu.MenuItem file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0451);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			skmMenu.MenuItem item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0501);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuPrint;
			item.JavascriptCommand = "window.print();";
			file.SubItems.Add(item);


			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0467);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuClose;
			file.SubItems.Add(item);

			file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0476);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0479);
			item.CssClass = _cssTopMenuOneItem;
			item.JavascriptCommand = Renridor.ServiceDesk.SimpleWebInterface.AboutPopup.BuildShowPopupScript();
			file.SubItems.Add(item);
		}

		/// <summary>
		/// Same as the print preview bar except that Help holds three entries, the first two of
		/// which have no command, URL or script. The param argument is not read.
		/// </summary>
		private void CreateReportPreviewMenu(GeneralMenuType generalMenuType, object param) 
		{
			skmMenu.MenuItem file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0451);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			skmMenu.MenuItem item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0501);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuPrint;
			item.JavascriptCommand = "window.print();";
			file.SubItems.Add(item);


			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0467);
			item.CssClass = _cssTopMenuOneItem;
			item.CommandName = _MenuClose;
			file.SubItems.Add(item);

			file = new skmMenu.MenuItem();
			file.Text = GetLanguageLabel(LanguageLabelEnum.L0476);
			file.CssClass = _cssTopMenuMain;
			file.MouseOverCssClass = _cssTopMenuRootMouseOver;
			MM.Items.Add(file);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0500);
			item.CssClass = _cssTopMenuOneItem;
			file.SubItems.Add(item);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0477);
			item.CssClass = _cssTopMenuOneItem;
			file.SubItems.Add(item);

			item = new skmMenu.MenuItem();
			item.Text = GetLanguageLabel(LanguageLabelEnum.L0479);
			item.CssClass = _cssTopMenuOneItem;
			file.SubItems.Add(item);
		}

		#endregion

		/// <summary>
		/// Attaches MM's click handler and the Load handler before base.OnInit raises Init, so both
		/// are in place before postback events are dispatched later in the page cycle.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
            // CODEGEN: Esta llamada es requerida por el diseñador de Web Forms ASP.NET.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.MM.MenuItemClick += new skmMenu.MenuItemClickedEventHandler(this.MainMenu_MenuItemClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#region Events






		/// <summary>
		/// Dispatches a posted command by comparing e.CommandName with each known name in turn;
		/// every branch raises its event only when it has subscribers, and a name with no branch is
		/// ignored. The new incident and new work order branches and Close are the only ones that
		/// act without a subscriber.
		/// </summary>
		private void MainMenu_MenuItemClick(object sender, skmMenu.MenuItemClickEventArgs e)
		{

			string commandName = e.CommandName;
			if (_MenuNew == commandName) 
			{
				if (null != OnNew) 
				{
					OnNew(sender, e);
				}
			}
			else if (_MenuNewIncident == commandName)
			{
				// Reads the template ID chosen in the finder dialog for this control; 0 means
				// nothing was chosen and nothing is written.
				long IncidentTemplateID = GeneralFindSingleEntity.ReadDataIfAvailable(this.UniqueID, GeneralFindSingleEntity.DisplayTypeEnum.FindIncidentTemplate, this);
				if (0 != IncidentTemplateID)
				{
					// Writes a raw script block into the response that opens IncidentEdit with the
					// chosen template. Example: ID 12 gives the URL
					// ../IncidentManagementDesktop/IncidentEdit.aspx?IncidentTemplateID=12, the
					// parameter name coming from the enum member's ToString().
					System.Web.HttpContext.Current.Response.Write("<script language=\"javascript\">\n");
					System.Web.HttpContext.Current.Response.Write(
						JavascriptHelper.BuildShowPopupScript("../IncidentManagementDesktop/IncidentEdit.aspx?"
						+ Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.IncidentGeneral.ParameteresEnum.IncidentTemplateID.ToString() + "=" + IncidentTemplateID));
					System.Web.HttpContext.Current.Response.Write("</script>\n");
				}

			} 
			else if (_MenuNewWorkOrder == commandName)
			{			
				// Same flow as the new incident branch, using the work order template finder and
				// WorkOrderEdit with WorkOrderTemplateID=<id>.
				long WorkOrderTemplateID = GeneralFindSingleEntity.ReadDataIfAvailable(this.UniqueID, GeneralFindSingleEntity.DisplayTypeEnum.FindWorkOrderTemplate, this);
				if (0 != WorkOrderTemplateID)
				{
					System.Web.HttpContext.Current.Response.Write("<script language=\"javascript\">\n");
					System.Web.HttpContext.Current.Response.Write(
						JavascriptHelper.BuildShowPopupScript("../IncidentManagementDesktop/WorkOrderEdit.aspx?"
						+ Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.WorkOrderGeneral.PopupParameteresEnum.WorkOrderTemplateID.ToString() + "=" + WorkOrderTemplateID));
					System.Web.HttpContext.Current.Response.Write("</script>\n");
				}

			}
			else if (_MenuSaveClose == commandName) 
			{
				if (null != OnSaveAndClose) 
				{
					OnSaveAndClose(sender, e);
				}
			} 
			else if (_MenuPrint == commandName) 
			{
				if (null != OnPrint) 
				{
					OnPrint(sender, e);
				}
			} 
			else if (_MenuExport == commandName) 
			{
				if (null != OnExport) 
				{
					OnExport(sender, e);
				}
			} 
			else if (MenuEventsEnum.CreateWorkOrder.ToString() == commandName) 
			{
				if (null != CreateWorkOrder) 
				{
					// The MenuEventHandler events get MM as their argument, not the sender and
					// event args of the click.
					CreateWorkOrder (MM);
				}
			} 
			else if (MenuEventsEnum.CopyGroupMembersToBusinessUnit.ToString() == commandName) 
			{
				if (null != CopyGroupMembersToBusinessUnit) 
				{
					CopyGroupMembersToBusinessUnit(MM);
				}
			} 
			else if (_MenuSave == commandName) 
			{
				if (null != OnSave) 
				{
					OnSave(sender, e);
				}
			} 
			else if (_MenuDelete == commandName)
			{
				if (null != OnDelete) 
				{
					OnDelete(sender, e);
				}

			}
			else if (_MenuForceScheduler == commandName)
			{
				if (null != OnForceScheduler) 
				{
					OnForceScheduler(sender, e);
				}
			}
			else if (_MenuCopyGroupMembersFromMember == commandName)
			{
				if (null != OnCopyGroupMembersFromGroup) 
				{
					OnCopyGroupMembersFromGroup(sender, e);
				}
			}
			else if (_MenuCopyUsersFromGroup == commandName)
			{
				if (null != OnCopyUsersFromGroup) 
				{
					OnCopyUsersFromGroup(sender, e);
				}
			}
			else if (_MenuCopyGroupSettingsFromUser  == commandName)
			{
				if (null != OnCopyGroupSettingsFromUser) 
				{
					OnCopyGroupSettingsFromUser(sender, e);
				}
			}
			else if (this._MenuCopySettingsFromRole == commandName)
			{
				if (null != OnCopySettingsFromRole) 
				{
					OnCopySettingsFromRole(sender, e);
				}			
			}
			else if (this._MenuCopySettingsFromSLA == commandName)
			{
				if (null != OnCopySettingsFromSLA) 
				{
					OnCopySettingsFromSLA(sender, e);
				}			
			}
			else if (MenuEventsEnum.CopySetingsFromIncidentTemplate.ToString () == commandName)
			{
				if (null != CopySetingsFromIncidentTemplate) 
				{
					this.CopySetingsFromIncidentTemplate (this.MM);
				}			
			}
			else if (MenuEventsEnum.CopySetingsFromWorkOrderTemplate.ToString () == commandName)
			{
				if (null != CopySetingsFromWorkOrderTemplate) 
				{
					this.CopySetingsFromWorkOrderTemplate (this.MM);
				}			
			}
			else if (MenuEventsEnum.Import.ToString () == commandName)
			{
				if (null != Import) 
				{
					this.Import (this.MM);
				}			
			}
			else if (_MenuClose == commandName) 
			{
				// OnClose subscribers run first, so their server-side work happens in this request
				// before JavascriptHelper.CloseBrowserWindow is called, which happens even when no
				// one subscribed.
				if (null != OnClose) 
				{
					OnClose(sender, e);
				}				
				JavascriptHelper.CloseBrowserWindow();
			} 

		}




		#endregion

	
		#region internal methods
		/// <summary>
		/// Sets four "affected" flags, all starting false, and maps each to an output: logged user
		/// to Save, action to Actions, delete to Delete and edit popup to the non-delete actions. A
		/// baseline first removes Save from users who are neither Administrator nor Support outside
		/// the incident popup, and from everyone in the user import and incident history popups;
		/// per-type rules then apply only on PopupBase pages. Example: an Administrator in
		/// AdminRoleEditPopup with key 2 gets Save, Actions and non-delete actions but no Delete.
		/// </summary>
		private void CalculatePermissionForEnableMenuItem(GeneralMenuType generalMenuType, Renridor.ServiceDesk.BusinessProcesses.Permissions permissions, ref bool bEnableSave, ref bool bEnableActions, ref bool bEnableActionDelete, ref bool bEnableActionsExcludingDelete)
		{
			UserEntityEnum loggedUserType = permissions.GetUserType();
			bool bAffectedByLoggedUser = false;

			// The else-if branches are reached only for Administrator or Support users or in the
			// incident popup, because every other case is caught here.
			if (UserEntityEnum.Administrator != loggedUserType 
				&& UserEntityEnum.Support != loggedUserType
				&& GeneralMenuType.IncidentEditPopup != generalMenuType)  //incident has different permissions
			{
				bAffectedByLoggedUser = true;
			}
			else if (GeneralMenuType.AdminUserImportEditPopup == generalMenuType)
			{
				bAffectedByLoggedUser = true;
			}
			else if (GeneralMenuType.IncidentHistoryEditPopup == generalMenuType)
			{
				bAffectedByLoggedUser = true;
			}

			bool bAffectedByEditPopup = false;
			bool bAffectedByDelete = false;
			bool bAffectedByAction = false;

			if (this.Page is Renridor.ServiceDesk.SimpleWebInterface.PopupBase)
			{
				Renridor.ServiceDesk.SimpleWebInterface.PopupBase popup = this.Page as Renridor.ServiceDesk.SimpleWebInterface.PopupBase;
				if (GeneralMenuType.UserEditPopup == generalMenuType)
				{
					// In the user popup, key 1 blocks actions and Save for everyone, key 2 blocks
					// actions for everyone and Save for non-Administrators; then Support users
					// lose actions and Service users lose actions and Save whatever the key.
					if (1 == popup.PrimaryKey)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (2 == popup.PrimaryKey)
					{
						if (UserEntityEnum.Administrator != loggedUserType)
						{
							bAffectedByLoggedUser = true;
							bAffectedByAction = true;
						}
						else
						{
							bAffectedByAction = true;
						}
					}

					 
					 
					IEntityManager entityManager = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
					ArrayList pks = new ArrayList();
					pks.Add(popup.PrimaryKey);

					if (UserEntityEnum.Support == loggedUserType)
					{
						bAffectedByAction = true;
					}
					else if ( UserEntityEnum.Service ==loggedUserType )
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}

				}
				else if (GeneralMenuType.AdminGroupEditPopup == generalMenuType)
				{
					// Keys 1 and 2 block Save and all actions; key 3 only blocks delete; any other
					// key blocks Save and actions for non-Administrators. The business unit popup
					// below follows the same rules.
					if (1 == popup.PrimaryKey || 2 == popup.PrimaryKey)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (3 == popup.PrimaryKey)
					{
						bAffectedByDelete = true;
					}
					else if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (UserEntityEnum.Support == loggedUserType)
					{
						bAffectedByEditPopup = true;
					}

				}
				else if (GeneralMenuType.BusinessUnitEditPopup == generalMenuType)
				{
					if (1 == popup.PrimaryKey || 2 == popup.PrimaryKey)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (3 == popup.PrimaryKey)
					{
						bAffectedByDelete = true;
					}
					else if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (UserEntityEnum.Support == loggedUserType)
					{
						bAffectedByEditPopup = true;
					}

				}
				else if (GeneralMenuType.ServiceLevelEditPopup == generalMenuType)
				{
					// Service level and SLA popups leave Save and actions to Administrators only,
					// with delete and non-delete flags untouched.
					if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
				}
				else if (GeneralMenuType.SLAEditPopup == generalMenuType)
				{
					if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
				}
				else if (GeneralMenuType.IncidentEditPopup == generalMenuType)
				{
					// Service users lose the non-delete actions here, and delete follows the
					// Delete flag of the logged user's Incident permission for every user type.
					if (UserEntityEnum.Service == loggedUserType)
					{
						bAffectedByEditPopup = true;
					}

					PermissionsEntry incident_Permission = permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.Incident); 
					bAffectedByDelete = !incident_Permission.Delete;

				}
				else if (GeneralMenuType.ArticleEditPopup == generalMenuType)
				{
					// Service users lose the non-delete actions; delete and Save stay as the
					// baseline left them.
					if (UserEntityEnum.Service == loggedUserType)
					{
						bAffectedByEditPopup = true;
					}
				}
				else if (GeneralMenuType.AdminRoleEditPopup == generalMenuType)
				{
					// Key 1 blocks Save and actions, key 2 only delete, and other keys block Save
					// and actions for non-Administrators.
					if (1 == popup.PrimaryKey)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else if (2 == popup.PrimaryKey)
					{
						bAffectedByDelete = true;
					}
					else if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}

				}
				else if (GeneralMenuType.AdminSLAEditPopup == generalMenuType)
				{
					// Non-Administrators lose Save and actions; for an Administrator only key 1
					// blocks delete.
					if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}
					else
					{
						if (1 == popup.PrimaryKey)
						{
							bAffectedByDelete = true;
						}
					}

				}
				else if (GeneralMenuType.IncidentTemplateEditPopup == generalMenuType)
				{
					// Both template popups block delete on key 1 and otherwise block Save and
					// actions for non-Administrators.
					if (1 == popup.PrimaryKey)
					{
						bAffectedByDelete = true;
					}
					else if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}

				}
				else if (GeneralMenuType.WorkOrderTemplateEditPopup == generalMenuType)
				{
					if (1 == popup.PrimaryKey)
					{
						bAffectedByDelete = true;
					}
					else if (UserEntityEnum.Administrator != loggedUserType)
					{
						bAffectedByAction = true;
						bAffectedByLoggedUser = true;
					}

				}
				else if (GeneralMenuType.AdminIncidentCategoryEditPopup == generalMenuType)
				{
					// Category, origin, closure classification and work order popups always
					// disable delete.
					bAffectedByDelete = true;
				}
				else if (GeneralMenuType.AdminIncidentOriginEditPopup == generalMenuType)
				{
					bAffectedByDelete = true;
				}
				else if (GeneralMenuType.AdminIncidentClousureClasificationEditPopup == generalMenuType)
				{
					bAffectedByDelete = true;
				}
				else if (GeneralMenuType.WorkOrderEditPopup == generalMenuType)
				{
					bAffectedByDelete = true;
				}


			}

			// Each output is the negation of its flag, so a popup type without its own rule keeps
			// every option the baseline did not remove.
			bEnableSave = !bAffectedByLoggedUser;
			bEnableActions = !bAffectedByAction ;
			bEnableActionDelete = !bAffectedByDelete;
            bEnableActionsExcludingDelete = !bAffectedByEditPopup;
		}
		#endregion
	}
}
