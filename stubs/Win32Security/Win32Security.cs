// Stand-in for the Win32 ACL library Microsoft.Win32.Security (security descriptors, DACLs, ACEs and
// account SIDs over advapi32). Compiled into the setup library (003). A Windows account has no
// counterpart here, so an allowed ACE of GenericAll grants read, write and search on the file to every
// account (chmod a+rwx); the other parts of a descriptor are not kept.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Win32.Security
{
	public enum SECURITY_INFORMATION
	{
		DACL_SECURITY_INFORMATION = 4
	}

	public enum AccessType
	{
		GenericAll
	}

	public class Sid
	{
		private string _accountName;

		public Sid(string accountName)
		{
			_accountName = accountName;
		}
	}

	public class Ace
	{
		private Sid _sid;
		private AccessType _accessType;

		protected Ace(Sid sid, AccessType accessType)
		{
			_sid = sid;
			_accessType = accessType;
		}

		public AccessType AccessType
		{
			get { return _accessType; }
		}
	}

	public class AceAccessAllowed : Ace
	{
		public AceAccessAllowed(Sid sid, AccessType accessType) : base(sid, accessType)
		{
		}
	}

	public class Dacl
	{
		private ArrayList _aces = new ArrayList();

		public void AddAce(Ace ace)
		{
			_aces.Add(ace);
		}

		internal ArrayList Aces
		{
			get { return _aces; }
		}
	}

	public class SecurityDescriptor : IDisposable
	{
		private Dacl _dacl = new Dacl();

		[DllImport("libc", SetLastError = true)]
		private static extern int chmod(string path, uint mode);

		public static SecurityDescriptor GetFileSecurity(string fileName, SECURITY_INFORMATION securityInformation)
		{
			if (!File.Exists(fileName) && !Directory.Exists(fileName))
				throw new FileNotFoundException("The system cannot find the file specified.", fileName);
			return new SecurityDescriptor();
		}

		public Dacl Dacl
		{
			get { return _dacl; }
		}

		public void SetDacl(Dacl dacl)
		{
			_dacl = dacl;
		}

		public void SetFileSecurity(string fileName, SECURITY_INFORMATION securityInformation)
		{
			foreach (Ace ace in _dacl.Aces)
			{
				if (ace is AceAccessAllowed && ace.AccessType == AccessType.GenericAll
					&& chmod(Path.GetFullPath(fileName), Convert.ToUInt32("777", 8)) != 0)
					throw new UnauthorizedAccessException("The security of " + fileName + " could not be set (errno " + Marshal.GetLastWin32Error() + ").");
			}
		}

		public void Dispose()
		{
		}
	}
}
