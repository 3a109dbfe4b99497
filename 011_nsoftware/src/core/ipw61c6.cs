/*
 * Defines IMAP mail error codes 311–317 and produces message text for most of them, leaving the
 * rest to ipw61cs.
 */
using System;
using System.Windows.Forms;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61c6 : ipw61cs
	{
		public const int ERR_MAIL_ERROR = 311;

		public const int ERR_BUSY = 312;

		public const int ERR_BAD_ACTION = 313;

		public const int ERR_NO_MAILBOX = 314;

		public const int ERR_MAIL_OTHER = 315;

		public const int ERR_UNKNOWN_CONTENT_TRANSFER_ENCODING = 317;

		internal ipw61c6(int A_0, j2cs.ipw61aa A_1) : base(A_0, A_1)
		{
		}

		internal ipw61c6(int A_0) : base(A_0, null)
		{
		}

		public override j2cs.ipw61aa a()
		{
			// Text given to the constructor, or built on an earlier call, is returned unchanged.
			if (h == null)
			{
				switch (g)
				{
				case 311:
					h = j2cs.ipw61aa.a("Imap protocol error.");
					break;
				case 312:
					h = j2cs.ipw61aa.a("Busy performing current action.");
					break;
				case 313:
					h = j2cs.ipw61aa.a("Invalid Action code");
					break;
				case 314:
					h = j2cs.ipw61aa.a("Please select a mailbox first.");
					break;
				case 317:
					h = j2cs.ipw61aa.a("Unknown content encoding.");
					break;
				default:
					// Code 315, which has a constant but no case here, and any other unlisted code
					// are handled by the base class.
					base.a();
					break;
				}
			}
			return h;
		}
	}
}
