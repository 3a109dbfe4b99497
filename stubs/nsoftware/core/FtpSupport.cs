// Stand-ins for the FTP engine's missing types: its event interface (nsoftware.core.ipw61c,
// declared from Ftp's explicit implementations) and its error ipw61ca, which is the present
// FtpError (core/FtpError.cs) under its obfuscated name.
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Ftp: ConnectionStatus, DirList, EndTransfer, Error, PITrail, StartTransfer, Transfer.
	internal interface ipw61c
	{
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa dirEntry, j2cs.ipw61aa fileName, bool isDir, long fileSize, j2cs.ipw61aa fileTime);
		void a();
		void a(int errorCode, j2cs.ipw61aa description);
		void b(int direction, j2cs.ipw61aa message);
		void b();
		void a(long bytesTransferred, byte[] text);
	}

	internal class ipw61ca : FtpError
	{
		internal ipw61ca(int code) : base(code)
		{
		}

		internal ipw61ca(int code, j2cs.ipw61aa message) : base(code, message)
		{
		}
	}
}
