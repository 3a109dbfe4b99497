/*
 * Base page for popup windows that edit one entity. On the first request it reads a primary key
 * from the query string into view state. Hosts wire their menu and toolbar through
 * InitializeEditPopupPageBase; the handlers re-raise page events, or set the delete flags
 * themselves. PerformRequestedOperation then validates, creates, updates or deletes through an
 * entity manager and queues client script for errors, parent refresh, a stored completion script
 * and window closing. It finishes by refreshing the header or status bar. Static helpers build the
 * query-string parameters an opener passes in, and completion scripts are kept in session under a
 * random key.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

using JaltaZo;
using Infragistics.WebUI.UltraWebChart;
using Infragistics.WebUI.UltraWebNavigator;


namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class PopupBase : PageBase
	{
		/// <summary>
		/// Raised only after a save succeeds, with PrimaryKey as it stands after a create has
		/// filled it; a delete never raises it.
		/// </summary>
		public event PopupBaseSaveCompletedEventHandler SaveCompleted;
		/// <summary>
		/// When true, PerformRequestedOperation validates and creates or updates PopupEntity; this
		/// branch is checked first, so it wins over a delete request.
		/// </summary>
		public bool SaveingPopupEntity = false;
		/// <summary>
		/// Set by the confirmed menu delete; PerformRequestedOperation acts on it only when
		/// PrimaryKey is nonzero.
		/// </summary>
		public bool DeletingPopupEntity = false;
		/// <summary>
		/// Set by the save-and-close handlers and by delete; every error path in
		/// PerformRequestedOperation resets it to false so the window stays open to show the
		/// message, and it is honoured only when a save or delete was requested.
		/// </summary>
		public bool ClosePopupWindow = false;
		/// <summary>
		/// Stored by InitializeEditPopupPageBaseEx and used by the delete handler to pick the
		/// entity manager and to route users to the dependency viewer.
		/// </summary>
		private EntityManagerEnum _enumEntityManager;

		/// <summary>
		/// The names, via ToString(), are the query-string keys "PrimaryKey" and
		/// "CompletionScript"; the latter also prefixes the session key of a stored script.
		/// </summary>
		private enum ParametersEnum
		{
			PrimaryKey = 0,
			CompletionScript = 1
		}

		/// <summary>
		/// Names used as view state keys, so these values survive postbacks.
		/// </summary>
		private enum ViewStateEnum
		{
			PrimaryKey = 0,
            PopupIsReadOnly = 1
        }

		#region constants
		/// <summary>
		/// Query-string keys read by RefreshParent and the delete handler;
		/// BuildRefreshParentParameters writes the same names as literals, so both must stay in
		/// step.
		/// </summary>
		public const string _RefreshUniqueIDHttpGet = "RefreshUniqueID";
		public const string _RefreshTargetHttpGet = "RefreshTarget";
		/// <summary>
		/// Where the common dialogs (print preview, download frame) are seen from a desktop page.
		/// </summary>
		public const string CommonDialogsPath = "../CommonDialogs/";
		#endregion

		/// <summary>
		/// Suffixes of the startup script keys that popups register.
		/// </summary>
		public enum _StartupScriptType
		{
			ScriptingBlock
		}

		#region properties
		/// <summary>
		/// Reads false when nothing has been stored yet.
		/// </summary>
		public bool PopupIsReadOnly
		{
			get
			{
				object obj = this.ViewState[ViewStateEnum.PopupIsReadOnly.ToString()];
				if (obj is Boolean)
					return (bool)obj;
				else
					return false;
			}
			set
			{
				this.ViewState[ViewStateEnum.PopupIsReadOnly.ToString()] = value;
			}
		}
		/// <summary>
		/// Zero means a new, unsaved entity. OnLoad sets it on the first request, view state
		/// carries it across postbacks, and a successful create overwrites it with the key the
		/// database returned.
		/// </summary>
		public long PrimaryKey
		{
			get
			{
				object obj = this.ViewState[ViewStateEnum.PrimaryKey.ToString()];
				if (obj is Int64)
					return (Int64)obj;
				else
					return 0;
			}
			set
			{
				this.ViewState[ViewStateEnum.PrimaryKey.ToString()] = value;
			}
		}
		/// <summary>
		/// Not persisted between requests: it is filled by LoadDataIfNotPostBack or the delete
		/// handler and must be set before PerformRequestedOperation runs.
		/// </summary>
		public IEntity PopupEntity = null;
		public IEntity ImportingFromEntity = null;
		#endregion

		#region construction
		public PopupBase()
		{
			// OnPreRender chooses the resize call from this page type.
			PageType = PageTypeEnum.StandradPopup;
		}
		#endregion

		/// <summary>
		/// Create a compeledtionScript parameter to pass to popup page
		/// </summary>
		/// <param name="prefix">prefix</param>
		/// <param name="script">the script</param>
		/// <returns>the parameter string</returns>
		public static string BuildCompletionScriptParameter(string prefix, string script)
		{
			// Only a key travels in the URL; the script waits in session under "CompletionScript"
			// plus that key until GetCompletionScript reads it. With prefix "&" the result is
			// "&CompletionScript=" followed by 32 hex digits, since format "N" drops the dashes.
			StringBuilder sbParameter = new StringBuilder();
			sbParameter.Append(prefix);
			sbParameter.Append(ParametersEnum.CompletionScript.ToString());
			sbParameter.Append("=");
			string strKey = Guid.NewGuid().ToString("N");
			HttpContext.Current.Session[ParametersEnum.CompletionScript.ToString() + strKey] = script;
			sbParameter.Append(strKey);
			return sbParameter.ToString(); 
		}
		/// <summary>
		/// Create an primary key parameter to pass to popup page 
		/// </summary>
		/// <param name="strPrefix">prefix</param>
		/// <param name="lPrimaryKey">the entity primary key</param>
		/// <returns></returns>
		public static string BuildPrimaryKeyParameter(string strPrefix, long lPrimaryKey)
		{
			// For example ("?", 42) yields "?PrimaryKey=42", which OnLoad parses on the popup's
			// first request.
			StringBuilder sbParameter = new StringBuilder();
			sbParameter.Append(strPrefix);
			sbParameter.Append(ParametersEnum.PrimaryKey.ToString());
			sbParameter.Append("=");
			sbParameter.Append(lPrimaryKey); 
			return sbParameter.ToString(); 
		}
        
		/// <summary>
		/// Each item is cast to long by the foreach, so the list must hold boxed longs. For example
		/// ("&amp;", "Ids", [3, 7]) gives "&amp;Ids=3,7" and an empty list gives "&amp;Ids=".
		/// </summary>
		public static string BuildArrayParameter(string strPrefix, string strParameterName, ArrayList parameterArrayList)
		{
			StringBuilder sbParameter = new StringBuilder();
			sbParameter.Append(strPrefix);
			sbParameter.Append(strParameterName);
			sbParameter.Append("=");
			bool bFirstItem = true;
			foreach (long oID in parameterArrayList)
			{
				if (!bFirstItem)
				{
					sbParameter.Append(",");
				}
				sbParameter.Append(oID);
				bFirstItem = false;
			}
			return sbParameter.ToString(); 
		}

		/// <summary>
		/// Reverses BuildArrayParameter for the current request: splits on commas and converts each
		/// nonempty piece to the given type, so "3,,7" yields two items.
		/// </summary>
		public static ArrayList ParseArrayParameter(string strParameterName, Type type)
		{

			ArrayList idStringArray = new ArrayList();
			string idGroupArray = HttpContext.Current.Request.QueryString[strParameterName];
			string[] ids = idGroupArray.Split(',');

			foreach (string sID in ids)
				if ("" != sID)
					idStringArray.Add(Convert.ChangeType(sID, type));
			return idStringArray;
		}


		/// <summary>
		/// Refresh the parent window calling the GeneralGrid refresh method
		/// </summary>
		public void RefreshParent()
		{
			// A post back to the opener is built only when the refresh ID is in the query string;
			// the decoded ID and the target are JavaScript-string-encoded into a __doPostBack
			// call, and the try/catch swallows any browser error from that call. Without the ID,
			// RefreshEventManager.RefreshParentWindow is used instead.
			string strEngineering = HttpContext.Current.Request.QueryString[_RefreshUniqueIDHttpGet];
			string strRefreshUniqueID = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.QueryString[_RefreshUniqueIDHttpGet]);
			if(strEngineering != null && strRefreshUniqueID != null)
			{
				JavascriptHelper.BuildScriptingBlock("try{window.opener.__doPostBack('" + HttpUtility.JavaScriptStringEncode(strRefreshUniqueID) + "', '" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Request.QueryString[_RefreshTargetHttpGet]) + "');}catch(e){}");
			}
			else //try to call refresh normaly
			{
				RefreshEventManager.RefreshParentWindow();
			}
		}
		/// <summary>
		/// Build refresh parameters to facilitate parent window interactions
		/// </summary>
		/// <param name="generalGridToolbar"></param>
		/// <returns></returns>
		public static string BuildRefreshParentParameters(GeneralGridToolbar generalGridToolbar)
		{
			// The target is the index of the first item whose ID equals the Refresh command name,
			// or the item count if none matches; with Refresh as the third item the result ends
			// "&RefreshTarget=2". The unique ID is URL-encoded here and decoded again by
			// RefreshParent.
			string strRefreshUniqueID = HttpContext.Current.Server.UrlEncode(generalGridToolbar.MT.UniqueID);
			int iRefreshTarget = 0;
			foreach(Microsoft.Web.UI.WebControls.ToolbarButton btn in generalGridToolbar.MT.Items)
			{
				if(GeneralGridToolbar.ToolbarCommandsEnum.Refresh.ToString() == btn.ID)
				{
					break;
				}
				iRefreshTarget++;
			}
			return "&RefreshUniqueID=" + strRefreshUniqueID + "&RefreshTarget=" + iRefreshTarget.ToString();
		}
		/// <summary>
		/// Same index search as BuildRefreshParentParameters, but returns the opener post back
		/// script directly, with the unique ID JavaScript-encoded instead of URL-encoded.
		/// </summary>
		public static string BuildRefreshParentScript(GeneralGridToolbar generalGridToolbar)
		{
			string strRefreshUniqueID = HttpUtility.JavaScriptStringEncode(generalGridToolbar.MT.UniqueID);
			int iRefreshTarget = 0;
			foreach(Microsoft.Web.UI.WebControls.ToolbarButton btn in generalGridToolbar.MT.Items)
			{
				if(GeneralGridToolbar.ToolbarCommandsEnum.Refresh.ToString() == btn.ID)
				{
					break;
				}
				iRefreshTarget++;
			}
			return "window.opener.__doPostBack('" + strRefreshUniqueID + "', '" + iRefreshTarget + "');";
		}

		#region private methods
		private void RaiseSaveCompleted(long lEntityID)
		{
			if(SaveCompleted != null)
			{
				SaveCompleted(lEntityID);
			}
		}
		public string GetCompletionScript()
		{
			// Returns null when the key is missing or empty, when there is no session, or when the
			// stored entry is gone or is not a string.
			string strKey = Request.QueryString[ParametersEnum.CompletionScript.ToString()];
			if(strKey == null || String.Empty == strKey || HttpContext.Current.Session == null)
				return null;
			return HttpContext.Current.Session[ParametersEnum.CompletionScript.ToString() + strKey] as string;
		}
		#endregion

		#region event overrriedes
		protected override void OnLoad(EventArgs e)
		{                                                                 
			// The key is read only on the first request; postbacks keep the view state value. A
			// missing or empty value becomes 0 (new entity), and a non-numeric value makes
			// Int64.Parse throw.
			if( !IsPostBack)
			{
				String strPK = HttpContext.Current.Request.QueryString[ParametersEnum.PrimaryKey.ToString()];
				if(strPK == null || String.Empty == strPK)
				{
					PrimaryKey = 0;
				}
				else
				{
					PrimaryKey = Int64.Parse(strPK);
				}
			}
			base.OnLoad(e);
		}
        
		protected override void OnPreRender(EventArgs e)
		{
			// The window is resized once, on the first render, using the height and width held by
			// the base page; other page types are not resized.
			if(!IsPostBack)
			{
				if(PageTypeEnum.ModalPopup == _pageTypeEnum)
				{
					ClientScriptingManager.ResizeModalWindow(_iPageHeight, _iPageWidth); 
				}
				else if(PageTypeEnum.StandradPopup == _pageTypeEnum)
				{
					ClientScriptingManager.ResizeStandardWindow(_iPageHeight, _iPageWidth); 
				}
			}
			base.OnPreRender (e);
		}
		#endregion

		#region helper methods
		protected void LoadDataIfNotPostBack(EntityManagerEnum entityManagerType)
		{
			// Both 0 and -1 skip loading and leave PopupEntity as it was. The method does not test
			// IsPostBack itself, so callers choose when to call it.
			if(0 != PrimaryKey && -1 != PrimaryKey)
			{
				//load data and assign to entity
				IBusinessService businessService = BusinessFactory.CreateService();
				IEntityManager entityManager = businessService.CreateEntityManager(entityManagerType);
				ArrayList keys = new ArrayList();
				keys.Add(PrimaryKey);
				PopupEntity = entityManager.FindEntity(keys);
			}
		}
		public void PerformRequestedOperation(EntityManagerEnum entityManagerType, GeneralPopUpEdit generalPopUpEdit, string strEntityName)
		{
			// Order of work: act on the save or delete flag, queue client scripts, then refresh
			// the header or status for the entity type; a ValidationException skips the rest of
			// the first step but not the header refresh.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerType);
			try
			{
				if(SaveingPopupEntity == true)
				{
					//first validate
					JaltaZo.ValidationInfo validationInfo = entityManager.Validate(PopupEntity);
					// Every validation message is joined with "<br>" into one message popup;
					// nothing is written and the window stays open.
					if(validationInfo != null && validationInfo.ErrorMessages.Count != 0)
					{
						StringBuilder sb = new StringBuilder();
						foreach(string strMessage in validationInfo.ErrorMessages)
						{
							sb.Append(strMessage);
							sb.Append("<br>");
						}
						string strScriptBlock = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.Err_ValidationErrors),
							sb.ToString(), MessagePopup.PopupTypeEnum.Standard);
						ClientScriptingManager.AddGlobalScriptCode(strScriptBlock);
						ClosePopupWindow = false;
					}
					else
					{
						// Zero selects create, and the first returned key, cast to long, becomes
						// PrimaryKey; any other key selects update.
						if(0 == PrimaryKey)
						{
							//create the entity
							ArrayList keys = entityManager.CreateEntity(PopupEntity);
							if(keys != null && keys.Count != 0)
							{
								//database fills the primary key
								PrimaryKey = (long) keys[0];
							}
						}
						else
						{
							//update the enity
							entityManager.UpdateEntity(PopupEntity);
						}
						// The manager's last error is checked after both create and update. On
						// success the order is SaveCompleted, parent refresh, then the completion
						// script passed in through the query string.
						EntityErrorMessage errorMsg = entityManager.GetLastError();
						if(errorMsg.Messages.Count != 0)
						{
							string strScriptBlock = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.MSG_Error), 
								MessagePopup.GenerateMessage(errorMsg), MessagePopup.PopupTypeEnum.Standard);
							ClientScriptingManager.AddGlobalScriptCode(strScriptBlock);
							ClosePopupWindow = false;
						}
						else
						{
							//Raise completed event
							RaiseSaveCompleted(PrimaryKey);
                         
							//refresh parent window
							RefreshParent();
                         
							//add complete script if there was one passed to the page
							string strScript = GetCompletionScript();
							if(strScript != null && String.Empty != strScript)
							{
								ClientScriptingManager.AddGlobalScriptCode(strScript);
							}
						}
					}

				}
				else if(DeletingPopupEntity == true && 0 != PrimaryKey)
				{
					// Deletes by the entity's own ID rather than PrimaryKey, then reports errors
					// like the save path; success refreshes the parent and adds the completion
					// script.
					entityManager.DeleteEntity(PopupEntity.GetEntityID());
					EntityErrorMessage errorMsg = entityManager.GetLastError();
					if(errorMsg.Messages.Count != 0)
					{
						string strScriptBlock = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.MSG_Error), 
							MessagePopup.GenerateMessage(errorMsg), MessagePopup.PopupTypeEnum.Standard);
						ClientScriptingManager.AddGlobalScriptCode(strScriptBlock);
						ClosePopupWindow = false;
					}
					else
					{
						//refresh parent window
						RefreshParent();

						//add complete script if there was one passed to the page
						string strScript = GetCompletionScript();
						if(strScript != null && String.Empty != strScript)
						{
							ClientScriptingManager.AddGlobalScriptCode(strScript);
						}
					}
				}
				// The close script is queued last, after any refresh and completion scripts, and
				// only if no error reset ClosePopupWindow.
				if(SaveingPopupEntity == true || DeletingPopupEntity == true)
				{
					if(ClosePopupWindow == true)
					{
						ClientScriptingManager.AddGlobalScriptCode(JavascriptHelper.BuildCloseBrowserWindowScript());	
					}
				}
			}
			catch(JaltaZo.ValidationException exp)
			{
				// An exception from any manager call shows its message; the close script is not
				// queued because control left before that step.
				string strScriptBlock = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.Err_ValidationErrors),
					exp.Message, MessagePopup.PopupTypeEnum.Standard);
				ClientScriptingManager.AddGlobalScriptCode(strScriptBlock);
			}

			// A new entity (PrimaryKey 0) always gets UpdateStatus(false, "") and returns.
			// Incidents, incident histories and work orders fill the header from the first row of
			// their table: title, created and modified times, and the key. Any other loaded entity
			// gets UpdateStatus(true, strEntityName).
			if(entityManagerType == EntityManagerEnum.IncidentEntityManager)
			{
				if(PrimaryKey == 0)
				{
					generalPopUpEdit.UpdateStatus(false, "");
					return;
				}
				IncidentEntity tempHistoryEntityManager = (IncidentEntity)PopupEntity;
				if(tempHistoryEntityManager != null)
				{
					PopUpHeaderStatusBar headerStatusBar = new PopUpHeaderStatusBar(true, tempHistoryEntityManager.Incident[0].Title, tempHistoryEntityManager.Incident[0].CreatedOn, 
						tempHistoryEntityManager.Incident[0].ModifiedOn, PrimaryKey);
					generalPopUpEdit.UpdateHeaderAndStatusBar(headerStatusBar);
				}
			}
			else if(entityManagerType == EntityManagerEnum.IncidentHistoryEntityManager)
			{
				if(PrimaryKey == 0)
				{
					generalPopUpEdit.UpdateStatus(false, "");
					return;
				}
				IncidentHistoryEntity tempHistoryEntityManager = (IncidentHistoryEntity)PopupEntity;
				if(tempHistoryEntityManager != null)
				{
					PopUpHeaderStatusBar headerStatusBar = new PopUpHeaderStatusBar(true, tempHistoryEntityManager.IncidentHistory[0].Title, tempHistoryEntityManager.IncidentHistory[0].CreatedOn, 
						tempHistoryEntityManager.IncidentHistory[0].ModifiedOn, PrimaryKey);
					generalPopUpEdit.UpdateHeaderAndStatusBar(headerStatusBar);
				}
			}
			else if(entityManagerType == EntityManagerEnum.WorkOrderEntityManager)
			{
				if(PrimaryKey == 0)
				{
					generalPopUpEdit.UpdateStatus(false, "");
					return;
				}
				WorkOrderEntity workOrderEntityManager = (WorkOrderEntity)PopupEntity;
				if(workOrderEntityManager != null)
				{
					PopUpHeaderStatusBar headerStatusBar = new PopUpHeaderStatusBar(true, workOrderEntityManager.WorkOrder[0].WorkOrderTitle, 
						workOrderEntityManager.WorkOrder[0].CreatedOn, 
						workOrderEntityManager.WorkOrder[0].ModifiedOn, PrimaryKey);
					generalPopUpEdit.UpdateHeaderAndStatusBar(headerStatusBar);
				}
			}

			else
			{
				if(PrimaryKey == 0)
				{
					generalPopUpEdit.UpdateStatus(false, "");
					return;
				}
				if(PopupEntity != null)
				{
					generalPopUpEdit.UpdateStatus(true, strEntityName);
				}
			}
		}
		#endregion
		#region event routines
		#region event helpers
		/// <summary>
		/// These helpers re-raise the control event with the page, not the menu or toolbar, as the
		/// sender.
		/// </summary>
		private void SaveDataFireEvent(object sender, EventArgs e)
		{
			if(SaveData != null)
			{
				SaveData(this, e);
			}
		}
		private void PrintDataFireEvent(object sender, EventArgs e)
		{
			if(PrintData != null)
			{
				PrintData(this, e);
			}
		}
		private void ExportDataFireEvent(object sender, EventArgs e)
		{
			if(ExportData != null)
			{
				ExportData(this, e);
			}
		}
		private void CopyGroupSettingsFromUserFireEvent(object sender, EventArgs e)
		{
			if(CopyGroupSettingsFromUser != null)
			{
				CopyGroupSettingsFromUser(this, e);
			}
		}
		private void CopyGroupMembersFromGroupFireEvent(object sender, EventArgs e)
		{
			if(CopyGroupMembersFromGroup != null)
			{
				CopyGroupMembersFromGroup(this, e);
			}
		}
		#endregion
		#region menu events
		private void GeneralMenu_OnNew(object sender, System.EventArgs e)
		{
		}
		private void GeneralMenu_OnSave(object sender, System.EventArgs e)
		{
			SaveDataFireEvent(sender, e);
		}
		private void GeneralMenu_OnSaveAndClose(object sender, System.EventArgs e)
		{
			SaveDataFireEvent(sender, e);
			// The page here is this popup, so this sets the same flag the toolbar's save-and-close
			// sets.
			PopupBase page = (PopupBase)Page;
			page.ClosePopupWindow = true;
		}
		private void GeneralMenu_OnPrint(object sender, System.EventArgs e)
		{
			PrintDataFireEvent(sender, e);
		}
		private void GeneralMenu_OnExport(object sender, System.EventArgs e)
		{
			ExportDataFireEvent(sender, e);
		}
		private void GeneralMenu_OnDelete(object sender, System.EventArgs e)
		{
			// The confirmation is looked up by the ID of the sending menu. Users are not deleted
			// here: a dependency viewer modal opens instead, with a script that posts back two
			// windows up and then closes the opener's top window. Any other type loads the entity
			// and sets the flags, so PerformRequestedOperation deletes it and closes the window.
			if(ConfirmationPopup.Confirmed(((skmMenu.Menu)sender).ID, this))
			{
				ArrayList keysSingle = new ArrayList();
				keysSingle.Add(PrimaryKey);
				if(_enumEntityManager == EntityManagerEnum.UserEntityManager)
				{
					string strRefreshUniqueID = HttpContext.Current.Request.QueryString[_RefreshUniqueIDHttpGet];
					string strDecodedUniqueID = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.QueryString[_RefreshUniqueIDHttpGet]);

					String strRefreshScript = null;
					if(strRefreshUniqueID != null && strDecodedUniqueID != null)
					{
						// Runs in the modal opened from this popup, so the post back targets
						// window.opener.opener, two levels up; with no refresh ID in the query
						// string only the close call remains.
						strRefreshScript = "window.opener.opener.__doPostBack('" + HttpUtility.JavaScriptStringEncode(strDecodedUniqueID) + "', '" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Request.QueryString[_RefreshTargetHttpGet]) + "');"; 
					}
					else
					{
						strRefreshScript = "";
					}

					GeneralDependencyViewer.ShowModalPopup(
						"", 
						keysSingle, 
						GeneralDependencyViewer.EntityTypeEnum.User, 
						strRefreshScript + " window.opener.top.close();",
						this);
					
					return;
				}
				IBusinessService businessService = BusinessFactory.CreateService();
				IEntityManager entityManager = businessService.CreateEntityManager(_enumEntityManager);
				PopupEntity = entityManager.FindEntity(keysSingle);
				DeletingPopupEntity = true;
				ClosePopupWindow = true;
			}
		}
		#endregion
		#region toolbar events
		private void GeneralToolbar_OnSave(object sender, System.EventArgs e)
		{
			SaveDataFireEvent(sender, e);
		}
		private void GeneralToolbar_OnSaveAndClose(object sender, System.EventArgs e)
		{
			SaveDataFireEvent(sender, e);
			ClosePopupWindow = true;
		}
		private void GeneralToolbar_OnToolbarPrint(object sender, System.EventArgs e)
		{
			PrintDataFireEvent(sender, e);
		}
		private void GeneralToolbar_OnToolbarExport(object sender, System.EventArgs e)
		{
			ExportDataFireEvent(sender, e);
		}
		#endregion

		#region edit popup pagebase events
		/// <summary>
		/// Save called from usercontrol toolbar
		/// </summary>
		public event PopupBaseEventHandler SaveData;
		/// <summary>
		/// Print called from usercontrol toolbar
		/// </summary>
		public event PopupBaseEventHandler PrintData;
		/// <summary>
		/// Export Called from usercontrol toolbar
		/// </summary>
		public event PopupBaseEventHandler ExportData;
		/// <summary>
		/// Copy context menu for user group
		/// </summary>
		public event PopupBaseEventHandler CopyGroupSettingsFromUser;
		/// <summary>
		/// ImportUserContextMenu
		/// </summary>
		public event PopupBaseEventHandler ImportUsers;
		/// <summary>
		/// CopyContextGroupMembers
		/// </summary>
		public event PopupBaseEventHandler CopyGroupMembersFromGroup;
		/// <summary>
		/// Copy context menu for user group
		/// </summary>
		public event PopupBaseEventHandler CopySettingsFromRole;
		/// <summary>
		/// Copy context menu for SLA from SLA
		/// </summary>
		public event PopupBaseEventHandler CopySettingsFromSLA;
		/// <summary>
		/// CopyTemplateContextMenu from Incident Template
		/// </summary>
		public event PopupBaseEventHandler CopySetingsFromTemplate;
		/// <summary>
		/// CopyUsersFromGroup
		/// </summary>
		public event PopupBaseEventHandler CopyUsersFromGroup;
      
		public event PopupBaseEventHandler PeriodsDropDownListIndexChanged;
		
      
      
		/// <summary>
		/// Wires nothing unless the control and both its GM and GT members are present; in that
		/// case _enumEntityManager keeps its default.
		/// </summary>
		protected void InitializeEditPopupPageBase(GeneralPopUpEdit generalPopUpEdit, 
			EntityManagerEnum enumEntityManagerParam)
		{
			if(generalPopUpEdit != null && generalPopUpEdit.GM != null && generalPopUpEdit.GT != null)
			{
				InitializeEditPopupPageBaseEx(generalPopUpEdit.GM, generalPopUpEdit.GT, enumEntityManagerParam);
			}
		}
		
		/// <summary>
		/// Registers the menu and toolbar in GeneralControlsContainer under the main menu and main
		/// toolbar keys and subscribes the handlers. Subscriptions are not kept between requests,
		/// so this must run on every request before control events fire; calling it twice would run
		/// each handler twice.
		/// </summary>
		protected void InitializeEditPopupPageBaseEx(GeneralMenu generalMenu, GeneralToolbar generalToolbar, 
			EntityManagerEnum enumEntityManagerParam)
		{
			GeneralControlsContainer.Set(GeneralControlsEnum.MainMenu.ToString(), generalMenu);
			GeneralControlsContainer.Set(GeneralControlsEnum.MainToolbar.ToString(), generalToolbar);
			generalMenu.OnNew += new System.EventHandler(GeneralMenu_OnNew);
			generalMenu.OnSave += new System.EventHandler(GeneralMenu_OnSave);
			generalMenu.OnSaveAndClose += new System.EventHandler(GeneralMenu_OnSaveAndClose);
			generalMenu.OnPrint += new System.EventHandler(GeneralMenu_OnPrint);
			generalMenu.OnExport += new System.EventHandler(GeneralMenu_OnExport);
			generalMenu.OnDelete += new System.EventHandler(GeneralMenu_OnDelete);
			generalMenu.OnCopyGroupSettingsFromUser += new System.EventHandler(GeneralMenu_OnCopyGroupSettingsFromUser);
			generalMenu.OnCopyGroupMembersFromGroup += new System.EventHandler(GeneralMenu_OnCopyGroupMembersFromGroup);
			generalMenu.OnCopySettingsFromRole +=new EventHandler(GeneralMenu_OnCopySettingsFromRole);
			generalMenu.OnCopySettingsFromSLA +=new EventHandler(GeneralMenu_OnCopySettingsFromSLA);
			generalMenu.OnCopyUsersFromGroup +=new EventHandler(generalMenu_OnCopyUsersFromGroup);
			generalMenu.OnForceScheduler += new System.EventHandler(GeneralMenu_OnForceScheduler);
            
			generalToolbar.OnSave += new System.EventHandler(GeneralToolbar_OnSave);
			generalToolbar.OnSaveAndClose += new System.EventHandler(GeneralToolbar_OnSaveAndClose);
			generalToolbar.OnPrint += new System.EventHandler(GeneralToolbar_OnToolbarPrint);
			generalToolbar.OnExport += new System.EventHandler(GeneralToolbar_OnToolbarExport);
			generalToolbar.OnImport +=new EventHandler(GeneralToolbar_OnImport);
			generalToolbar.OnPeriodsDropDownListIndexChanged +=new EventHandler(generalToolbar_OnPeriodsDropDownListIndexChanged);

			_enumEntityManager = enumEntityManagerParam;
		}

		#region events
		// Actions > Run Scheduler Now: runs the scheduler task at once, as the scheduler tab's Run Now button does
		private void GeneralMenu_OnForceScheduler(object sender, System.EventArgs e)
		{
			// Runs inside the current request and does not touch PopupEntity or the save and
			// delete flags.
			new Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow.SchedulerEntryPoint().ExecuteSchedulerTask();
		}
		private void GeneralMenu_OnCopyGroupSettingsFromUser(object sender, System.EventArgs e)
		{
			// Like the handlers below, this only re-raises the matching page event with the page
			// as sender, and does nothing if no one has subscribed.
			CopyGroupSettingsFromUserFireEvent(sender, e);
		}
		private void GeneralMenu_OnCopyGroupMembersFromGroup(object sender, System.EventArgs e)
		{
			CopyGroupMembersFromGroupFireEvent(sender, e);
		}
        
		private void GeneralMenu_OnCopySettingsFromRole(object sender, System.EventArgs e)
		{
			if(CopySettingsFromRole != null)
			{
				CopySettingsFromRole(this, e);
			}
		}
		private void GeneralToolbar_OnImport(object sender, System.EventArgs e)
		{
			if(ImportUsers != null)
			{
				ImportUsers(this, e);
			}
            
		}    

		private void GeneralMenu_OnCopySettingsFromSLA(object sender, System.EventArgs e)
		{
			if(CopySettingsFromSLA != null)
			{
				CopySettingsFromSLA(this, e);
			}
		}
		private void generalMenu_OnCopyUsersFromGroup(object sender, System.EventArgs e)
		{
			if(CopyUsersFromGroup != null)
			{
				CopyUsersFromGroup(this, e);
			}
		}
		private void generalToolbar_OnPeriodsDropDownListIndexChanged(object sender, System.EventArgs e)
		{
			if(this.PeriodsDropDownListIndexChanged != null)
			{
				PeriodsDropDownListIndexChanged(this, e);
			}
		}
        
		#endregion  
        
 
		#endregion
		#endregion
	}
}
