/*
 * Lets a popup page edit one service level's weekly working hours and its list of blocked dates,
 * and export or print that service level. On first load Page_Load sets the captions, then either
 * Display copies the working-hour rows and blocked dates of the page's PopupEntity into seven sets
 * of day controls and a list box, or default times are written into them. Between postbacks the
 * list box is changed by the choose-date popup and the remove button, and CopySettingsFromSLA can
 * refill the controls from another service level. When the host PopupBase raises SaveData,
 * SaveData parses the controls back into new rows of the entity's child entities. ExportData and
 * PrintData get a report from the service level entity manager.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using JaltaZo;
using ExportFormatTypeEnum=Renridor.ServiceDesk.BusinessEntities.ExportFormatTypeEnum;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    /// Edits the working hours and blocked dates of a service level.
    /// </summary>
    public class ServiceLevelperationTime : ControlBase
    {
        /// <summary>
        /// Captions filled once in Page_Load with day names and separator texts from
        /// GetLanguageLabel.
        /// </summary>
        protected Label Label1,Label2,Label3,Label4,Label5,Label6,Label7,Label8,Label9,Label10,Label11,Label12,Label13;
        protected Label Label14,Label15,Label16,Label17,Label18,Label19,Label20,Label21,Label22,Label23,Label24;

        /// <summary>
        /// One checkbox per day, whose Checked value is read from and written to the Active column
        /// of that day's working-hour row; the number suffix is the same weekday number (1 to 7)
        /// that Display switches on.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox ActivateCheckbox1,ActivateCheckbox2,ActivateCheckbox3,ActivateCheckbox4;
        protected System.Web.UI.WebControls.CheckBox ActivateCheckbox5,ActivateCheckbox6,ActivateCheckbox7;

        protected System.Web.UI.WebControls.Label TODOLabel;
        /// <summary>
        /// Each day has begin hour, begin minute, end hour and end minute boxes with the same 1 to
        /// 7 suffix as its checkbox. They hold plain text and are only checked when SaveData parses
        /// them.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox1,BeginMinuteTextBox1,EndHourTextBox1,EndMinuteTextBox1;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox2,BeginMinuteTextBox2,EndHourTextBox2,EndMinuteTextBox2;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox3,BeginMinuteTextBox3,EndHourTextBox3,EndMinuteTextBox3;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox4,BeginMinuteTextBox4;
        protected System.Web.UI.WebControls.TextBox EndHourTextBox4,EndMinuteTextBox4;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox5,BeginMinuteTextBox5,EndHourTextBox5,EndMinuteTextBox5;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox6,BeginMinuteTextBox6,EndHourTextBox6,EndMinuteTextBox6;
        protected System.Web.UI.WebControls.TextBox BeginHourTextBox7,BeginMinuteTextBox7,EndHourTextBox7,EndMinuteTextBox7;
        protected System.Web.UI.WebControls.Button RemoveBlockedButton;
        /// <summary>
        /// Holds the blocked dates as short date strings; between postbacks it is the only place
        /// the edited dates live, and SaveData and ChooseBlockedButton_Click parse these strings
        /// back into dates.
        /// </summary>
        protected System.Web.UI.WebControls.ListBox BlockedListBox;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.WebControls.Button ChooseBlockedButton;

        /// <summary>
        /// Its member's name string identifies the date popup, both when the client script that
        /// opens it is built and when its result is read back.
        /// </summary>
        private enum PopupNameEnum
        {
            ChooseBlockedDate
        }
        private enum ViewStateEnum
        {
            BlockedDates
        }

        /// <summary>
        /// Does all its work only on the first request; on postbacks the text boxes, checkboxes and
        /// list box keep their posted values, so reloading them here would overwrite the user's
        /// edits.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // show the language frace.
                Label1.Text = GetLanguageLabel(LanguageLabelEnum.MondayLabel);
                Label2.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label3.Text = GetLanguageLabel(LanguageLabelEnum.To);
                Label4.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                TODOLabel.Text = GetLanguageLabel(LanguageLabelEnum.ActivateLabel);

                Label5.Text = GetLanguageLabel(LanguageLabelEnum.TuesdayLabel);
                Label6.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label7.Text = GetLanguageLabel(LanguageLabelEnum.To);
                Label8.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label9.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                Label10.Text = GetLanguageLabel(LanguageLabelEnum.WednesdayLabel);
                Label11.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label12.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                Label13.Text = GetLanguageLabel(LanguageLabelEnum.ThursdayLabel);
                Label14.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label15.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                Label16.Text = GetLanguageLabel(LanguageLabelEnum.FridayLabel);
                Label17.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label18.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                Label19.Text = GetLanguageLabel(LanguageLabelEnum.SaturdayLabel);
                Label20.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label21.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                Label22.Text = GetLanguageLabel(LanguageLabelEnum.SundayLabel);
                Label23.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);
                Label24.Text = GetLanguageLabel(LanguageLabelEnum.PointLabel);

                ChooseBlockedButton.Text = GetLanguageLabel(LanguageLabelEnum.ChooseDateValue);
                RemoveBlockedButton.Text = GetLanguageLabel(LanguageLabelEnum.RemoveLabel);
                DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.ServiceLevelInformationLabel);

                // The button opens the date popup on the client via this script. The server Click
                // handler then reads the chosen date under the same popup name.
                ChooseBlockedButton.Attributes.Add("onclick", ChooseDatePopup.BuildShowPopupScript(PopupNameEnum.ChooseBlockedDate.ToString(), this));

                // The cast requires the host page to be a PopupBase and throws
                // InvalidCastException otherwise. A null PopupEntity takes the else branch, which
                // fills the form with defaults instead of stored values.
                PopupBase popupBase = (PopupBase)Page;
                if (popupBase.PopupEntity != null)
                {
                    ServiceLevelEntity serviceLevelEntity = (ServiceLevelEntity)popupBase.PopupEntity;

                    // Both lists come from the service level and are turned into entities with
                    // FindEntity inside Display; blocked dates are listed first, working hours
                    // second, matching Display's parameter order.
                    ArrayList blockedArrayList = serviceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);
                    ArrayList workingHourArrayList = serviceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
                    Display(blockedArrayList, workingHourArrayList);
                }
                else
                {
                    // clear the form.
                    BeginHourTextBox1.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox1.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox1.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox1.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox1.Checked = false;
                                                                                                    
                    BeginHourTextBox2.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox2.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox2.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox2.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox2.Checked = false;
                                                                                                    
                    BeginHourTextBox3.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox3.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox3.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox3.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox3.Checked = false;
                                                                                                    
                    BeginHourTextBox4.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox4.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox4.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox4.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox4.Checked = false;
                                                                                                                           
                    BeginHourTextBox5.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox5.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox5.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox5.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox5.Checked = false;
                                                                                                                           
                    BeginHourTextBox6.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox6.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox6.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox6.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox6.Checked = false;
                                                                                        
                    BeginHourTextBox7.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromHourValue);
                    BeginMinuteTextBox7.Text = GetLanguageLabel(LanguageLabelEnum.InitialFromMinuteValue);
                    EndHourTextBox7.Text = GetLanguageLabel(LanguageLabelEnum.InitialToHourValue);
                    EndMinuteTextBox7.Text = GetLanguageLabel(LanguageLabelEnum.InitialToMinuteValue);
                    ActivateCheckbox7.Checked = false;
                }
            }
        }
        /// <summary>
        /// Adds each blocked date to BlockedListBox without clearing it first, so a second call
        /// appends after the dates already listed. It then copies every working-hour row into the
        /// controls chosen by the row's WeekDay. Rows with a WeekDay outside 1 to 7 match no case
        /// and are ignored. If two rows share a weekday, the later one wins.
        /// </summary>
        private void Display(ArrayList blockedArrayList, ArrayList workingHourArrayList)
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager blockedDateEntityManager = businessService.CreateEntityManager(EntityManagerEnum.BlockedDateEntityManager);
            // The blocked-date lookup is skipped for a null or empty key list, leaving the list
            // box as it is.
            if (blockedArrayList != null && blockedArrayList.Count != 0)
            {
                BlockedDateEntity blockedDateEntity = (BlockedDateEntity)blockedDateEntityManager.FindEntity(blockedArrayList);
                foreach (BlockedDateDataSet.BlockedDateRow row in blockedDateEntity.BlockedDate.Rows)
                {
                    // ToShortDateString uses the current culture, and SaveData parses the text
                    // back with DateTime.Parse, so the round trip relies on both running under the
                    // same culture.
                    BlockedListBox.Items.Add(row.BlockedDate.ToShortDateString());
                }
            }
            {
                IEntityManager workingHourEntityManager = businessService.CreateEntityManager(EntityManagerEnum.WorkingHourEntityManager);
                // Unlike the blocked dates, the working-hour list is passed to FindEntity without
                // a null or empty check.
                WorkingHourEntity workingHourEntity = (WorkingHourEntity)workingHourEntityManager.FindEntity(workingHourArrayList);
                foreach (WorkingHourDataSet.WorkingHourRow row in workingHourEntity.WorkingHour.Rows)
                {
                    // Example: a row with WeekDay 3, StartTime 08:30 and EndTime 17:05 puts "8"
                    // and "30" into BeginHourTextBox3 and BeginMinuteTextBox3, and "17" and "5"
                    // into the end boxes. Minutes are written without a leading zero.
                    switch (row.WeekDay)
                    {
                        case 1:
                            BeginHourTextBox1.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox1.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox1.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox1.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox1.Checked = row.Active;
                            break;

                        case 2:
                            BeginHourTextBox2.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox2.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox2.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox2.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox2.Checked = row.Active;
                            break;

                        case 3:
                            BeginHourTextBox3.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox3.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox3.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox3.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox3.Checked = row.Active;
                            break;

                        case 4:
                            BeginHourTextBox4.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox4.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox4.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox4.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox4.Checked = row.Active;
                            break;

                        case 5:
                            BeginHourTextBox5.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox5.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox5.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox5.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox5.Checked = row.Active;
                            break;

                        case 6:
                            BeginHourTextBox6.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox6.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox6.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox6.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox6.Checked = row.Active;
                            break;

                        case 7:
                            BeginHourTextBox7.Text = row.StartTime.Hour.ToString();
                            BeginMinuteTextBox7.Text = row.StartTime.Minute.ToString();
                            EndHourTextBox7.Text = row.EndTime.Hour.ToString();
                            EndMinuteTextBox7.Text = row.EndTime.Minute.ToString();
                            ActivateCheckbox7.Checked = row.Active;
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// InitializeEvents runs after InitializeComponent and before base.OnInit. Both the button
        /// and Load handlers and the host page's events are therefore attached during init, before
        /// Load and postback events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            InitializeEvents();
            base.OnInit(e);
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.ChooseBlockedButton.Click += new System.EventHandler(this.ChooseBlockedButton_Click);
            this.RemoveBlockedButton.Click += new System.EventHandler(this.RemoveBlockedButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        /// <summary>
        /// Subscribes to the four events of the host PopupBase, so that page decides when saving,
        /// exporting, printing and copying happen. Like the other methods, it requires the page to
        /// be a PopupBase.
        /// </summary>
        private void InitializeEvents()
        {
            PopupBase popupBase = (PopupBase)Page;
            popupBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            popupBase.ExportData += new PopupBaseEventHandler(this.PopupBase_ExportData);
            popupBase.PrintData += new PopupBaseEventHandler(this.PopupBase_PrintData);
            popupBase.CopySettingsFromSLA += new PopupBaseEventHandler(this.popupBase_CopySettingsFromSLA);
        }

        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            SaveData();
        }
        private void PopupBase_ExportData(object sender, System.EventArgs e)
        {
            ContinueExportProcess();
        }
        private void PopupBase_PrintData(object sender, System.EventArgs e)
        {
            Print();
        }
        /// <summary>
        /// Appends seven working-hour rows and one blocked-date row per list box entry to the full
        /// child entities of PopupEntity. The third argument of each working-hour row is the
        /// weekday number Display switches on, so each day's controls go to the same day they were
        /// loaded from. Persisting the entity is not done here.
        /// </summary>
        private void SaveData()
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager blockedDateEntityManager = businessService.CreateEntityManager(EntityManagerEnum.WorkingHourEntityManager);

            PopupBase popupBase = (PopupBase)Page;

            WorkingHourEntity workingHourEntity = (WorkingHourEntity)popupBase.PopupEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);

            DateTime startTimeDateTime;
            DateTime endTimeDateTime;
            try
            {
                // Hour and minute are joined with a colon and parsed as a time of day on the
                // current date. Example: "8" and "30" give "8:30", which becomes 08:30 today; only
                // the time part carries meaning.
                startTimeDateTime = DateTime.Parse(BeginHourTextBox1.Text + ":" + BeginMinuteTextBox1.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox1.Text + ":" + EndMinuteTextBox1.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(0, 0, 1, startTimeDateTime, endTimeDateTime, ActivateCheckbox1.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox2.Text + ":" + BeginMinuteTextBox2.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox2.Text + ":" + EndMinuteTextBox2.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(1, 0, 2, startTimeDateTime, endTimeDateTime, ActivateCheckbox2.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox3.Text + ":" + BeginMinuteTextBox3.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox3.Text + ":" + EndMinuteTextBox3.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(2, 0, 3, startTimeDateTime, endTimeDateTime, ActivateCheckbox3.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox4.Text + ":" + BeginMinuteTextBox4.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox4.Text + ":" + EndMinuteTextBox4.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(3, 0, 4, startTimeDateTime, endTimeDateTime, ActivateCheckbox4.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox5.Text + ":" + BeginMinuteTextBox5.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox5.Text + ":" + EndMinuteTextBox5.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(4, 0, 5, startTimeDateTime, endTimeDateTime, ActivateCheckbox5.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox6.Text + ":" + BeginMinuteTextBox6.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox6.Text + ":" + EndMinuteTextBox6.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(5, 0, 6, startTimeDateTime, endTimeDateTime, ActivateCheckbox6.Checked);
                startTimeDateTime = DateTime.Parse(BeginHourTextBox7.Text + ":" + BeginMinuteTextBox7.Text);
                endTimeDateTime = DateTime.Parse(EndHourTextBox7.Text + ":" + EndMinuteTextBox7.Text);
                workingHourEntity.WorkingHour.AddWorkingHourRow(6, 0, 7, startTimeDateTime, endTimeDateTime, ActivateCheckbox7.Checked);
            }
            catch
            {
                String clientScriptCode = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.MessageWarningLabel),
                    GetLanguageLabel(LanguageLabelEnum.ServiceLevelTimeWarningMessage), MessagePopup.PopupTypeEnum.Standard);
                popupBase.ClientScriptingManager.AddGlobalScriptCode(clientScriptCode);
                popupBase.SaveingPopupEntity = false;
            }

            // The blocked-date rows are added whether or not the working-hour block failed.
            BlockedDateEntity blockedDateEntity = (BlockedDateEntity)popupBase.PopupEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);

            // Gives the blocked-date rows the running numbers 0, 1, 2 and so on in list box order.
            // For example, three listed dates get 0, 1 and 2.
            long selectedRow = 0;
            foreach (ListItem item in BlockedListBox.Items)
            {
                blockedDateEntity.AddBlockedDateRow(selectedRow++, 0, DateTime.Parse(item.Text));
            }



        }
        /// <summary>
        /// Exports just the host page's current service level, identified by its PrimaryKey in a
        /// one-element list, as the service-levels report in the given format name, and returns the
        /// raw bytes.
        /// </summary>
        private byte[] Export(string format)
        {
            PopupBase popupBase = (PopupBase)Page;

            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager serviceLevelEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);

            ArrayList serviceLevelArrayList = new ArrayList();
            serviceLevelArrayList.Add(popupBase.PrimaryKey);

            byte[] byteBuffer = serviceLevelEntityManager.ExportEntity(serviceLevelArrayList, ExportReportEnum.AdministrationDesktop_ServiceLevels, format);

            return byteBuffer;
        }
        /// <summary>
        /// Runs only if the export popup has left data in the session under this page's
        /// UniquePageSessionId and the SLA-edit export name. If nothing was stored, the method does
        /// nothing.
        /// </summary>
        private void ContinueExportProcess()
        {
            PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
            if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_SLAEdit.ToString()))
            {
                string format = (String)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

                byte[] buffer = Export(format);

                // The file name is always "export" plus the helper's extension for the format. For
                // example, an extension of "pdf" gives "export.pdf".
                string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));

                AttachBufferToDownloadFrame(fileName, buffer, "../CommonDialogs/");
            }
        }
        /// <summary>
        /// Printing reuses Export with the PDF format and shows the bytes in a print preview popup
        /// instead of offering a download.
        /// </summary>
        private void Print()
        {
            byte[] buffer = Export(ExportFormatTypeEnum.PDF.ToString());

            ShowPrintPreviewPopup("../CommonDialogs/", buffer);
        }
        /// <summary>
        /// DateTime.MinValue means the popup returned no date, so nothing is added. A chosen date
        /// is added only if no listed date has the same day, month and year, which makes the time
        /// of day irrelevant to the duplicate check.
        /// </summary>
        private void ChooseBlockedButton_Click(object sender, System.EventArgs e)
        {
            DateTime chooseDateTime = ChooseDatePopup.ReadDataIfAvailable(PopupNameEnum.ChooseBlockedDate.ToString(), this);
            if (DateTime.MinValue != chooseDateTime)
            {
                bool alreadyBlocked = false;
                foreach (ListItem item in BlockedListBox.Items)
                {
                    // Listed texts are parsed back with the current culture, as they were written
                    // with ToShortDateString.
                    DateTime dateTime = DateTime.Parse(item.Text);
                    if (dateTime.Day == chooseDateTime.Day && dateTime.Month == chooseDateTime.Month && dateTime.Year == chooseDateTime.Year)
                    {
                        alreadyBlocked = true;
                        break;
                    }
                }
                if(!alreadyBlocked)
                {
                    BlockedListBox.Items.Add(chooseDateTime.ToShortDateString());
                }
            }
        }
        /// <summary>
        /// Selected items are collected first and removed afterwards because removing from Items
        /// while enumerating it with foreach would throw InvalidOperationException. With nothing
        /// selected, the list is left unchanged.
        /// </summary>
        private void RemoveBlockedButton_Click(object sender, System.EventArgs e)
        {
            ArrayList removeArrayList = new ArrayList();
            foreach (ListItem item in BlockedListBox.Items)
            {
                if (item.Selected)
                {
                    removeArrayList.Add(item);
                }
            }
            foreach (ListItem item in removeArrayList)
            {
                BlockedListBox.Items.Remove(item);
            }
        }
        /// <summary>
        /// Fills the form from another service level. A service level already held in
        /// ImportingFromEntity is reused. Otherwise a key is read from the find-SLA dialog, where 0
        /// means no choice was made and nothing changes. A chosen key is looked up and stored in
        /// ImportingFromEntity so later calls reuse it.
        /// </summary>
        private void popupBase_CopySettingsFromSLA(object sender, System.EventArgs e)
        {
            PopupBase popupBase = (PopupBase)Page;
            long primaryKey = 0;

            if (popupBase.ImportingFromEntity == null)
            {
                primaryKey = GeneralFindSingleEntity.ReadDataIfAvailable(String.Empty, GeneralFindSingleEntity.DisplayTypeEnum.FindSLA, this);

                if (0 != primaryKey)
                {
                    IBusinessService businessService = BusinessFactory.CreateService();
                    IEntityManager serviceLevelEntityManager = businessService.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
                    ArrayList serviceLevelArrayList = new ArrayList();
                    serviceLevelArrayList.Add(primaryKey);
                    popupBase.ImportingFromEntity = (ServiceLevelEntity)serviceLevelEntityManager.FindEntity(serviceLevelArrayList);
                }
            }

            
            if (popupBase.ImportingFromEntity != null)
            {
                // The copied working hours overwrite the day controls only for the weekdays
                // present in that service level. The copied blocked dates are appended to the list
                // box because Display does not clear it.
                ServiceLevelEntity serviceLevelEntity = (ServiceLevelEntity)popupBase.ImportingFromEntity;
                ArrayList workingHourArrayList = serviceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
                ArrayList blockedArrayList = serviceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);

                Display(blockedArrayList, workingHourArrayList);
            }

        }
    }
}
