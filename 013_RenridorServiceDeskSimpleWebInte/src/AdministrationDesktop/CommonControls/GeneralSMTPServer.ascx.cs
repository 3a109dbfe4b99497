/*
 * Edits the outgoing mail options of a popup page: the server, the port, the sender address, the
 * sending switch, the service desk URL sent with notifications, and the SMTP login (user name,
 * password and authentication flag). On the first request Page_Load sets the localized captions
 * and copies the matching stored option rows into the controls. The password is carried in
 * SMTPPasswordText, which is taken from a raw form field on every request. When the hosting
 * PopupBase raises SaveData, SaveData appends one row per setting to the page's shared
 * PopupEntity, next to the rows added by the other option controls.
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
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class GeneralSMTPServer : ControlBase
    {
        #region Web UI Controls
        protected System.Web.UI.WebControls.Label SMTPSectionLabel;
        protected System.Web.UI.WebControls.Label SMTPLoginSectionLabel;
        protected System.Web.UI.WebControls.Label UsernameLabel;
        protected System.Web.UI.WebControls.Label PasswordLabel;
        protected System.Web.UI.WebControls.CheckBox LoginCheckbox;
        protected System.Web.UI.WebControls.TextBox UsernameTextbox;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label ServiceDeskURLSentWithEmailNotificationLabel;
        protected System.Web.UI.WebControls.TextBox ServiceDeskURLSentWithEmailNotificationTextbox;
        protected System.Web.UI.WebControls.TextBox OutgoingEmailServerTextbox;
        protected System.Web.UI.WebControls.TextBox OutgoingEmailServerPortNumberTextbox;
        protected System.Web.UI.WebControls.TextBox SenderEmailAddressTextbox;
        protected System.Web.UI.WebControls.CheckBox EnableSendingEmailsCheckBox;
        protected System.Web.UI.WebControls.Label Label1;
        #endregion Web UI Controls

        /// <summary>
        /// Keys of the option rows this control handles. Page_Load matches them against OptionID
        /// and SaveData writes the same set back, so the two lists must stay in step.
        /// </summary>
        private const long OutgoingEmailServerOptionID = 9;
        private const long OutgoingEmailServerPortNumberOptionID = 10;
        private const long SenderEmailAddressOptionID = 11;
        private const long EnableSendingEmailsOptionID = 15;
        private const long ServiceDeskURLOptionID = 32;
        private const long SMTPUsernameOptionID = 44;
        private const long SMTPPasswordOptionID = 45;
        private const long SMTPAuthenticationOptionID = 46;

        #region Private Methods
        #region Event Handlers
        private void Page_Load(object sender, System.EventArgs e)
        {
            // This runs on every request, before the IsPostBack test, so a postback carries the
            // password just posted. On a first request the field is absent and the value is null
            // until the stored option row replaces it.
            this.SMTPPasswordText = Request.Form["SMTPPasswordINPUT"];

            if(!IsPostBack)
            {
                this.SMTPSectionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.SMTPServer);
                this.Label25.Text = this.GetLanguageLabel(LanguageLabelEnum.SMTPServerLabel);              
                this.Label3.Text = this.GetLanguageLabel(LanguageLabelEnum.SMTPPort);
                this.Label1.Text = this.GetLanguageLabel(LanguageLabelEnum.SenderEmailAddress);
                this.EnableSendingEmailsCheckBox.Text = this.GetLanguageLabel(LanguageLabelEnum.EnableSendingEmails);
                this.ServiceDeskURLSentWithEmailNotificationLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ServiceDeskURLSentWithEmailNotification);                              
                this.SMTPLoginSectionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.ServiceDeskWebURLSectionLabel);
                this.UsernameLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.UsernameLabel);
                this.PasswordLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.PasswordLabel);
                this.LoginCheckbox.Text = this.GetLanguageLabel(LanguageLabelEnum.SMTPAuthLabel);
                /*
                 *  Reteive data from the Option table concerning Settings Options
                 */

                IBusinessService service = BusinessFactory.CreateService();
                // The entity and the mask each get one placeholder row with id zero and empty
                // strings. The rows of the find result are then scanned one by one.
                IEntityManager em = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
                OptionsEntity entity = (OptionsEntity)em.CreateEmptyEntity();
                entity.AddOptionsRow(0, "", "");
                OptionsEntity mask = (OptionsEntity)em.CreateEmptyEntity();
                mask.AddOptionsRow(0, "", "");
                FindEntityData findEntityData = new FindEntityData(mask, entity);
                OptionsEntity result = (OptionsEntity)em.FindEntity(findEntityData);
                foreach (OptionDataSet.OptionsRow optionsRow in result.Options.Rows)
                {
                    // Eight IDs are handled, and rows with any other OptionID are skipped. If an
                    // ID appears twice, the later row overwrites the earlier one.
                    switch (optionsRow.OptionID)
                    {
                        case OutgoingEmailServerOptionID:
                            this.OutgoingEmailServerTextbox.Text = optionsRow.OptionValue;
                            break;

                        case OutgoingEmailServerPortNumberOptionID:
                            this.OutgoingEmailServerPortNumberTextbox.Text = optionsRow.OptionValue;
                            break;

                        case SenderEmailAddressOptionID:                            
                            this.SenderEmailAddressTextbox.Text = optionsRow.OptionValue;
                            break;

                        case EnableSendingEmailsOptionID:
                            // This flag and the authentication flag are stored by SaveData as
                            // Checked.ToString(), "True" or "False", which bool.Parse reads back
                            // without regard to case.
                            this.EnableSendingEmailsCheckBox.Checked = bool.Parse(optionsRow.OptionValue);
                            break;
                        case ServiceDeskURLOptionID:
                            this.ServiceDeskURLSentWithEmailNotificationTextbox.Text = optionsRow.OptionValue;
                            break;
                        case SMTPUsernameOptionID:
                            this.UsernameTextbox.Text = optionsRow.OptionValue;
                            break;
                        case SMTPAuthenticationOptionID:
                            this.LoginCheckbox.Checked = bool.Parse(optionsRow.OptionValue);
                            break;

                        case SMTPPasswordOptionID:
                            // Set only on the first request, so the stored password replaces
                            // whatever the form carried. On postbacks, the value posted and read
                            // at the top of Page_Load is kept.
                            this.SMTPPasswordText = optionsRow.OptionValue;
                            break;
                    }
                }
            }
        }
        #endregion Event Handlers
        #endregion Private Methods

        #region Page Control Events
        /// <summary>
        /// Holds the SMTP password between Page_Load and SaveData within one request. As a plain
        /// field it is rebuilt from the form or the options store on each request.
        /// </summary>
        protected string SMTPPasswordText = string.Empty;


        /// <summary>
        /// Casting the page to PopupBase and subscribing to SaveData requires the page to be a
        /// PopupBase. Load is wired here, during Init, so Page_Load is attached before the Load
        /// stage.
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
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            this.SaveData();
        }

        /// <summary>
        /// Appends eight rows to the popup's shared entity, using the same IDs Page_Load reads.
        /// Text values are trimmed, so "  mail  " is stored as "mail".
        /// </summary>
        private void SaveData()
        {
            PopupBase popupBase = this.Page as PopupBase;

            OptionsEntity entity = popupBase.PopupEntity as OptionsEntity;

            entity.AddOptionsRow(OutgoingEmailServerOptionID, "", this.OutgoingEmailServerTextbox.Text.Trim());
            entity.AddOptionsRow(OutgoingEmailServerPortNumberOptionID, "", this.OutgoingEmailServerPortNumberTextbox.Text.Trim());
            entity.AddOptionsRow(SenderEmailAddressOptionID, "", this.SenderEmailAddressTextbox.Text.Trim());            
            entity.AddOptionsRow(EnableSendingEmailsOptionID, "", this.EnableSendingEmailsCheckBox.Checked.ToString());
            entity.AddOptionsRow(ServiceDeskURLOptionID, "", this.ServiceDeskURLSentWithEmailNotificationTextbox.Text.Trim());
            entity.AddOptionsRow(SMTPUsernameOptionID, "", this.UsernameTextbox.Text.Trim());
            // The authentication flag is written as "True" or "False", the form Page_Load parses
            // back.
            entity.AddOptionsRow(SMTPAuthenticationOptionID, "", this.LoginCheckbox.Checked.ToString());
            // Unlike the POP3 control, this control trims the password before it is stored.
            entity.AddOptionsRow(SMTPPasswordOptionID, "", this.SMTPPasswordText.Trim());
        }

        #endregion Page Control Events
    }
}
