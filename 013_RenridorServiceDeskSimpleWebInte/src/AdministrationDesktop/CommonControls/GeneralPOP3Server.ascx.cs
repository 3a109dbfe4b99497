/*
 * Edits the POP3 mail options of a popup page (server, port, user name, password and enabled flag)
 * and lets the user test them. On the first request Page_Load sets the localized captions and
 * copies the matching stored option rows into the controls. On every request the password is taken
 * from a raw form field, so it travels in POP3PasswordText rather than in a server TextBox. When
 * the hosting PopupBase raises SaveData, SaveData appends one row per setting to the page's shared
 * PopupEntity. TestPOPButton_Click checks the current, unsaved values through the email manager
 * and queues a message popup with the outcome.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class GeneralPOP3Server : ControlBase
    {
        #region Web UI Controls
        protected System.Web.UI.WebControls.Label POP3ServerLabel;
        protected System.Web.UI.WebControls.TextBox POP3ServerTextbox;
        protected System.Web.UI.WebControls.Label POP3PortLabel;
        protected System.Web.UI.WebControls.TextBox POP3PortTextbox;
        protected System.Web.UI.WebControls.Label POP3UsernameLabel;
        protected System.Web.UI.WebControls.TextBox POP3UsernameTextbox;
        protected System.Web.UI.WebControls.Label POP3PasswordLabel;
        protected System.Web.UI.WebControls.Label POP3SectionLabel;
        protected System.Web.UI.WebControls.Label RemoveFromServerAfterLabel;
        protected System.Web.UI.WebControls.CheckBox LeaveCopyOfMessagesCheckBox;
        protected System.Web.UI.WebControls.CheckBox RemoveFromServerAfterCheckBox;
        protected System.Web.UI.WebControls.TextBox RemoveFromServerAfterTextBox;
        protected System.Web.UI.WebControls.Label DeliveryLabel;
        protected System.Web.UI.WebControls.RadioButtonList EmailAutomationModeRadioButtonList;
        protected System.Web.UI.WebControls.Label EmailAutomationLabel;
        protected System.Web.UI.WebControls.CheckBox SaveAllEmailsCheckbox;
        protected System.Web.UI.WebControls.Button TestPOPButton;
        protected System.Web.UI.WebControls.CheckBox POPEnableCheckBox;
        #endregion  Web UI Controls

        /// <summary>
        /// Keys of the option rows this control handles: Page_Load matches them against OptionID
        /// and SaveData writes them back, so both must use the same values.
        /// </summary>
        private const long POP3ServerOptionID = 20;
        private const long POP3PortOptionID = 21;
        private const long POP3UsernameOptionID = 22;
        private const long POP3PasswordOptionID = 23;
        private const long POPEnabledOptionID = 39;

        #region Private Methods
        #region Event Handlers
        private void Page_Load(object sender, System.EventArgs e)
        {  
            // This runs on every request, before the IsPostBack test, so a postback such as the
            // test click sees the password just posted. On a first request the form has no such
            // field, so the value is null until the stored option row below replaces it.
            this.POP3PasswordText = Request.Form["POP3PasswordINPUT"];

            if(!IsPostBack)
            {
                this.POP3SectionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.POP3Server);
                this.POP3ServerLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.POP3ServerLabel);
                this.POP3PortLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.POP3PortLabel);
                this.POP3UsernameLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.POP3Username);
                this.POP3PasswordLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.POP3Password);

                this.TestPOPButton.Text = this.GetLanguageLabel(LanguageLabelEnum.TestPOP);
                this.POPEnableCheckBox.Text = this.GetLanguageLabel(LanguageLabelEnum.EnablePOP3);

                // The entity and the mask each get one placeholder row with id zero and empty
                // strings before the find. The returned rows are then scanned one by one.
                IBusinessService service = BusinessFactory.CreateService();
                IEntityManager em = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
                OptionsEntity entity = (OptionsEntity)em.CreateEmptyEntity();
                entity.AddOptionsRow(0, "", "");
                OptionsEntity mask = (OptionsEntity) em.CreateEmptyEntity();
                mask.AddOptionsRow(0, "", "");
                FindEntityData findEntityData = new FindEntityData(mask, entity);
                OptionsEntity result = (OptionsEntity)em.FindEntity(findEntityData);            
                foreach (OptionDataSet.OptionsRow optionsRow in result.Options.Rows)
            {
                    // Only the five IDs above are copied, and rows with any other OptionID are
                    // ignored. If an ID appears twice, the later row wins.
                    switch (optionsRow.OptionID)
                    {
                        case POP3ServerOptionID:
                            this.POP3ServerTextbox.Text = optionsRow.OptionValue;
                            break;
                        
                        case POP3PasswordOptionID:
                            this.POP3PasswordText = optionsRow.OptionValue;
                            break;

                        case POP3PortOptionID:
                            this.POP3PortTextbox.Text = optionsRow.OptionValue;
                            break;

                        case POP3UsernameOptionID:
                            this.POP3UsernameTextbox.Text = optionsRow.OptionValue;
                            break;

                        case POPEnabledOptionID:
                            // SaveData stores this value as Checked.ToString(), that is "True" or
                            // "False", which bool.Parse reads back without regard to case.
                            this.POPEnableCheckBox.Checked = bool.Parse(optionsRow.OptionValue);
                            break;
                    }
                }            
            }            
        }
        #endregion Event Handlers

        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            this.SaveData();
        }
        /// <summary>
        /// Only adds rows to the entity owned by the popup page and does not store them itself. The
        /// PopupEntity is shared, and the SMTP and scheduler controls append their own rows to it
        /// on the same event.
        /// </summary>
        private void SaveData()
        {
            PopupBase popupBase = this.Page as PopupBase;

            OptionsEntity entity = popupBase.PopupEntity as OptionsEntity;

            entity.AddOptionsRow(POP3ServerOptionID, "", this.POP3ServerTextbox.Text.Trim());
            // The password is written as posted, without trimming, so leading or trailing spaces
            // stay part of it.
            entity.AddOptionsRow(POP3PasswordOptionID, "", this.POP3PasswordText);
            entity.AddOptionsRow(POP3PortOptionID, "", this.POP3PortTextbox.Text.Trim());
            entity.AddOptionsRow(POP3UsernameOptionID, "", this.POP3UsernameTextbox.Text.Trim());
            entity.AddOptionsRow(POPEnabledOptionID, "", this.POPEnableCheckBox.Checked.ToString());
        }

        #endregion Private Methods
        /// <summary>
        /// Subscribing to SaveData here requires the page to be a PopupBase. The Load and Click
        /// handlers are attached during Init so they are in place before the Load and
        /// postback-event stages run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            #region Events
            PopupBase popupBase = this.Page as PopupBase;

            popupBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            #endregion Events

            this.InitializeComponent();

            base.OnInit(e);
        }


        private void InitializeComponent()
        {
            #region POP Tab
            this.TestPOPButton.Click += new System.EventHandler(this.TestPOPButton_Click);
            #endregion POP Tab

            this.Load += new System.EventHandler(this.Page_Load);
        }
        protected string POP3PasswordText = string.Empty;

        /// <summary>
        /// Tests the values now in the form, not the stored ones. Page_Load runs before postback
        /// events, so POP3PasswordText already holds the password posted with this click.
        /// </summary>
        private void TestPOPButton_Click(object sender, System.EventArgs e)
        {
            bool result = true;

            try
            {
                string server = this.POP3ServerTextbox.Text.Trim();
                // For example, "110" parses to 110 and is passed on. A non-numeric port such as
                // "abc" makes int.Parse throw, and the catch turns that, or any error from the
                // email manager, into a failed result.
                int port = int.Parse(this.POP3PortTextbox.Text.Trim());
                string username = this.POP3UsernameTextbox.Text.Trim();
                string password = this.POP3PasswordText;

                IEmailManager emailManager = BusinessFactory.CreateService().GetEmailManager();

                result = (emailManager.TestPOPServerSettings(server, port, username, password));
            }
            catch
            {
                result = false;
            }
            finally 
            {
                // This runs whether or not an exception occurred, so the user always gets one
                // popup: success when the test returned true, failure otherwise.
                PageBase page = this.Page as PageBase;

                if (result)
                {
                    string script = MessagePopup.BuildShowPopup(this.GetLanguageLabel(LanguageLabelEnum.TestPOPCaption),  this.GetLanguageLabel(LanguageLabelEnum.POPTestSuccessful), MessagePopup.PopupTypeEnum.Standard);
                    page.ClientScriptingManager.AddScriptCode( script );
                }
                else
                {
				    string fscript = MessagePopup.BuildShowPopup(this.GetLanguageLabel(LanguageLabelEnum.TestPOPCaption), this.GetLanguageLabel(LanguageLabelEnum.POPTestFailed), MessagePopup.PopupTypeEnum.Standard);
				    page.ClientScriptingManager.AddScriptCode( fscript );            
                }
			}
		}

    }
}
