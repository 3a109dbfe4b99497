/*
 * Defines error codes 303 to 306 for SMTP, authentication, content transfer and attachments; the
 * constructor passes both arguments to ipw61cs.
 */
using System.Windows.Forms;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61a : ipw61cs
	{
		public const int ERR_SMTP_PROTOCOL = 303;

		public const int ERR_AUTHENTICATION = 304;

		public const int ERR_CONTENT_TRANSFER = 305;

		public const int ERR_NO_ATTACHMENTS = 306;

		internal ipw61a(int A_0, j2cs.ipw61aa A_1) : base(A_0, A_1)
		{
		}
	}
}
