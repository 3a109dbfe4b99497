/*
 * Shows and saves the scheduler's enabled option on a popup page, lets the user run the scheduler
 * task on demand, and answers the page's export and print requests. On the first request Page_Load
 * sets the captions, hides the enable checkbox under a Desk licence and loads the stored flag. The
 * control subscribes to the SaveData, ExportData and PrintData events of PopupBase. SaveData
 * appends the flag row to the shared PopupEntity. ExportData and PrintData both go through Export,
 * which builds a group report for the popup's primary key in the requested format.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class GeneralScheduler : ControlBase
    {
		/// <summary>
		/// Mask values of a group find: GroupTemplate makes the find compare the group id.
		/// </summary>
		private enum GroupBaseFieldsEnum
		{
			GroupTemplate = 1
		}

        #region Web UI Controls
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.CheckBox SchedulerEnabledCheckBox;
        protected System.Web.UI.WebControls.Button ForceSchedulerButton;
        #endregion Web UI Controls

        /// <summary>
        /// Key of the option row that holds the scheduler flag. Page_Load reads it and SaveData
        /// writes it as "True" or "False".
        /// </summary>
        private const long SchedulerEnabledOptionID = 8;

        #region Private Methods
        #region Event Handlers
        private void Page_Load(object sender, System.EventArgs e)
        {
            PageBase page = this.Page as PageBase;

            if(!IsPostBack)
            {
                this.Label24.Text = this.GetLanguageLabel(LanguageLabelEnum.SchedulerLabel);
                this.ForceSchedulerButton.Text = this.GetLanguageLabel(LanguageLabelEnum.ForceScheduler);
                this.SchedulerEnabledCheckBox.Text = this.GetLanguageLabel(LanguageLabelEnum.EnableScheduler);


                // Under a Desk licence the checkbox is only hidden: it is still loaded below, and
                // SaveData still writes its Checked state.
                if (LicenseTypeEnum.Desk == BusinessFactory.CreateService().GetLicenceManager().LicenseType)                
                {
                    this.SchedulerEnabledCheckBox.Visible = false;
                }


                IBusinessService service = BusinessFactory.CreateService();               
                IEntityManager em = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
                OptionsEntity entity = (OptionsEntity)em.CreateEmptyEntity();
                entity.AddOptionsRow(0, "", "");
                OptionsEntity mask = (OptionsEntity)em.CreateEmptyEntity();
                mask.AddOptionsRow(0, "", "");
                FindEntityData findEntityData = new FindEntityData(mask, entity);
                OptionsEntity result = (OptionsEntity)em.FindEntity(findEntityData);
                foreach (OptionDataSet.OptionsRow optionsRow in result.Options.Rows)
                {
                    switch (optionsRow.OptionID)
                    {
                        case SchedulerEnabledOptionID:
                            this.SchedulerEnabledCheckBox.Checked = bool.Parse(optionsRow.OptionValue);
                            break;
                    }
                }
            }
        }
        #endregion Event Handlers
        #endregion Private Methods

        #region Page Control Events
        /// <summary>
        /// InitializeEvents casts the page directly, so on a page that is not a PopupBase it throws
        /// InvalidCastException during Init.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            this.InitializeEvents();

            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.ForceSchedulerButton.Click += new System.EventHandler(this.ForceSchedulerButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void InitializeEvents()
        {
            PopupBase popupBase = (PopupBase)this.Page;

            popupBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            popupBase.ExportData += new PopupBaseEventHandler(this.PopupBase_ExportData);
            popupBase.PrintData += new PopupBaseEventHandler(this.PopupBase_PrintData);
        }
        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            this.SaveData();
        }

        private void PopupBase_ExportData(object sender, System.EventArgs e)
        {
            this.ContinueExportProcess();
        }

        private void PopupBase_PrintData(object sender, System.EventArgs e)
        {
            this.Print();
        }

        private void SaveData()
        {
            PopupBase popupBase = this.Page as PopupBase;

            OptionsEntity entity = popupBase.PopupEntity as OptionsEntity;

            entity.AddOptionsRow(SchedulerEnabledOptionID, "", this.SchedulerEnabledCheckBox.Checked.ToString());
        }

        /// <summary>
        /// Loads the group whose key is the popup's PrimaryKey and pairs it with a mask row holding
        /// the GroupTemplate value and the string "False". It then asks the group manager for the
        /// AdministrationDesktop_Groups report as bytes in the given format.
        /// </summary>
        private byte[] Export(string format)
        {
            PopupBase popupBase = (PopupBase)this.Page;

            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager em = service.CreateEntityManager(EntityManagerEnum.GroupEntityManager);

            ArrayList pKey = new ArrayList();
            pKey.Add(popupBase.PrimaryKey);

            IEntity entity = em.FindEntity(pKey);

            GroupEntity entityMask = (GroupEntity)em.CreateEmptyEntity();
            entityMask.AddGroupsRow((long)GroupBaseFieldsEnum.GroupTemplate, false.ToString());

            FindEntityData findEntityData = new FindEntityData();
            findEntityData.Entity = entity;
            findEntityData.EntityMask = entityMask;
            
            byte[] bytes = em.ExportEntity(findEntityData, ExportReportEnum.AdministrationDesktop_Groups, format);

            return bytes;
        }

        private void ContinueExportProcess()
        {            
            // Export settings are read from session data kept per page instance under the
            // GroupEdit export popup name. If nothing is found under that name, no export happens
            // and no message is shown.
            PopupDataReader reader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);

            if (reader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString()))
            {
                string format = (string)reader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

                byte[] bytes = this.Export(format);                

                // The extension follows the format; for example, an extension of pdf gives the
                // file name export.pdf.
                string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));                

                this.AttachBufferToDownloadFrame(fileName, bytes, "../CommonDialogs/");
            }
        }
        private void Print()
        {
            // Printing always exports as PDF, passing the enum member's name as the format. It
            // then shows the bytes in a print preview popup opened from the dialogs folder.
            byte[] bytes = this.Export(ExportFormatTypeEnum.PDF.ToString());

            this.ShowPrintPreviewPopup("../CommonDialogs/", bytes);            
        }
        #region Scheduler Tab
        /// <summary>
        /// Starts the scheduler task through a new entry point whether or not the enabled checkbox
        /// is ticked, and shows the user no result.
        /// </summary>
        private void ForceSchedulerButton_Click(object sender, System.EventArgs e)
        {
            Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow.SchedulerEntryPoint scheduler = new Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow.SchedulerEntryPoint();
            scheduler.ExecuteSchedulerTask();
        }
        #endregion Scheduler Tab
        #endregion Page Control Events
    }
}
