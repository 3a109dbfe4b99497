// Plain stand-ins for the Windows-only system calls of nsoftware.Sys.Internal.Private (missing):
// the ICMP helper (no echo is sent: IcmpCreateFile gives no handle), setting the system time
// (refused), and the memory and performance-counter helpers (done with .NET).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Private
{
	internal sealed class CICMPDLL
	{
		internal static IntPtr IcmpCreateFile()
		{
			CSystem.lastError = CSystem.NotSupported;
			return IntPtr.Zero;
		}

		internal static void IcmpCloseHandle(IntPtr handle)
		{
		}

		/// <summary>
		/// No echo is sent, unlike the Windows IcmpSendEcho: this stub always returns 0 replies and
		/// leaves error 50 for GetLastError.
		/// </summary>
		internal static int IcmpSendEcho(IntPtr handle, int address, byte[] data, int size, ref ip_option_information options, byte[] reply, int replySize, int timeout)
		{
			CSystem.lastError = CSystem.NotSupported;
			return 0;
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct ip_option_information
	{
		internal byte Ttl;
		internal byte Tos;
		internal byte Flags;
		internal byte OptionsSize;
		internal IntPtr OptionsData;
	}

	[StructLayout(LayoutKind.Sequential)]
	internal struct icmp_echo_reply
	{
		internal uint Address;
		internal int Status;
		internal uint RoundTripTime;
		internal ushort DataSize;
		internal ushort Reserved;
		internal IntPtr Data;
		internal ip_option_information Options;
	}

	internal sealed class CSystem
	{
		// ERROR_NOT_SUPPORTED
		internal const int NotSupported = 50;
		internal static int lastError;

		/// <summary>
		/// Gives back only the code these stubs stored, not the thread's last system error that the
		/// Windows GetLastError reports.
		/// </summary>
		internal static int GetLastError()
		{
			return lastError;
		}

		internal static IntPtr AllocHLocal(int size)
		{
			return Marshal.AllocHGlobal(size);
		}

		internal static void FreeHLocal(IntPtr memory)
		{
			Marshal.FreeHGlobal(memory);
		}

		internal static byte[] PtrToByteArray(IntPtr memory, int size)
		{
			byte[] data = new byte[size];
			if (size > 0)
				Marshal.Copy(memory, data, 0, size);
			return data;
		}

		internal static bool QueryPerformanceCounter(ref long counter)
		{
			counter = Stopwatch.GetTimestamp();
			return true;
		}

		internal static bool QueryPerformanceFrequency(ref long frequency)
		{
			frequency = Stopwatch.Frequency;
			return true;
		}
	}

	internal class CSystemException : Exception
	{
		internal CSystemException(int code) : base(code == CSystem.NotSupported ? "Not supported on this system (error 50)." : "System error " + code + ".")
		{
		}
	}

	internal sealed class CSystemTime
	{
		// Setting the clock of this machine is not done here.
		internal static void SetSystemTime(DateTime time)
		{
			throw new CSystemException(CSystem.NotSupported);
		}
	}
}
