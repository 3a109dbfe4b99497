/*
 * Holds one e-mail message's subject, sender, recipient, body, headers, date, unique ID, target
 * role and group, and attachment IDs, each starting empty, zero or MinValue rather than null.
 */
using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for EmailImportData.
	/// </summary>
	internal class EmailData
	{
		public string Subject		= string.Empty;
		public string From			= string.Empty;
		public string To			= string.Empty;
		public string Text			= string.Empty;
		public string Headers		= string.Empty;
		public System.DateTime Date	= System.DateTime.MinValue;
		public string UniqueID		= string.Empty;
		public long ServiceDeskRole		= 0;
		public long ServiceDeskGroup	= 0;

		public ArrayList AttachementIDs = new ArrayList();
	}
}
