/*
 * Supplies message text for request-queue error codes 131 and 132 on top of ipw61cs.
 */
using System.Windows.Forms;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61a5 : ipw61cs
	{
		public const int ERR_QUEUE_FULL = 131;

		public const int ERR_NEED_EMPTY_QUEUE = 132;

		internal ipw61a5(int A_0) : base(A_0, null)
		{
		}

		internal ipw61a5(int A_0, j2cs.ipw61aa A_1) : base(A_0, A_1)
		{
		}

		public override j2cs.ipw61aa a()
		{
			// Only fills h while it is null, so text given to the constructor or built on an
			// earlier call is reused.
			if (h == null)
			{
				switch (g)
				{
				case 131:
					h = j2cs.ipw61aa.a("Request queue is full.");
					break;
				case 132:
					h = j2cs.ipw61aa.a("Request queue must be empty for this operation.");
					break;
				default:
					base.a();
					break;
				}
			}
			return h;
		}
	}
}
