/*
 * Defines FTP error codes 141 to 148 and supplies a fixed English text for each one through a(),
 * leaving any other code to the base a().
 */
using nsoftware;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	internal class FtpError : ipw61cs
	{
		/// <summary>
		/// The codes run consecutively from 141 to 148, and a() has one case per code, so any new
		/// code needs its own case there.
		/// </summary>
		public const int ProtocolError = 141;
		public const int CommunicationError = 142;
		public const int Busy = 143;
		public const int LocalFileExists = 144;
		public const int CannotOpenLocalFile = 145;
		public const int NoRemoteFile = 146;
		public const int DataInterfaceError = 147;
		public const int TransferAborted = 148;
		internal FtpError(int code, j2cs.ipw61aa message) : base(code, message)
		{
		}
		internal FtpError(int code) : base(code, null)
		{
		}
		public override j2cs.ipw61aa a()
		{
			// The switch runs only while base.h is null, so text already present is returned
			// unchanged; for example, code 146 yields "No remote file."
			if (base.h == null)
			{
				switch (base.g)
				{
				case ProtocolError:
					base.h = j2cs.ipw61aa.a("FTP protocol error.");
					break;
				case CommunicationError:
					base.h = j2cs.ipw61aa.a("Communication error.");
					break;
				case Busy:
					base.h = j2cs.ipw61aa.a("Busy performing current action.");
					break;
				case LocalFileExists:
					base.h = j2cs.ipw61aa.a("Local file exists and overwrite is set to false.");
					break;
				case CannotOpenLocalFile:
					base.h = j2cs.ipw61aa.a("Can't open LocalFile for reading.");
					break;
				case NoRemoteFile:
					base.h = j2cs.ipw61aa.a("No remote file.");
					break;
				case DataInterfaceError:
					base.h = j2cs.ipw61aa.a("Data interface error.");
					break;
				case TransferAborted:
					base.h = j2cs.ipw61aa.a("Transfer aborted.");
					break;
				// Codes outside 141 to 148 go to base.a(), whose return value is ignored here;
				// base.h is read afterwards instead.
				default:
					base.a();
					break;
				}
			}
			j2cs.ipw61aa result = base.h;
			return result;
		}
	}
}
