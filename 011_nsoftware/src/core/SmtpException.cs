namespace nsoftware.core {
using nsoftware.core.j2cs;

internal class SmtpException : ipw61cs
{
	/// <summary>
	/// a() maps codes 161, 162 and 164 to 166; 163 has no case and falls to the default
	/// branch.
	/// </summary>
	public const int NSOERR_COMMRECV = 161;
	public const int NSOERR_COMMSEND = 162;
	public const int mibeno_PROP_FROM = 164;
	public const int mibeno_PROP_RECIPIENTS = 165;
	public const int mibeno_PROP_BUSY = 166;

	internal SmtpException(int code, j2cs.ipw61aa message)
	: base(code, message)
	{
	}
	
	internal SmtpException(int code)
	: base(code, null)
	{
	}
	
	public override j2cs.ipw61aa a()
	{
		// Once h is non-null it is returned as is, so the code lookup runs only while no text
		// is set.
		if (h == null)
		{
			switch (g)
			{
				case NSOERR_COMMRECV:
				{
					h = j2cs.ipw61aa.a("SMTP protocol error.");
					break;
				}

				case NSOERR_COMMSEND:
				{
					h = j2cs.ipw61aa.a("Error communicating with server.");
					break;
				}

				case mibeno_PROP_FROM:
				{
					h = j2cs.ipw61aa.a("Please specify a sender (From).");
					break;
				}

				case mibeno_PROP_RECIPIENTS:
				{
					h = j2cs.ipw61aa.a("Please specify a recepient (To).");
					break;
				}

				case mibeno_PROP_BUSY:
				{
					h = j2cs.ipw61aa.a("Busy performing current action.");
					break;
				}

				default:
				{
					base.a();
					break;
				}
			}
		}
		return h;
	}
}

}
