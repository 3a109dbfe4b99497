using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;


namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	/// <summary>
	///		Summary description for FindSingleEntity.
	/// </summary>
	public class FindSingleEntity : ControlBase
	{
		protected System.Web.UI.WebControls.ImageButton FindImageButton;
		protected System.Web.UI.WebControls.TextBox ContentTextBox;
		private bool _bRaiseUpdateEvent = true;
		/// <summary>
		/// Each value is stored in ViewState under its enum number joined to UniqueID, so several
		/// instances on one page keep separate keys.
		/// </summary>
		private enum VievStateEnum { EntityID,PopupWindowPath,DisplayType,EntityFilterID,ShowNoneSelection}


		#region Page Events
		private void Page_Load(object sender, System.EventArgs e)
		{	
			//  reload the data from the popup window (will be null if no popup window)
			if (IsPostBack)
			{
				// Returns null when no popup result was posted for this control, so a normal
				// postback keeps the text and ID from ViewState.
				PopupDataReader pdrPopupDataReader = GeneralFindSingleEntity.GetDataReaderIfAvailable(UniqueID, DisplayType, this) ;
				if (null != pdrPopupDataReader)
				{
					// Text is set before EntityID because the EntityID setter raises Updated, and
					// listeners then see the matching name.
					Text = (string) pdrPopupDataReader.Data[GeneralFindSingleEntity.ParametersEnum.SelectedItemName];
					EntityID = (long) pdrPopupDataReader.Data[GeneralFindSingleEntity.ParametersEnum.SelectedItemID];
				}
			}
		}

		#endregion
		#region Event Handlers


		/// <summary>
		/// Adding and removing handlers is done under a lock on this control, so concurrent
		/// subscribers do not lose each other's delegate.
		/// </summary>
		public event EventHandler Updated
		{
			// add and remove event handlers - synchronized
			add 
			{ 
				lock (this)
				{
					_objUpdatedEventDelegate += value; 
				}
			}
			remove
			{
				lock (this)
				{
					_objUpdatedEventDelegate -= value; 
				}
			}
		}
		#endregion
																 
		#region Public Methods
		/// <summary>
		/// Sets some of the parameters used by this control
		/// </summary>
		/// <param name="displayTypeEnum">The private name of what we are finding</param>
		/// <param name="strPopupWindowPath">The popup window we should display when the user wants to search</param>
		/// <param name="fEnableFindImageButton">True if the find button should be displayed</param>
		/// <param name="bShowNone">Should the search window allow the user to set the value to none</param>
		public void SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum displayTypeEnum, string strPopupWindowPath, bool fEnableFindImageButton, bool bShowNone)
		{
			// ShowNoneSelection must be stored first because the popup script built next reads it
			// back from ViewState.
			ShowNoneSelection = bShowNone;

			// Construct the show popup window command
			if(fEnableFindImageButton)
			{
			((System.Web.UI.WebControls.WebControl)(FindImageButton)).Attributes["onclick"] = GeneralFindSingleEntity.BuildShowPopupScript(UniqueID,ShowNoneSelection,0,displayTypeEnum,this);
				((System.Web.UI.WebControls.Image)(FindImageButton)).ImageUrl = "../Images/find_item.gif";
			}
			else
			{
				((System.Web.UI.WebControls.WebControl)(FindImageButton)).Attributes.Remove("onclick");
				((System.Web.UI.WebControls.Image)(FindImageButton)).ImageUrl = "";
				((System.Web.UI.Control)(FindImageButton)).Visible = false;
				((System.Web.UI.WebControls.WebControl)(FindImageButton)).Width = new Unit(0);
			}

			// DisplayType and PopupWindowPath are only stored here, after the button script, so
			// that script uses the displayTypeEnum argument rather than the saved value.
			DisplayType = displayTypeEnum;
			PopupWindowPath = strPopupWindowPath;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Contains the text (name) of the selected entity
		/// </summary>
		public string Text
		{
			get
			{
				return ContentTextBox.Text;
			}
			set
			{
				ContentTextBox.Text = value;
			}
		}

		/// <summary>
		/// The ID of the selected entity.
		/// </summary>
		public long EntityID
		{
			get
			{			
				// Retrive the viewstate
				object objResult = ViewState[((int) VievStateEnum.EntityID).ToString() + UniqueID];
				// A missing ViewState entry or a value of another type reads as 0, which means no
				// record is selected.
				if (objResult is long)
				{
					return (long) objResult;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// Store the viewstate
				ViewState[((int) VievStateEnum.EntityID).ToString() + UniqueID] = value;

				// If the value is none then clear the hyperlink
				if ((0 == value) || ("" == PopupWindowPath))
				{
					((System.Web.UI.WebControls.WebControl)(ContentTextBox)).Attributes.Remove("onclick");
				}
				else
				{
					((System.Web.UI.WebControls.WebControl)(ContentTextBox)).Attributes["onclick"] = JavascriptHelper.BuildShowPopupScript(PopupWindowPath,value,"&" + ((int) GeneralFindSingleEntity.ParametersEnum.EntityFilterID).ToString() + "=" + EntityFilterID);
				}

				// Raise updated event
				if (null != _objUpdatedEventDelegate && _bRaiseUpdateEvent)
				{
					// The flag is cleared while handlers run, so a handler that sets EntityID
					// again stores the value without raising Updated a second time.
					_bRaiseUpdateEvent = false;
					_objUpdatedEventDelegate(this,new EventArgs());	
					_bRaiseUpdateEvent = true;	
				}	
			}
		}

		/// <summary>
		/// The contents of what we are filtering
		/// Used when populating the Name column in the datagrid
		/// </summary>
		public GeneralFindSingleEntity.DisplayTypeEnum DisplayType
		{
			// Falls back to None when nothing has been stored yet.
			get
			{			
				// Retrive the viewstate
				object objResult = ViewState[((int) VievStateEnum.DisplayType).ToString() + UniqueID];
				if (objResult is GeneralFindSingleEntity.DisplayTypeEnum)
				{
					return (GeneralFindSingleEntity.DisplayTypeEnum) objResult;
				}
				else
				{
					return GeneralFindSingleEntity.DisplayTypeEnum.None;
				}
			}
			set
			{
				// Store the viewstate
				ViewState[((int) VievStateEnum.DisplayType).ToString() + UniqueID] = value;
			}
		}

		/// <summary>
		/// The ID used to filter the search results
		/// </summary>
		public long EntityFilterID
		{
			get
			{			
				// Retrive the viewstate
				object objResult = ViewState[((int) VievStateEnum.EntityFilterID).ToString() + UniqueID];
				if (objResult is long)
				{
					return (long) objResult;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// Store the viewstate
				ViewState[((int) VievStateEnum.EntityFilterID).ToString() + UniqueID] = value;


				// The script is rebuilt only when the search button already has one, so setting a
				// filter never switches on a button that SetEntityType disabled.
				if (null != FindImageButton.Attributes["onclick"])
				{
					// Re-Construct the show popup window command
					FindImageButton.Attributes["onclick"] = GeneralFindSingleEntity.BuildShowPopupScript(UniqueID,ShowNoneSelection,value,DisplayType,this);
				}
			}
		}

		/// <summary>
		/// The popup window to display when the user wants to search
		/// </summary>
		public string PopupWindowPath
		{
			// Returns an empty string when unset; the EntityID setter then drops the click popup
			// on the name box.
			get
			{			
				// Retrive the viewstate
				object objResult = ViewState[((int) VievStateEnum.PopupWindowPath).ToString() + UniqueID];
				if (objResult is string)
				{
					return (string) objResult;
				}
				else
				{
					return "";
				}
			}
			set
			{
				// Store the viewstate
				ViewState[((int) VievStateEnum.PopupWindowPath).ToString() + UniqueID] = value;
			}
		}

		/// <summary>
		/// Should we display the none option in the popup window
		/// </summary>
		public bool ShowNoneSelection
		{
			get
			{			
				// Retrive the viewstate
				object objResult = ViewState[((int) VievStateEnum.ShowNoneSelection).ToString() + UniqueID];
				if (objResult is bool)
				{
					return (bool) objResult;
				}
				else
				{
					return false;
				}
			}
			set
			{
				// Store the viewstate
				ViewState[((int) VievStateEnum.ShowNoneSelection).ToString() + UniqueID] = value;
			}
		}

		/// <summary>
		/// The data entity in which to search on
		/// </summary>
		public EntityManagerEnum SearchEntityManager;

		/// <summary>
		/// This is the data that an entity should have in order to be found
		/// </summary>
		public FindEntityData SearchFindEntityData = new FindEntityData();

		/// <summary>
		/// A hashtable used to indicate which fields to display from the properites
		/// </summary>
		public Hashtable SearchGridFields = new Hashtable();

		#endregion

		#region Event Management

		/// <summary>
		/// Storage to hold the update event delegates
		/// </summary>
		private EventHandler _objUpdatedEventDelegate;

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that Page_Load is attached before the
		/// Load event fires.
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
	}
}
