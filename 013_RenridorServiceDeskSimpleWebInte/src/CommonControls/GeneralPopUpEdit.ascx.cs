/*
 * Hosts the shared chrome of a popup edit page: toolbar, menu, tab strip, page title, top-right
 * header and status bar. OnInit caches the tab strip's items and the multipage's controls and
 * subscribes to the hosting PopupBase page's SaveCompleted event. Load then sets up the tab strip
 * and builds the toolbar and menu, and a completed save builds the toolbar and menu again. The
 * page calls UpdateStatus or UpdateHeaderAndStatusBar to fill the header, title and status bar
 * with language labels.
 */
using System;
using System.Data;
using Infragistics.WebUI.UltraWebChart;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Shared.Styles;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using Microsoft.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	/// <summary>
	/// Parameter object for GM.Generate; each instance created in this file is passed with
	/// CreateNewWorkOrder left unset.
	/// </summary>
	public class GeneralMenuParam
	{
		public string  CreateNewWorkOrder;

	}
	public class GeneralPopUpEdit : ControlBase
	{
		/// <summary>
		/// Chooses the toolbar layout built by GT.Generate, and defaults to the standard admin edit
		/// popup.
		/// </summary>
		public GeneralToolbarType ToolbarType = GeneralToolbarType.StandardAdminEditPopup;
		public GeneralToolbar GT;
		public GeneralMenu GM;
		public TopMenuRight TMR;
		public StatusBar SB;
		public TabStrip TabStrip;
		public MultiPage MultiPage;
		public TabItemCollection TabStripTabItemCollection;
		public System.Web.UI.ControlCollection MultiPageControlCollection;
		public ExportPopupNamesEnum ExportPopupNameType;
		public HtmlGenericControl PageTitle;

		public LanguageLabelEnum TopMenuRightContentTextEntity;
		public LanguageLabelEnum StatusBarContentTextNew;
		public LanguageLabelEnum StatusBarContentTextExisting;
		public GeneralMenuType MenuType;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Runs before the null checks, so the tab strip is set up even when no toolbar or menu
            // is assigned.
            SetupTabStrip(TabStrip);
			if (GT != null)
			{
				StandardEditToolbarParam pMiscFilterData = new StandardEditToolbarParam();
				// The toolbar receives the export popup as the enum member's name string.
				pMiscFilterData.ExportPopupName = ExportPopupNameType.ToString();
				GT.Generate(ToolbarType,pMiscFilterData);
			}
			if (GM != null)
			{
				GeneralMenuParam gmp = new GeneralMenuParam();
				GM.Generate(MenuType, gmp);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			if (TabStrip != null)
			{
				TabStripTabItemCollection = TabStrip.Items;
			}
			if (MultiPage != null)
			{
				MultiPageControlCollection = MultiPage.Controls;
			}
			// The hosting page must derive from PopupBase, because its SaveCompleted event is
			// subscribed to on the next line.
			PopupBase popup = this.Page as PopupBase;
			popup.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);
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
			this.Load += new System.EventHandler(Page_Load);
		}

		/// <summary>
		/// Does nothing unless both TMR and SB are set; PageTitle is written without a check, so it
		/// must be set too.
		/// </summary>
		public void UpdateStatus(bool fIsEntityExist, string strInEntityName)
		{
			//Update TMR/SB
			if (TMR != null && SB != null)
			{
				//Update TMR
				if (!fIsEntityExist)
				{
					string strTopMenuRightContentText = GetLanguageLabel(TopMenuRightContentTextEntity);
					string tmpCaption = GetLanguageLabel(LanguageLabelEnum.New);
					TMR.ContentText = strTopMenuRightContentText + ": " + tmpCaption;
					PageTitle.InnerText = tmpCaption + strTopMenuRightContentText;

					SB.TitleText = GetLanguageLabel(LanguageLabelEnum.StatusBarTitleText);
					SB.ContentText = GetLanguageLabel(StatusBarContentTextNew);
					return;
				}
				//else Edit mode
				string tempText = GetLanguageLabel(TopMenuRightContentTextEntity);
				string strWOEditModeText = tempText + ": " + strInEntityName;
				TMR.ContentText = strWOEditModeText;
				PageTitle.InnerText = strWOEditModeText;

				//Update SB
				SB.TitleText = GetLanguageLabel(LanguageLabelEnum.StatusBarTitleText);
				// Only the status bar copy of the name is HTML-encoded.
				SB.ContentText = GetLanguageLabel(StatusBarContentTextExisting) + System.Web.HttpUtility.HtmlEncode(strInEntityName);
			}
		}
		public void UpdateHeaderAndStatusBar(PopUpHeaderStatusBar popUpHeaderStatusBar)
		{
			//Update TMR/SB
			if (!popUpHeaderStatusBar.IsEntityExist)
			{
				// A new entity leaves the header, title and status bar untouched; UpdateStatus
				// covers the new case.
				return;
			}
			if (TMR != null && SB != null)
			{
				//Update TMR
				string strEntityID = GetLanguageLabel(TopMenuRightContentTextEntity);
				// For ID 42 and the name "Pump", the header reads "ID: 42 - <entity label>: Pump"
				// and the title reads "ID: 42".
				string strWOEditModeText = GetLanguageLabel(LanguageLabelEnum.ID) + ": " +
					popUpHeaderStatusBar.ID.ToString() + " - " +
					strEntityID + ": " +
					popUpHeaderStatusBar.EntityName;

				TMR.ContentText = strWOEditModeText;
                PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ID) + ": " + popUpHeaderStatusBar.ID.ToString();

				//Update SB
				SB.TitleText = GetLanguageLabel(LanguageLabelEnum.StatusBarTitleText);
				// The status bar text contains bold markup, and the dates use DateTime.ToString,
				// which follows the current culture.
				SB.ContentText = (GetLanguageLabel(StatusBarContentTextExisting)
					+ " <b>" + GetLanguageLabel(LanguageLabelEnum.ID) + ":</b> " + popUpHeaderStatusBar.ID.ToString()
					+ " -  <b>" + GetLanguageLabel(LanguageLabelEnum.CreateDate) + ":</b> " + popUpHeaderStatusBar.CreateDate.ToString()
					+ " -  <b>" + GetLanguageLabel(LanguageLabelEnum.ModifiedDate) + ":</b> " + popUpHeaderStatusBar.ModifiedDate.ToString());
			}
		}

		/// <summary>
		/// Repeats the toolbar and menu building from Page_Load so that both reflect the saved
		/// entity; the entity ID is not used.
		/// </summary>
		void PopupBase_SaveCompleted(long lEntityID)
		{
			if (GT != null)
			{
				StandardEditToolbarParam pMiscFilterData = new StandardEditToolbarParam();
				pMiscFilterData.ExportPopupName = ExportPopupNameType.ToString();
				GT.Generate(ToolbarType,pMiscFilterData);
			}
			if(GM != null)
			{
				GeneralMenuParam gmp = new GeneralMenuParam();
				GM.Generate(MenuType, gmp);
			}
		}
	}
    /// <summary>
    /// Handles the header and statusbar for the popup screens
    /// </summary>
	public class PopUpHeaderStatusBar
	{
		/// <summary>
		/// When false, UpdateHeaderAndStatusBar returns without changing anything.
		/// </summary>
		public bool IsEntityExist;
		public string EntityName;
		public System.DateTime CreateDate;
		public System.DateTime ModifiedDate;
		public long ID;

		public PopUpHeaderStatusBar(bool inIsEntityExist, string inEntityName, System.DateTime inCreateDate, System.DateTime inModifiedDate, long inID)
		{
			IsEntityExist = inIsEntityExist;
			EntityName = inEntityName;
			CreateDate = inCreateDate;
			ModifiedDate = inModifiedDate;
			ID = inID;
		}
	}
}
