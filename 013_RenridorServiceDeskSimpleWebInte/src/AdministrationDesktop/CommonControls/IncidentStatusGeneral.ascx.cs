/*
 * Backs a popup form with a name box and an active checkbox, filling them on first load and
 * answering the hosting page's save, export and print events. The hosting PopupBase page carries
 * the primary key, the popup entity and the saving flag, and the control reads and writes them.
 * Saving only prepares a one-row entity and sets the flag on the page. Export and print load the
 * stored record by key and render it through the incident status report, as a download or a print
 * preview.
 */
using System;
using System.Collections; 
using System.ComponentModel; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities; 
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class IncidentStatusGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckBox;
		protected System.Web.UI.WebControls.TextBox NameTextBox;
	
		
		#region Event Handling

		/// <summary>
		/// Runs its setup on the first request only, so posted values survive postbacks. Row 0 is
		/// read without a count check, so a non-null entity must carry at least one row.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) 
			{
				NameLabel.Text		= GetLanguageLabel(LanguageLabelEnum.Common_NameLabel);
                ActiveCheckBox.Text = GetLanguageLabel(LanguageLabelEnum.Common_Active);
				
				PopupBase rPopuBase = (PopupBase) Page;			
				
				// When the page has no entity yet, the fields are left at their defaults.
				if (rPopuBase.PopupEntity != null) 
				{
					IncidentOriginEntity popupEntity		= (IncidentOriginEntity) rPopuBase.PopupEntity;

					NameTextBox.Text					= popupEntity.IncidentOrigin[0].IncidentOriginName;					
                    ActiveCheckBox.Checked              = popupEntity.IncidentOrigin[0].Active;
				}				
			}
		}


		#endregion
		
		#region Web Form Designer generated code
		
		/// <summary>
		/// Handlers are attached on every Init, so the page's events reach this control on
		/// postbacks too.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
		#region Private Functions

		/// <summary>
		/// Casting Page fails with InvalidCastException unless the host page derives from
		/// PopupBase.
		/// </summary>
		private void InitializeEvents()
		{
			PopupBase rPopuBase		= (PopupBase) Page;

			rPopuBase.SaveData		+= new PopupBaseEventHandler(PopupBase_SaveData);
			rPopuBase.ExportData	+= new PopupBaseEventHandler(PopupBase_ExportData);
			rPopuBase.PrintData		+= new PopupBaseEventHandler(PopupBase_PrintData);
		}

		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			SaveData();
		}

		private void PopupBase_ExportData(object sender, EventArgs e)
		{
			ContinueExportProcess();
		}

		private void PopupBase_PrintData(object sender, EventArgs e)
		{
			Print();
		}

		/// <summary>
		/// Builds a one-row entity from the page's primary key and the current form values, stores
		/// it as the page's PopupEntity and sets SaveingPopupEntity.
		/// </summary>
		private void SaveData()
		{
			IBusinessService	rService = BusinessFactory.CreateService();
			IEntityManager		rManager = rService.CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);

			IncidentOriginEntity rEntity = (IncidentOriginEntity) rManager.CreateEmptyEntity();

			PopupBase rPopuBase		= (PopupBase) Page;

			rEntity.IncidentOrigin.AddIncidentOriginRow(rPopuBase.PrimaryKey, NameTextBox.Text, ActiveCheckBox.Checked);

			rPopuBase.PopupEntity		= rEntity;
			rPopuBase.SaveingPopupEntity	= true;
		}

		/// <summary>
		/// Fetches the record for the single primary key and pairs it with a one-row mask entity in
		/// FindEntityData. The manager renders that pair as the incident status report in the
		/// requested format.
		/// </summary>
		private byte[] Export(string format)
		{
			PopupBase rPopuBase			= (PopupBase) Page;
			IBusinessService	rService		= BusinessFactory.CreateService();
			IEntityManager		rManager		= rService.CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);

			ArrayList PrimaryKeys		= new ArrayList();
			PrimaryKeys.Add(rPopuBase.PrimaryKey);			

			IEntity Entity						= rManager.FindEntity(PrimaryKeys);

			IncidentOriginEntity emptyMask		= (IncidentOriginEntity) rManager.CreateEmptyEntity();
			emptyMask.AddIncidentOriginRow(1, false.ToString(),false);			
			
			FindEntityData findData				= new FindEntityData();
			findData.Entity						= Entity;
			findData.EntityMask					= emptyMask;	

			byte[] buffer							= rManager.ExportEntity(findData, ExportReportEnum.AdministrationDesktop_IncidentData_IncidentStatus, format);

			return buffer;			
		}

		/// <summary>
		/// Nothing happens unless the export popup's data is found in session for this page's
		/// unique session id. The stored format drives both the report and the file name, e.g. an
		/// extension of xls gives export.xls.
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader	popupDataReader		= new PopupDataReader(((PageBase) Page).UniquePageSessionId);

			if (popupDataReader.LoadDataFromSession(SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString()))
			{
				string exportFormat					= (string) popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] buffer						= Export(exportFormat);

				string attachmentFilename			= String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));							

				AttachBufferToDownloadFrame(attachmentFilename, buffer, PopupBase.CommonDialogsPath);
			}					
		}

		/// <summary>
		/// Printing is an export in the HTML40 format, whose bytes go to the print preview popup.
		/// </summary>
		private void Print()
		{
			byte[] buffer						= Export(ExportFormatTypeEnum.HTML40.ToString());

			ShowPrintPreviewPopup(PopupBase.CommonDialogsPath, buffer);
		}        


		#endregion
	}
}
