/*
 * Holds e-mail import settings for POP and IMAP mailboxes along with the automation mode and
 * message-retention options. By default both protocols are disabled, a copy stays on the server,
 * and IMAP reads only the Inbox folder.
 */
using System;

using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for EmailOptions.
	/// </summary>
	internal class EmailOptions
	{
		public EmailAutomationModeEnum EmailAutomationMode	= EmailAutomationModeEnum.Simple;
		public bool SaveAllEmails							= false;
		public bool LeaveCopyOfMessageOnServer				= true;
		public bool RemoveMessagesFromServer				= false;
		/// <summary>
		/// Zero by default, together with RemoveMessagesFromServer being false.
		/// </summary>
		public int RemoveMessagesFromServerAfter			= 0;
		public long DefaultRole								= 0;
		public long DefaultGroup							= 0;
		public string POPServer								= String.Empty;
		public string POPServerUsername						= String.Empty;
		public string POPServerPassword						= String.Empty;
		public int POPServerPort							= 0;
		public bool POPEnabled								= false;
		public string IMAPServer							= String.Empty;
		public string IMAPServerUsername					= String.Empty;
		public string IMAPServerPassword					= String.Empty;
		public string IMAPInbox								= String.Empty;
		public int IMAPServerPort							= 0;
		public bool IMAPEnabled								= false;
		public bool IMAPPeek								= true;
		public string[] IMAPReadFolders						= new string[] {"Inbox"};
	}
}
