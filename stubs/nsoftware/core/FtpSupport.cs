// Stand-ins for the FTP engine's missing types: its event interface (nsoftware.core.ipw61c,
// declared from Ftp's explicit implementations) and its error ipw61ca, which is the present
// FtpError (core/FtpError.cs) under its obfuscated name.
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Ftp: ConnectionStatus, DirList, EndTransfer, Error, PITrail, StartTransfer, Transfer.
	internal interface ipw61c
	{
		void a(ipw61aa connectionEvent, int statusCode, ipw61aa description);
		void a(ipw61aa dirEntry, ipw61aa fileName, bool isDir, long fileSize, ipw61aa fileTime);
		void a();
		void a(int errorCode, ipw61aa description);
		void b(int direction, ipw61aa message);
		void b();
		void a(long bytesTransferred, byte[] text);
	}

	internal class ipw61ca : FtpError
	{
		internal ipw61ca(int code) : base(code)
		{
		}

		internal ipw61ca(int code, ipw61aa message) : base(code, message)
		{
		}
	}
}
