/*
 * Defines IPDaemon error codes for an invalid connection ID and for changes refused while
 * listening, and maps each code to message text when no message was supplied.
 */
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61ax : ipw61cs
	{
		public const int ERR_BAD_ID = 126;

		public const int ERR_IPDAEMON_ISLISTENING_PORT = 105;

		public const int ERR_IPDAEMON_LPORTALREADYSET = 106;

		public const int ERR_IPDAEMON_LHOSTALREADYSET = 107;

		public const int ERR_IPDAEMON_SIGNATUREONCE = 108;

		internal ipw61ax(int A_0) : base(A_0, null)
		{
		}

		internal ipw61ax(int A_0, j2cs.ipw61aa A_1) : base(A_0, A_1)
		{
		}

		public override j2cs.ipw61aa a()
		{
			// h is set once, and later calls return the stored text.
			if (h == null)
			{
				switch (g)
				{
				case 126:
					h = j2cs.ipw61aa.a("Invalid connectionID.");
					break;
				case 105:
					h = j2cs.ipw61aa.a("IPDaemon is already listening.");
					break;
				case 106:
					h = j2cs.ipw61aa.a("Cannot change LocalPort when IPDaemon is listening.");
					break;
				case 107:
					h = j2cs.ipw61aa.a("Cannot change LocalHost when IPDaemon is listening.");
					break;
				case 108:
					h = j2cs.ipw61aa.a("Cannot change property when IPDaemon is listening.");
					break;
				default:
					// Codes other than 105–108 and 126 go to the base class's a(), and h is then
					// returned as it stands.
					base.a();
					break;
				}
			}
			return h;
		}
	}
}
