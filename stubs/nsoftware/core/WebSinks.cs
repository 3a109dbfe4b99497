// Stand-ins for the missing event interfaces of the Webform and Rss components, through which
// their engines report (declared from the components' explicit implementations, in the order of
// the Webupload and Webdav interfaces ipw61e and ipw61d5): Connected, ConnectionStatus,
// Disconnected, EndTransfer, Error, Header, Redirect, SetCookie, StartTransfer, Status, Transfer.
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Webform (engine ipw61d4).
	internal interface ipw61bg
	{
		void a(int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void b(int statusCode, j2cs.ipw61aa description);
		void a();
		void c(int errorCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa field, j2cs.ipw61aa value);
		void a(j2cs.ipw61aa location, bool[] accept);
		void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure);
		void b();
		void b(j2cs.ipw61aa httpVersion, int statusCode, j2cs.ipw61aa description);
		void a(long bytesTransferred, byte[] text);
	}

	// Rss (engine ipw61ep); here a() is StartTransfer and b() EndTransfer.
	internal interface ipw61a9
	{
		void a(int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void b(int statusCode, j2cs.ipw61aa description);
		void a();
		void c(int errorCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa field, j2cs.ipw61aa value);
		void a(j2cs.ipw61aa location, bool[] accept);
		void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure);
		void b();
		void b(j2cs.ipw61aa httpVersion, int statusCode, j2cs.ipw61aa description);
		void a(long bytesTransferred, byte[] text);
	}
}
