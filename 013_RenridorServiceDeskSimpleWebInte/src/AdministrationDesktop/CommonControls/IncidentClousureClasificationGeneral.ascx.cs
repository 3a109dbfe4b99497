namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Collections;
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	/// Edit area for one closure classification inside a popup page. It assumes the hosting page is
	/// a PopupBase and casts Page to it without checking, so hosting it on any other page throws
	/// InvalidCastException.
	/// </summary>
	public class IncidentClousureClasificationGeneral : ControlBase
	{
		#region aspx controls
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckBox;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
		#endregion

		/// <summary>
		/// Handles the Page control's Load event, which occurs when the page is loaded.
		/// </summary>
		/// <param name="sender">
		/// The sender to the Page control.
		/// </param>
		/// <param name="e">
		/// The event arguments that are passed.
		/// </param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Labels are set only on the first request; after that view state keeps the texts
				// across postbacks.
				NameLabel.Text = GetLanguageLabel(LanguageLabelEnum.IncidentClosureClasificationName);
				ActiveCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.Active);

				// Create a reference on the current page.
				PopupBase currentPopupBase = (PopupBase)Page;

				// Initialize state.
				if (currentPopupBase.PopupEntity != null)  
				{
					// A non-null PopupEntity is assumed to be a ClosureClassificationEntity with
					// at least one row. Row 0 is the only one read, and an empty table throws.
					ClosureClassificationEntity closureClassificationEntity = (ClosureClassificationEntity)currentPopupBase.PopupEntity;
					NameTextBox.Text = closureClassificationEntity.ClosureClassification[0].ClosureClassificationName;
					ActiveCheckBox.Checked = closureClassificationEntity.ClosureClassification[0].Active;
				}
			}
		}

		#region OnInit
		/// <summary>
		/// Handles the raising the Init event. The Init event initializes the page framework.
		/// </summary>
		/// <param name="e">
		/// An EventArgs that contains the event data.
		/// </param>
		protected override void OnInit( System.EventArgs e )
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// Initialize events.
			InitializeEvents();

			// Call the base class Init method.
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Bind to Page Load event.
			Load += new EventHandler(Page_Load);
		}

		/// <summary>
		/// Runs from OnInit, so the handlers are attached before any popup event can fire on a
		/// postback. It has to run on every request because event subscriptions are not kept
		/// between requests.
		/// </summary>
		private void InitializeEvents()
		{
			PopupBase popupBase = (PopupBase)Page;
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData); 
			popupBase.ExportData += new PopupBaseEventHandler(PopupBase_ExportData); 
			popupBase.PrintData += new PopupBaseEventHandler(PopupBase_PrintData); 
		}
		#endregion

		#region PopupBase event implementation
		/// <summary>
		/// Raised by the popup page when the user saves. This control only fills the entity; it
		/// does not persist anything itself.
		/// </summary>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			// Continue save process:
			SaveData();
		}

		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{
			// Continue export process:
			ContinueExportProcess();
		}

		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{
			// Continue print process:
			Print();
		}
		#endregion

		#region Private methods
		#region Manipulation methods
		/// <summary>
		/// Builds a one-row entity from the form, keyed by the popup's PrimaryKey. It hands the
		/// entity to the popup and sets SaveingPopupEntity, so the popup can tell this control has
		/// finished its part of the save.
		/// </summary>
		private void SaveData()
		{
			// Create business service and entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			// Each call creates its own service and manager. Nothing from an earlier request is
			// reused.
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);

			// Create an empty entity.
			ClosureClassificationEntity closureClassificationEntity = (ClosureClassificationEntity)entityManager.CreateEmptyEntity();

			// Create a reference on the current page.
			PopupBase currentPopupBase = (PopupBase)Page;

			// Fill the entity.
			closureClassificationEntity.ClosureClassification.AddClosureClassificationRow(currentPopupBase.PrimaryKey, 
				NameTextBox.Text, ActiveCheckBox.Checked);

			// Save the Popup Entity in the popup's property
			currentPopupBase.PopupEntity = closureClassificationEntity;

			// Setup the SaveingPopupEntity property that indicates the popup is done saving its data.
			currentPopupBase.SaveingPopupEntity = true;
		}

		/// <summary>
		/// Export report based on selected filter field
		/// </summary>
		/// <param name="format">Export format.</param>
		private byte[] Export(string format)
		{
			// Create a reference on the current page.
			PopupBase currentPopupBase = (PopupBase)Page;

			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			// The export reloads the stored entity by its primary key instead of using the unsaved
			// form values, so the report shows what is already saved.
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);

			// Create primary keys collection.
			ArrayList primaryKeys = new ArrayList();
			// FindEntity here takes a list of key values, with one entry per key column. Closure
			// classification has a single key, so the list holds one item.
			primaryKeys.Add(currentPopupBase.PrimaryKey);

			// Find existent entity.
			IEntity entity = entityManager.FindEntity(primaryKeys);

			// Create mask entity.
			ClosureClassificationEntity entityMask = (ClosureClassificationEntity)entityManager.CreateEmptyEntity();
			// The mask is passed to ExportEntity together with the found entity. The values 1,
			// bool.FalseString and false go into the mask row's key, name and active fields, in
			// that order.
			entityMask.AddClosureClassificationRow(1, bool.FalseString, false);

			FindEntityData findData = new FindEntityData();		
			findData.Entity = entity;
			findData.EntityMask = entityMask;

			byte[] buffer = entityManager.ExportEntity(findData,
				ExportReportEnum.AdministrationDesktop_IncidentData_IncidentClosureClassification, format);

			return buffer;
		}

		/// <summary>
		/// Runs only if the export popup has stored its data in session under this page's unique
		/// session id. Otherwise nothing is downloaded.
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			// The session entry is read under the IncidentCategory popup name, not a
			// closure-classification one. Export only goes ahead if data was stored under that
			// name.
			if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentData_IncidentCategory.ToString()))
			{
				string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] reportBody = Export(exportFormat);

				// Finally attach buffer to download frame with requested name.
				string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				// Only the extension depends on the format. The file is always named "export",
				// e.g. "export.htm" when the format maps to "htm".
				AttachBufferToDownloadFrame(fileName, reportBody, "../CommonDialogs/");
			}
		}
		#endregion

		/// <summary>
		/// Shows PrintPreivew Popup. Generates report for the current enity and posts 
		/// the data to the PrintPreview Popup page
		/// </summary>
		private void Print()
		{
			// Printing reuses the export path with the HTM format, and the result is shown in the
			// print-preview dialog.
			byte[] reportBody = Export(ExportFormatTypeEnum.HTML40.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/", reportBody);
		}
		#endregion
	}
}
