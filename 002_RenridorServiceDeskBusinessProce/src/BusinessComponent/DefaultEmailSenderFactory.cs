using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Factory that gives a default implementation for the
	/// email sender.
	/// </summary>
	internal class DefaultEmailSenderFactory : IEmailSenderFactory
	{
		#region IEmailSenderFactory Members

		/// <summary>
		/// Creates an email sender.
		/// </summary>
		/// <param name="smptServer">The SMTP server with which the sender should connect.</param>
		/// <param name="smtpPort">The port number of the SMTP server.</param>
		/// <returns>The configured email sender.</returns>
		public IEmailSender CreateEmailSender( string smptServer, int smtpPort )
		{
			// The server and port are only stored here; no connection is opened until the sender's
			// emails are sent.
			return new EmailSender( smptServer, smtpPort );
		}

		#endregion
	}
}
