using System;
using System.Collections;
using System.Web.Mail;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Class that handles sending email messages.
	/// </summary>
	internal class EmailSender : IEmailSender
	{
		#region Member attributes

		/// <summary>
		/// Array containing all email messages waiting to be sent.
		/// </summary>
		ArrayList _objMessages;

		/// <summary>
		/// SMTP server used for sending the email.
		/// </summary>
		string _smtpServer;

		/// <summary>
		/// Port of the SMTP server.
		/// </summary>
		int _portNumber;

		#endregion

		#region Constructor & Destructor

		/// <summary>
		/// Constructor.
		/// Initializes all the member variables.
		/// </summary>
		/// <param name="smtpServer">SMTP server, used for sending.</param>
		/// <param name="portNumber">Port number of the SMTP server.</param>
		public EmailSender( string smtpServer, int portNumber )
		{
			_smtpServer = smtpServer;
			_portNumber = portNumber;
			_objMessages = new ArrayList();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Takes an email message and adds it to the array
		/// of waiting messages.
		/// </summary>
		/// <param name="objMessage">An email message associated with a process.</param>
		public void AddMessage( EmailMessage objMessage )
		{
			_objMessages.Add( objMessage );
		}

		/// <summary>
		/// Sends all messages in the message array.
		/// </summary>
		public void SendEmails()
		{
			// Sending runs on the calling thread; the call returns only after every queued message
			// has been tried.
			SendEmailsInNewThread();
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Sends all messages.
		/// </summary>
		private void SendEmailsInNewThread()
		{
			PerformSending();
		}

		/// <summary>
		/// Sends all emails.
		/// </summary>
		private void PerformSending()
		{
			// Username, password and the authentication flag are read from the options table once
			// per batch. The same settings apply to every queued message.
			IEntityManager objEntityManager = InternalFactory.CreateEntityManager( EntityManagerEnum.OptionsEntityManager );
			OptionsEntity objFindEntity = objEntityManager.CreateEmptyEntity() as OptionsEntity;
			OptionsEntity objFindEntityMask = objEntityManager.CreateEmptyEntity() as OptionsEntity;
			OptionsEntity objResult = objEntityManager.FindEntity( new FindEntityData( objFindEntity, objFindEntityMask ) ) as OptionsEntity;

			bool bAuthenticate = false;
			string sUsername = string.Empty;
			string sPassword = string.Empty;
			foreach( OptionDataSet.OptionsRow row in objResult.Options.Rows )
			{
				switch( row.OptionID )
				{
					// Options 44, 45 and 46 are the only ones read. Any other option row is
					// ignored.
					case 44: sUsername = row.OptionValue; break;
					case 45: sPassword = row.OptionValue; break;
					// A missing or unparsable value turns authentication off, so mail is sent
					// without credentials rather than failing.
					case 46: try { bAuthenticate = bool.Parse( row.OptionValue ); } catch { bAuthenticate = false; }  break;
				}
			}

			// Each message is sent on its own. A failure on one is swallowed, so the rest are
			// still attempted.
			foreach( EmailMessage objMail in _objMessages )
			{
				try
				{
					System.Web.Mail.MailMessage mail = new System.Web.Mail.MailMessage();

					mail.From = objMail.FromAddress;
					mail.To = objMail.ToAddress;
					mail.Subject = objMail.Subject;
					mail.Body = objMail.Body;
					// Bodies are always sent as plain text, whatever markup they hold.
					mail.BodyFormat = System.Web.Mail.MailFormat.Text;
					mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/smtpserver" ] = _smtpServer;
					mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/smtpserverport" ] = _portNumber;
					// Send using the SMTP port.
					mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/sendusing" ] = 2;
					// The credentials are only attached when authentication is enabled. Otherwise
					// the username and password options are ignored.
					if(bAuthenticate)
					{
						mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/smtpauthenticate" ] = "1";
						mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/sendusername" ] = sUsername;
						mail.Fields[ "http://schemas.microsoft.com/cdo/configuration/sendpassword" ] = sPassword;
					}

					System.Web.Mail.SmtpMail.Send( mail );
				}
				catch( Exception )
				{
				}
			}
			// The queue is emptied even when some sends failed, so failed messages are dropped and
			// never retried.
			_objMessages.Clear();
		}

		#endregion
	}
}
