// Plain stand-in for the Windows dial-up networking calls (RAS) of nsoftware.Sys.Internal.Private
// (missing), as the dial-up engine core/ipw61bj.cs makes them. This system has no dial-up
// networking: there are no phone book entries, devices or connections, so reading an entry
// finds none and there is nothing to hang up.
using System;

namespace nsoftware.Sys.Internal.Private
{
	// Progress callback of a dial: (message, connection state, error code).
	internal delegate void RasDialFunc(int Event, int RasConnState, int dwError);

	// Connection states of a dial, as the Windows dial-up API numbers them.
	internal enum RASCONNSTATE
	{
		RASCS_OpenPort = 0,
		RASCS_PortOpened,
		RASCS_ConnectDevice,
		RASCS_DeviceConnected,
		RASCS_AllDevicesConnected,
		RASCS_Authenticate,
		RASCS_AuthNotify,
		RASCS_AuthRetry,
		RASCS_AuthCallback,
		RASCS_AuthChangePassword,
		RASCS_AuthProject,
		RASCS_AuthLinkSpeed,
		RASCS_AuthAck,
		RASCS_ReAuthenticate,
		RASCS_Authenticated,
		RASCS_PrepareForCallback,
		RASCS_WaitForModemReset,
		RASCS_WaitForCallback,
		RASCS_Projected,
		RASCS_StartAuthentication,
		RASCS_CallbackComplete,
		RASCS_LogonNetwork,
		RASCS_Interactive = 0x1000,
		RASCS_RetryAuthentication,
		RASCS_CallbackSetByCaller,
		RASCS_PasswordExpired,
		RASCS_Connected = 0x2000,
		RASCS_Disconnected
	}

	// A phone book entry: the fields the engine reads and writes.
	internal class RASENTRY
	{
		internal int dwSize;
		internal string szDeviceName = "";
		internal string szDeviceType = "";
		internal string szLocalPhoneNumber = "";
		internal int ipaddr;
		internal int ipaddrDns;
		internal int ipaddrWins;

		// The entry as the native buffer the calls fill in: the stand-in calls fill in nothing,
		// so no native copy is made.
		public static explicit operator IntPtr(RASENTRY entry)
		{
			return IntPtr.Zero;
		}
	}

	internal sealed class Ras
	{
		// ERROR_CANNOT_FIND_PHONEBOOK_ENTRY
		internal const int CannotFindPhonebookEntry = 623;

		// Reads an entry's properties; the empty name asks for the defaults, which the entry
		// already holds. No named entry exists.
		internal static int RasGetEntryProperties(string phoneBook, string entryName, IntPtr entry, ref int entrySize, int deviceInfo, int deviceInfoSize)
		{
			if (entryName == null || entryName.Length == 0)
				return 0;
			return CannotFindPhonebookEntry;
		}

		// Hangs up a connection: there is none.
		internal static int RasHangUp(IntPtr connection)
		{
			return 0;
		}
	}
}
