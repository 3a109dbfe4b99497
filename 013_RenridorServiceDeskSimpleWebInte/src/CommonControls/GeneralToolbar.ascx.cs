using System;
using System.Collections;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop;
using Renridor.ServiceDesk.SimpleWebInterface.Printing;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using JaltaZo;


namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	// GeneralToolbarType stands in Constants.cs too, with every member the code uses; this copy
	// is left out of the build.
#if GENERAL_TOOLBAR_OWN_TYPE
	public enum GeneralToolbarType
	{
		StandardAdminEditPopup,
		ServiceCategoryPopup,
		ServiceCategoryItemPopup,
		ArticleEditPopup,
		IncidentTypePopup,
		IncidentCategoryPopup,
		ActionPopup,
		AdminUsersEditPopup,
		AdminGroupEditPopup,
		AdminRoleEditPopup,
		ServiceLevelEditPopup,
		SLAEditPopup,
		AdminUserImportEditPopup,
		WorkOrderPopup,
		IncidentEditPopup,
		PrintPreview,
		ReportPreview,
		RegisterUserPopup,
		KBContent,
		KBContentEdit,
		PrintPreviewPopup,
		IncidentHistoryEditPopup
	}
#endif

	/// <summary>
	/// User control that builds a toolbar for a given screen type and turns server-side button
	/// clicks into events for the hosting page. Buttons are matched by their ID, so a button
	/// without an ID only runs its client-side onclick script.
	/// </summary>
	public class GeneralToolbar : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		protected Microsoft.Web.UI.WebControls.Toolbar MT;

		private const string _ButtonSave = "Save";
		private const string _ButtonSaveClose = "SaveClose";
		private const string _ButtonPrint = "Print";
		private const string _ButtonExport = "Export";
		private const string _ButtonClose = "Close";
		private const string _ButtonImport = "Import";
		private const string _ButtonAddPrivateNote = "AddPrivateNote";
		private const string _KBNewArticle = "KBNewArticle";	

		public event Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ToolbarEventHandler SendToKnowledgeBase;
		public event Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ToolbarEventHandler Delete;
		public event System.EventHandler OnSave;
		public event System.EventHandler OnSaveAndClose;
		public event System.EventHandler OnPrint;
		public event System.EventHandler OnExport;
		public event System.EventHandler OnClose;
		public event System.EventHandler OnImport;
		public event System.EventHandler OnAddPrivateNote;
		public event System.EventHandler OnPeriodsDropDownListIndexChanged;

		public event EventHandler OnKBNewArticle;

		public Toolbar MainToolbarProperty
		{
			get
			{
				return MT;
			}
		}

		private enum ToolbarEventsEnum {SendToKnowledgeBase, Delete};

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			ToolBarStyle.SetStyles(MT);
		}

		/// <summary>
		/// Only call this after Generate has built the ReportPreview layout. It adds Print, Close,
		/// the period label and then the drop-down list, so index 3 is the list. Under any other
		/// layout the cast fails or picks the wrong item.
		/// </summary>
		public void AttachTimePeriodsDropDownListEvents()
		{
			// MT is null when the designer has not bound the toolbar. In that case the call does
			// nothing.
			if( null != MT )
			{
				((ToolbarDropDownList)MT.Items[3]).SelectedIndexChanged += new EventHandler(TimePeriodsDropDownList_SelectedIndexChanged);
			}
		}

		/// <summary>
		/// Rebuilds the toolbar from scratch for the screen type. KBContent and KBContentEdit need
		/// a StandardEditToolbarParam in param, because anything else becomes null and the
		/// ArticleID read throws. Other types ignore param. Types with no branch here, such as
		/// ServiceCategoryPopup or ActionPopup, end up with an empty toolbar.
		/// </summary>
		public void Generate(GeneralToolbarType generalToolbarType, object param)
		{
			// Clearing first lets a repeated call replace the buttons rather than append to them.
			MT.Items.Clear();
			if( GeneralToolbarType.KBContent == generalToolbarType )
			{
				GenerateKBContent(param as StandardEditToolbarParam);
			}
			else if( GeneralToolbarType.KBContentEdit == generalToolbarType )
			{
				GenerateKBContentEdit(param as StandardEditToolbarParam);
			}
			else
			{
				// The save button's text is built from three labels, so the wording depends on all
				// three language entries.
				if( GeneralToolbarType.RegisterUserPopup == generalToolbarType )
				{
					ToolbarButton buttonSave = new ToolbarButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.SaveButtonText) + " " + GetLanguageLabel(LanguageLabelEnum.AddNewButtonText) + " " + GetLanguageLabel(LanguageLabelEnum.RegisterUserPopupTitle);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.SaveButtonTip);
					MT.Items.Add(buttonSave);
					
					buttonSave = new ToolbarButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonText);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipClose);
					buttonSave.ImageUrl = "Images/16_close.gif";
					MT.Items.Add(buttonSave);
				}
				else if( GeneralToolbarType.StandardAdminEditPopup == generalToolbarType
					|| GeneralToolbarType.AdminUsersEditPopup == generalToolbarType
					|| GeneralToolbarType.AdminGroupEditPopup == generalToolbarType
					|| GeneralToolbarType.AdminRoleEditPopup == generalToolbarType
					|| GeneralToolbarType.ServiceLevelEditPopup == generalToolbarType
					|| GeneralToolbarType.SLAEditPopup == generalToolbarType )
				{
					// Build the Actions ToolBar
					// For the Save, Save and Close button
					Permissions p = new Permissions( Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );
					UserEntityEnum lut = p.GetUserType();
					// Despite the name, true means the save buttons are left out and a "close
					// without changes" button is shown instead. False gives Save and Save and
					// Close, with no close button. StandardAdminEditPopup never sets it, and
					// neither does a page that is not a PopupBase, so both always get the save
					// buttons.
					bool isUserBasic = false;
					// Basic users have View only access so this will be set if they are viewing a basic resource.
					//  if they're not viewing a basic resource, isUserBasic will be false and the save buttons will
					//  be show.
					if(Page is PopupBase)
					{
						PopupBase pm = Page as PopupBase;
						if(GeneralToolbarType.AdminUsersEditPopup == generalToolbarType)
						{
							// Only record key 2 is locked here, and only for users who are not
							// basic. Every other user record stays editable.
							if((2 == pm.PrimaryKey)&&(lut != UserEntityEnum.Service)){isUserBasic = true;}
						}
						else if(GeneralToolbarType.AdminGroupEditPopup == generalToolbarType)
						{
							// Group records 1 and 2 are always view-only. Any other group is
							// view-only for users who are not basic.
							if((1 == pm.PrimaryKey)||(2 == pm.PrimaryKey)){isUserBasic = true;}
							else if(lut != UserEntityEnum.Service){isUserBasic = true;}
						}
						else if(GeneralToolbarType.AdminRoleEditPopup == generalToolbarType)
						{
							// Role record 1 is always view-only. Any other role is view-only for
							// users who are not basic.
							if(1 == pm.PrimaryKey){isUserBasic = true;}
							else if(lut != UserEntityEnum.Service){isUserBasic = true;}
						}
						else if(GeneralToolbarType.ServiceLevelEditPopup == generalToolbarType)
						{
							// Service levels and SLAs below are view-only for every user who is
							// not basic, whatever the record.
							if(lut != UserEntityEnum.Service){isUserBasic = true;}
						}
						else if(GeneralToolbarType.SLAEditPopup == generalToolbarType)
						{
							if(lut != UserEntityEnum.Service){isUserBasic = true;}
						}
					}
					if(isUserBasic == false)
					{
						ToolbarButton buttonSave = new ToolbarButton();
						buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSave);
						buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave;
						buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSave);
						buttonSave.ImageUrl = "../Images/16_save.gif";
						MT.Items.Add(buttonSave);

						buttonSave = new ToolbarButton();
						buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSaveClose);
						buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSaveClose;
						buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSavNClose);
						buttonSave.ImageUrl = "../Images/16_saveClose.gif";
						MT.Items.Add(buttonSave);
					}
					// The print button is added only on the user edit popup. It opens the user
					// print preview for the current key on the client, and has no ID, so it raises
					// no server event.
					if(this.Page is PopupBase)
					{
						PopupBase pm = this.Page as PopupBase;
						if(GeneralToolbarType.AdminUsersEditPopup == generalToolbarType)
						{
							// For the Print button
							ToolbarExtendedButton buttonPrint = new ToolbarExtendedButton();
							buttonPrint.Text = GetLanguageLabel(LanguageLabelEnum.PrintButtonText);
							buttonPrint.Attributes["onclick"] = PrintPreviewPopup.BuildShowPopupScript(pm.PrimaryKey, PrintPreviewPopup.PrintType.User); 
							buttonPrint.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipPrint);
							buttonPrint.ImageUrl = "../Images/16_print.gif";
							MT.Items.Add(buttonPrint);
						}
					}

					// This runs after the print button, so on the user popup the close button
					// comes last.
					if(isUserBasic == true)
					{
						// For the close button
						ToolbarButton buttonClose = new ToolbarButton();
						buttonClose.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonTextNoChanges);;
						buttonClose.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose;
						buttonClose.ImageUrl = "../Images/16_close.gif";
						buttonClose.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipClose);
						MT.Items.Add(buttonClose);
					}
				}	
				else if( GeneralToolbarType.AdminUserImportEditPopup == generalToolbarType )
				{
					// For the Import button
					ToolbarExtendedButton buttonImport = new ToolbarExtendedButton();
					buttonImport.Text = GetLanguageLabel(LanguageLabelEnum.ImportButtonText);
					buttonImport.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonImport;
					buttonImport.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipImport);
					buttonImport.ImageUrl = "../Images/export1.gif";
					MT.Items.Add(buttonImport);
				}
				else if( GeneralToolbarType.PrintPreview == generalToolbarType )
				{
					// For the Print button
					ToolbarExtendedButton buttonPrint = new ToolbarExtendedButton();
					buttonPrint.Text = GetLanguageLabel(LanguageLabelEnum.PrintPreviewPopupTitle);
					buttonPrint.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonPrint;
					buttonPrint.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipPrint);
					buttonPrint.ImageUrl = "../Images/16_print.gif";
					// Printing happens in the browser only. The button's "Print" ID routes any
					// postback to OnPrint.
					buttonPrint.Attributes.Add("onclick", "window.print();"); 
					MT.Items.Add(buttonPrint);

					// For the close button
					ToolbarButton buttonClose = new ToolbarButton();
					buttonClose.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonText);;
					buttonClose.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose;
					buttonClose.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipClose);
					buttonClose.ImageUrl = "../Images/16_close.gif";
					MT.Items.Add(buttonClose);
				}
				else if( GeneralToolbarType.ReportPreview == generalToolbarType )
				{
					// For the Print button
					ToolbarExtendedButton buttonPrint = new ToolbarExtendedButton();
					buttonPrint.Text = GetLanguageLabel(LanguageLabelEnum.PrintPreviewPopupTitle);
					buttonPrint.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonPrint;
					buttonPrint.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipPrint);
					buttonPrint.ImageUrl = "../Images/16_print.gif";
					buttonPrint.Attributes.Add("onclick", "window.print();"); 
					MT.Items.Add(buttonPrint);

					// For the close button
					ToolbarButton buttonClose = new ToolbarButton();
					buttonClose.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonText);;
					buttonClose.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose;
					buttonClose.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipClose);
					buttonClose.ImageUrl = "../Images/16_close.gif";
					MT.Items.Add(buttonClose);

					// For the time period label
					ToolbarLabel timePeriodsLabel = new ToolbarLabel();
					timePeriodsLabel.Text = "     Time period :";
					MT.Items.Add(timePeriodsLabel);

					// For the time period drop down list.
					ToolbarDropDownList timePeriodsDropDownList = new ToolbarDropDownList();
					// The list is put into the toolbar before its ID and items are set.
					MT.Items.Add(timePeriodsDropDownList);
					timePeriodsDropDownList.ID = "TimePeriodsDropDownList";
					// Each selection posts back. The change reaches the page only after
					// AttachTimePeriodsDropDownListEvents has wired the handler.
					timePeriodsDropDownList.AutoPostBack = true;
					timePeriodsDropDownList.Items.Add("Today");
					timePeriodsDropDownList.Items.Add("This Week");
					timePeriodsDropDownList.Items.Add("Last Week");
					timePeriodsDropDownList.Items.Add("Last 7 Days");
					timePeriodsDropDownList.Items.Add("This Month");
					timePeriodsDropDownList.Items.Add("Last Month");
					timePeriodsDropDownList.Items.Add("Last 30 Days");
					timePeriodsDropDownList.Items.Add("This Year");
					timePeriodsDropDownList.Items.Add("Last Year");
					timePeriodsDropDownList.Items.Add("Last 3 Years");
					timePeriodsDropDownList.Items.Add("All Time");
					// The default selection is index 6, "Last 30 Days". Moving or inserting
					// entries above it changes the default.
					timePeriodsDropDownList.SelectedIndex = 6;
				}
				else if( GeneralToolbarType.ArticleEditPopup == generalToolbarType )
				{
					// For the Save button
					ToolbarButton buttonSave = new ToolbarButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSave);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSave);
					buttonSave.ImageUrl = "../Images/16_save.gif";
					MT.Items.Add(buttonSave);

					// For the Save and Close button
					buttonSave = new ToolbarButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSaveClose);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSaveClose;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSavNClose);
					buttonSave.ImageUrl = "../Images/16_saveClose.gif";
					MT.Items.Add(buttonSave);
				}
				else if( GeneralToolbarType.WorkOrderPopup == generalToolbarType )
				{
					// The page must be a PopupBase. Otherwise pm is null and reading PrimaryKey
					// for the print script throws.
					PopupBase pm = this.Page as PopupBase;
					// For the Save button
					ToolbarExtendedButton buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSave);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSave);
					buttonSave.ImageUrl = "../Images/16_save.gif";
					MT.Items.Add(buttonSave);

					// For the Save and Close button
					buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSaveClose);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSaveClose;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSavNClose);
					buttonSave.ImageUrl = "../Images/16_saveClose.gif";
					MT.Items.Add(buttonSave);

					// For the Print button
					buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.PrintButtonText);
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.ToolBarToolTipPrintWorkOrder);
					buttonSave.ImageUrl = "../Images/16_print.gif";
					// This button has no ID, so printing runs entirely from the client-side
					// script.
					buttonSave.Attributes["onclick"] = PrintPreviewPopup.BuildShowPopupScript(pm.PrimaryKey, PrintPreviewPopup.PrintType.WorkOrder); 
					MT.Items.Add(buttonSave);
				}
				else if( GeneralToolbarType.IncidentEditPopup == generalToolbarType )
				{
					// Same precondition as the work order popup: pm must not be null when the
					// print script is built.
					PopupBase pm = this.Page as PopupBase;
					ToolbarExtendedButton buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSave);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSave);
					buttonSave.ImageUrl = "../Images/16_save.gif";
					MT.Items.Add(buttonSave);

					// For the Save and Close button
					buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.AdminActionPopupSaveClose);
					buttonSave.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSaveClose;
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSavNClose);
					buttonSave.ImageUrl = "../Images/16_saveClose.gif";
					MT.Items.Add(buttonSave);

					Permissions p = new Permissions( Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );
					UserEntityEnum userType = p.GetUserType();

					// for send to KB 
					if( UserEntityEnum.Support != userType )
					{
						ToolbarExtendedButton buttonSendToKB = new ToolbarExtendedButton();
						buttonSendToKB.Text = GetLanguageLabel(LanguageLabelEnum.SendgenaralToolBarTipToKBButtonText);
						// The enum name is the ID, which MainToolbar_ButtonClick compares against
						// to raise SendToKnowledgeBase.
						buttonSendToKB.ID = ToolbarEventsEnum.SendToKnowledgeBase.ToString();
						buttonSendToKB.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipSendToKB);
						buttonSendToKB.ImageUrl = "../Images/saveclose1.gif";
						MT.Items.Add(buttonSendToKB);
					}

					buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.PrintButtonText);
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.ToolBarToolTipPrintIncident);
					buttonSave.ImageUrl = "../Images/16_print.gif";
					buttonSave.Attributes["onclick"] = PrintPreviewPopup.BuildShowPopupScript(pm.PrimaryKey, PrintPreviewPopup.PrintType.Incident); 
					MT.Items.Add(buttonSave);
				}
				else if( GeneralToolbarType.PrintPreviewPopup == generalToolbarType )
				{
					ToolbarExtendedButton buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonTextNoChanges);
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.CloseWindowToolTip);
					buttonSave.ImageUrl = "../Images/16_close.gif";
					// Closing and printing are purely client-side here. Neither button has an ID,
					// so no server event is raised. fPrintArticle must exist in the parent frame.
					buttonSave.Attributes["onclick"] = "top.close();";
					MT.Items.Add(buttonSave);

					buttonSave = new ToolbarExtendedButton();
					buttonSave.Text = GetLanguageLabel(LanguageLabelEnum.PrintPreviewPopupTitle);
					buttonSave.ToolTip = GetLanguageLabel(LanguageLabelEnum.PrintButtonToolTip);
					buttonSave.ImageUrl = "../Images/16_print.gif";
					buttonSave.Attributes["onclick"] = "parent.fPrintArticle();";
					MT.Items.Add(buttonSave);
				}
				else if( GeneralToolbarType.IncidentHistoryEditPopup == generalToolbarType )
				{
					// For the close button
					ToolbarButton buttonClose = new ToolbarButton();
					buttonClose.Text = GetLanguageLabel(LanguageLabelEnum.CloseButtonTextNoChanges);;
					buttonClose.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose;
					buttonClose.ToolTip = GetLanguageLabel(LanguageLabelEnum.GeneralToolbarTipClose);
					// Unlike the other close buttons, this one has no image.
					MT.Items.Add(buttonClose);
				}
			}

			// The export button opens the format picker under the popup name the form gives; the
			// chosen format waits in the session for the postback the button makes, which raises
			// OnExport.
			StandardEditToolbarParam exportParam = param as StandardEditToolbarParam;
			if( null != exportParam && null != exportParam.ExportPopupName )
			{
				ToolbarExtendedButton buttonExport = new ToolbarExtendedButton();
				buttonExport.Text = GetLanguageLabel(LanguageLabelEnum.CommonExport);
				buttonExport.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonExport;
				buttonExport.ImageUrl = "../Images/export2.gif";
				buttonExport.Attributes["onclick"] = ModalPopup.BuildOpenPopupScript(PopupBase.CommonDialogsPath + "ExportFormatPickerWebDialog.aspx", "", exportParam.ExportPopupName, ((PageBase)this.Page).UniquePageSessionId);
				MT.Items.Add(buttonExport);
			}
		}

		#region Web Form Designer generated code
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
			this.MT.ButtonClick += new System.EventHandler(this.MainToolbar_ButtonClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Dispatches a posted-back click by the clicked button's ID. An event with no subscribers
		/// is skipped. An ID that matches no branch does nothing.
		/// </summary>
		private void MainToolbar_ButtonClick(object sender, EventArgs e)
		{
			string eventTriggeredInside = ((ToolbarButton)sender).ID;

			if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSave == eventTriggeredInside ) // "Save"
			{
				if( null != OnSave ) // the current client has subscribe to the event
				{
					OnSave(sender, e);
				}
			}
			else if( ToolbarEventsEnum.SendToKnowledgeBase.ToString() == eventTriggeredInside )
			{
				if( null != OnSaveAndClose ) // the current client has subscribe to the event
				{
					OnSaveAndClose(sender, e);
				}
				if( null != SendToKnowledgeBase ) // the current client has subscribe to the event
				{
					// The toolbar-specific events receive the toolbar itself rather than the
					// clicked button.
					SendToKnowledgeBase(MT);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonSaveClose == eventTriggeredInside ) // "SaveClose"
			{
				if( null != OnSaveAndClose ) // the current client has subscribe to the event
				{
					OnSaveAndClose(sender, e);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonPrint == eventTriggeredInside ) // "Print"
			{
				if( null != OnPrint ) // the current client has subscribe to the event
				{
					OnPrint(sender, e);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonExport == eventTriggeredInside ) // "Export"
			{
				if( null != OnExport ) // the current client has subscribe to the event
				{
					OnExport(sender, e);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonClose == eventTriggeredInside ) // "Close"
			{
				if( null != OnClose ) // the current client has subscribe to the event
				{
					OnClose(sender, e);
				}
				// The window is closed after OnClose runs, whether or not anything subscribed to
				// it.
				JavascriptHelper.CloseBrowserWindow();
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonImport == eventTriggeredInside ) // "Import"
			{
				if( null != OnImport ) // the current client has subscribe to the event
				{
					OnImport(sender, e);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._ButtonAddPrivateNote == eventTriggeredInside ) // "AddPrivateNote"
			{
				if( null != OnAddPrivateNote ) // the current client has subscribe to the event
				{
					OnAddPrivateNote(sender, e);
				}
			}
			else if( ToolbarEventsEnum.Delete.ToString() == eventTriggeredInside )
			{
				if( null != Delete ) // the current client has subscribe to the event
				{
					Delete(MT);
				}
			}
			else if( Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._KBNewArticle == eventTriggeredInside )
			{
				if( null != OnKBNewArticle )
				{
					OnKBNewArticle(sender, e);
				}
			}
		}

		private void TimePeriodsDropDownList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( null != OnPeriodsDropDownListIndexChanged ) // the current client has subscribe to the event
			{
				OnPeriodsDropDownListIndexChanged(sender, e);
			}
		}

		/// <summary>
		/// The first button opens the article in a new window by client script. Both buttons carry
		/// the KBNewArticle ID, so a postback from either one raises OnKBNewArticle.
		/// </summary>
		private void GenerateKBContent(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.StandardEditToolbarParam param)
		{
			// Generate has already cleared the items. Clearing again keeps this method correct
			// when it runs on its own.
			MT.Items.Clear();

			// Configure a new window option
			ToolbarExtendedButton buttonOption = new ToolbarExtendedButton();
			buttonOption.Attributes["onclick"] = PrintPreviewPopup.BuildShowPopupScript(param.ArticleID, PrintPreviewPopup.PrintType.KnowledgeBaseArticle);
			buttonOption.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._KBNewArticle;
			buttonOption.ImageUrl = "../Images/newwindow1.gif";
			buttonOption.Text = GetLanguageLabel(LanguageLabelEnum.NewWindow);
			buttonOption.ToolTip = GetLanguageLabel(LanguageLabelEnum.OpenArticleToolTip);
			MT.Items.Add(buttonOption);

			// Print option
			buttonOption = new ToolbarExtendedButton();
			buttonOption.ID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar._KBNewArticle;
			buttonOption.ImageUrl = "../Images/16_print.gif";
			buttonOption.Text = GetLanguageLabel(LanguageLabelEnum.PrintButtonText);
			buttonOption.ToolTip = GetLanguageLabel(LanguageLabelEnum.PrintButtonToolTip);
			// fPrintArticle must be defined on the hosting page.
			buttonOption.Attributes["onclick"] = "fPrintArticle();";
			MT.Items.Add(buttonOption);
		}

		/// <summary>
		/// Builds the knowledge base editing toolbar: new article, new folder, edit, delete, open
		/// in a new window and print, in that order.
		/// </summary>
		private void GenerateKBContentEdit(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.StandardEditToolbarParam param)
		{
			MT.Items.Clear();

			// New Article Option
			ToolbarExtendedButton buttonNewArticle = new ToolbarExtendedButton();
			// ID 0 asks the edit popup for a new item rather than an existing one.
			buttonNewArticle.Attributes["onclick"] = ArticleEdit.BuildShowPopupScript(KnowledgeBaseItemTypeEnum.Article, 0);
			buttonNewArticle.ImageUrl = "../Images/newdocument1.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.AddNewButtonText) + " " + GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarArticleButtonText);
			buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarNewArticleToolTip);
			MT.Items.Add(buttonNewArticle);

			// New Folder Option
			buttonNewArticle = new ToolbarExtendedButton();
			buttonNewArticle.Attributes["onclick"] = ArticleEdit.BuildShowPopupScript(KnowledgeBaseItemTypeEnum.Folder, 0);
			buttonNewArticle.ImageUrl = "../Images/newfolder1.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.AddNewButtonText) + " " + GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarFolderButtonText);
			buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarNewFolderToolTip);
			MT.Items.Add(buttonNewArticle);		
		
			// Open Option
			buttonNewArticle = new ToolbarExtendedButton();
			// This edits the current article. When ArticleID is 0 it behaves like the new-article
			// button.
			buttonNewArticle.Attributes["onclick"] = ArticleEdit.BuildShowPopupScript(KnowledgeBaseItemTypeEnum.Article, param.ArticleID);
			buttonNewArticle.ImageUrl = "../Images/edit1.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarEditButtonText);
			buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarEditToolTip);
			MT.Items.Add(buttonNewArticle);	
		
			// Delete Option
			buttonNewArticle = new ToolbarExtendedButton();
			// The Delete ID routes the confirmation's postback to the Delete event.
			buttonNewArticle.ID = ToolbarEventsEnum.Delete.ToString();
			// With no article selected, or when the lookup returns no rows, the delete button gets
			// no confirmation script and no tooltip.
			if( 0 != param.ArticleID )
			{
				ArrayList list = new ArrayList();
				list.Add(param.ArticleID);
				IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
				KnowledgeBaseItemEntity entity = entityManager.FindEntity(list) as KnowledgeBaseItemEntity;
				// Only the first returned row is read. Its type decides whether the folder or the
				// article confirmation text is used.
				if( 0 != entity.KnowledgeBaseItem.Rows.Count )
				{
					if( (int)KnowledgeBaseItemTypeEnum.Folder == entity.KnowledgeBaseItem[0].KnowledgeBaseItemTypeID )
					{
						// The confirmation popup is given the toolbar's ID and this control's
						// parent, so that confirming can post back through this toolbar.
						buttonNewArticle.Attributes["onclick"] = ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.DeleteKBFolderOps), GetLanguageLabel(LanguageLabelEnum.DeleteKBFolderMessage), MT.ID, this.Parent);
						buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarDeleteArticleToolTip);			
					}
					else
					{
						buttonNewArticle.Attributes["onclick"] = ConfirmationPopup.BuildShowPopupScript(GetLanguageLabel(LanguageLabelEnum.DeleteKBArticleOps), GetLanguageLabel(LanguageLabelEnum.DeleteKBArticleMessage), MT.ID, this.Parent);
						buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.KBContentEditToolbarDeleteArticleToolTip);			
					}
				}
			}
			buttonNewArticle.ImageUrl = "../Images/16_close.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.DelButtonText);
			MT.Items.Add(buttonNewArticle);	
		
			// New Window Option
			buttonNewArticle = new ToolbarExtendedButton();
			buttonNewArticle.Attributes["onclick"] = PrintPreviewPopup.BuildShowPopupScript(param.ArticleID, PrintPreviewPopup.PrintType.KnowledgeBaseArticle);
			buttonNewArticle.ImageUrl = "../Images/newwindow1.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.MainGeneralToolbarOpenButtonText);
			buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.OpenArticleToolTip);
			MT.Items.Add(buttonNewArticle);

			// Print option
			buttonNewArticle = new ToolbarExtendedButton();
			buttonNewArticle.ImageUrl = "../Images/16_print.gif";
			buttonNewArticle.Text = GetLanguageLabel(LanguageLabelEnum.PrintButtonText);
			buttonNewArticle.ToolTip = GetLanguageLabel(LanguageLabelEnum.PrintButtonToolTip);
			buttonNewArticle.Attributes["onclick"] = "fPrintArticle();";
			MT.Items.Add(buttonNewArticle);
		}
	}
}
