using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessEntities.IncidentDataSetTableAdapters;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;
using Renridor.ServiceDesk.Utilities;
using nsoftware.MibeNo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    #region Structures
    /// <summary>
    /// Email messages to be sent
    /// </summary>
    public struct EmailMessage
    {
        /// <summary>
        /// A struct, so assigning or passing a message copies all four fields, and unset fields are
        /// null.
        /// </summary>
        public string ToAddress;
        public string FromAddress;
        public string Subject;
		public string Body;
    }
    #endregion Structures

    #region Interfaces
    /// <summary>
    /// Declares the behavior of the class used to read and generate emails
    /// </summary>
    public interface IEmailManager
    {
        /// <summary>
        /// The two Test methods report the outcome only as a bool. No further detail about a
        /// failure is exposed.
        /// </summary>
        void ProcessEmails();
        bool TestPOPServerSettings(string strServer, int iPort, string strUsrename, string strPassword);
        bool TestIMAPServerSettings(string strServer, int iPort, string strUsrename, string strPassword);
        string CleanEmailAddressString(string strOriginalEmailAddress);
    }

    /// <summary>
    /// Declares the behavior of the class able to create and send emails
    /// </summary>
    public interface IEmailNotifier
    {
        void SendNewLogin(string strEmailAddress, string strUsername, string strNewPassword);
    }

    /// <summary>
    /// Declares the behavior of the classes able to send email messages
    /// </summary>
    public interface IEmailSender
    {
        /// <summary>
        /// Messages are queued one at a time by AddMessage and then sent together by SendEmails.
        /// </summary>
        void AddMessage(EmailMessage objMessage);
        void SendEmails();
    }

    /// <summary>
    /// Declares the behavior of the classes able to create email senders
    /// </summary>
    public interface IEmailSenderFactory
    {
        /// <summary>
        /// Each sender is bound to one SMTP server and port, fixed when it is created.
        /// </summary>
        IEmailSender CreateEmailSender(string smptServer, int smtpPort);
    }
    #endregion Interfaces

}
