namespace nsoftware.core {
using nsoftware.core.j2cs;

internal class SmtpException : ProtocolException
{
	/// <summary>
	/// GetMessage maps codes 161, 162 and 164 to 166; 163 has no case and falls to the default
	/// branch.
	/// </summary>
	public const int NSOERR_COMMRECV = 161;
	public const int NSOERR_COMMSEND = 162;
	public const int mibeno_PROP_FROM = 164;
	public const int mibeno_PROP_RECIPIENTS = 165;
	public const int mibeno_PROP_BUSY = 166;

	internal SmtpException(int code, JString message)
	: base(code, message)
	{
	}
	
	internal SmtpException(int code)
	: base(code, null)
	{
	}
	
	public override JString GetMessage()
	{
		// Once status is non-null it is returned as is, so the code lookup runs only while no text
		// is set.
		if (status == null)
		{
			switch (id_)
			{
				case NSOERR_COMMRECV:
				{
					status = JString.FromString("SMTP protocol error.");
					break;
				}

				case NSOERR_COMMSEND:
				{
					status = JString.FromString("Error communicating with server.");
					break;
				}

				case mibeno_PROP_FROM:
				{
					status = JString.FromString("Please specify a sender (From).");
					break;
				}

				case mibeno_PROP_RECIPIENTS:
				{
					status = JString.FromString("Please specify a recepient (To).");
					break;
				}

				case mibeno_PROP_BUSY:
				{
					status = JString.FromString("Busy performing current action.");
					break;
				}

				default:
				{
					base.GetMessage();
					break;
				}
			}
		}
		return status;
	}
}

}
