// Stand-ins for the missing public types of the Snmpmgr and Snmpagent components: their enums (the
// members their DefaultValue attributes name), the event arguments they raise (from the fields
// their event bridges set; those a handler may change can be set), their exceptions, licence
// providers and about-box editors. The licence providers find no key and refuse, as every
// licence provider stand-in does.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	/// <summary>
	/// Only the member named by a DefaultValue attribute exists here; the library's enum names
	/// more, so other values print as numbers.
	/// </summary>
	public enum SnmpmgrAuthenticationProtocols
	{
		aprtMD5 = 1
	}

	/// <summary>
	/// No member is defined here, unlike the library's enum, so any value, zero included, prints as
	/// its number and Enum.IsDefined is false for it.
	/// </summary>
	public enum SnmpmgrObjTypes
	{
	}

	/// <summary>
	/// Only the member named by a DefaultValue attribute exists here; any other version value
	/// prints as its number.
	/// </summary>
	public enum SnmpmgrSNMPVersions
	{
		vtSNMPv2 = 2
	}

	/// <summary>
	/// No member is defined here, unlike the library's enum, so any value prints as its number.
	/// </summary>
	public enum SnmpagentObjTypes
	{
	}

	/// <summary>
	/// Only the member named by a DefaultValue attribute exists here; any other version value
	/// prints as its number.
	/// </summary>
	public enum SnmpagentSNMPVersions
	{
		snmpver2c = 2
	}

	public class SnmpmgrBadPacketEventArgs : EventArgs
	{
		internal byte[] _PacketB;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorCode;
		internal string _ErrorDescription;
		internal bool _Report;

		public byte[] PacketB { get { return _PacketB; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorCode { get { return _ErrorCode; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
		public bool Report { get { return _Report; } set { _Report = value; } }
	}

	public class SnmpmgrDiscoveryRequestEventArgs : EventArgs
	{
		internal byte[] _EngineIdB;
		internal int _EngineBoots;
		internal int _EngineTime;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal bool _Respond;

		public byte[] EngineIdB { get { return _EngineIdB; } }
		public int EngineBoots { get { return _EngineBoots; } }
		public int EngineTime { get { return _EngineTime; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public bool Respond { get { return _Respond; } set { _Respond = value; } }
	}

	public class SnmpmgrDiscoveryResponseEventArgs : EventArgs
	{
		internal byte[] _EngineIdB;
		internal int _EngineBoots;
		internal int _EngineTime;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;

		public byte[] EngineIdB { get { return _EngineIdB; } }
		public int EngineBoots { get { return _EngineBoots; } }
		public int EngineTime { get { return _EngineTime; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
	}

	public class SnmpmgrErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class SnmpmgrInformRequestEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } set { _ErrorIndex = value; } }
		public int ErrorStatus { get { return _ErrorStatus; } set { _ErrorStatus = value; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpmgrPacketTraceEventArgs : EventArgs
	{
		internal byte[] _PacketB;
		internal int _Direction;
		internal string _PacketAddress;
		internal int _PacketPort;

		public byte[] PacketB { get { return _PacketB; } }
		public int Direction { get { return _Direction; } }
		public string PacketAddress { get { return _PacketAddress; } }
		public int PacketPort { get { return _PacketPort; } }
	}

	public class SnmpmgrReportEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } }
		public int ErrorStatus { get { return _ErrorStatus; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpmgrResponseEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } }
		public int ErrorStatus { get { return _ErrorStatus; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpmgrTrapEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _TrapOID;
		internal int _TimeStamp;
		internal string _SourceAddress;
		internal int _SourcePort;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string TrapOID { get { return _TrapOID; } }
		public int TimeStamp { get { return _TimeStamp; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
	}

	[Serializable]
	public class BribeNexSnmpmgrException : BribeNexException
	{
		public BribeNexSnmpmgrException() : base() {}
		public BribeNexSnmpmgrException(string msg) : base(msg) {}
		public BribeNexSnmpmgrException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexSnmpmgrException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexSnmpmgrException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	// The licence provider of Snmpmgr: there is no key, so no licence is given.
	internal class SnmpmgrExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// A null licence makes LicenseManager.Validate throw LicenseException, so a component
			// validated through this provider cannot be created.
			return null;
		}
	}

	// The about-box editor of Snmpmgr's About property (design time).
	public class AboutSnmpmgrTypeEditor : UITypeEditor
	{
	}

	public class SnmpagentBadPacketEventArgs : EventArgs
	{
		internal byte[] _PacketB;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorCode;
		internal string _ErrorDescription;
		internal bool _Report;

		public byte[] PacketB { get { return _PacketB; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorCode { get { return _ErrorCode; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
		public bool Report { get { return _Report; } set { _Report = value; } }
	}

	public class SnmpagentDiscoveryRequestEventArgs : EventArgs
	{
		internal byte[] _EngineIdB;
		internal int _EngineBoots;
		internal int _EngineTime;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal bool _Respond;

		public byte[] EngineIdB { get { return _EngineIdB; } }
		public int EngineBoots { get { return _EngineBoots; } }
		public int EngineTime { get { return _EngineTime; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public bool Respond { get { return _Respond; } set { _Respond = value; } }
	}

	public class SnmpagentErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class SnmpagentGetBulkRequestEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _NonRepeaters;
		internal int _MaxRepetitions;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int NonRepeaters { get { return _NonRepeaters; } }
		public int MaxRepetitions { get { return _MaxRepetitions; } }
		public int ErrorIndex { get { return _ErrorIndex; } set { _ErrorIndex = value; } }
		public int ErrorStatus { get { return _ErrorStatus; } set { _ErrorStatus = value; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpagentGetNextRequestEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } set { _ErrorIndex = value; } }
		public int ErrorStatus { get { return _ErrorStatus; } set { _ErrorStatus = value; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpagentGetRequestEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } set { _ErrorIndex = value; } }
		public int ErrorStatus { get { return _ErrorStatus; } set { _ErrorStatus = value; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpagentGetUserPasswordEventArgs : EventArgs
	{
		internal int _PasswordType;
		internal string _User;
		internal string _Password;

		public int PasswordType { get { return _PasswordType; } }
		public string User { get { return _User; } }
		public string Password { get { return _Password; } set { _Password = value; } }
	}

	public class SnmpagentPacketTraceEventArgs : EventArgs
	{
		internal byte[] _PacketB;
		internal int _Direction;
		internal string _PacketAddress;
		internal int _PacketPort;

		public byte[] PacketB { get { return _PacketB; } }
		public int Direction { get { return _Direction; } }
		public string PacketAddress { get { return _PacketAddress; } }
		public int PacketPort { get { return _PacketPort; } }
	}

	public class SnmpagentReportEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } }
		public int ErrorStatus { get { return _ErrorStatus; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	public class SnmpagentSetRequestEventArgs : EventArgs
	{
		internal int _RequestId;
		internal int _SNMPVersion;
		internal string _Community;
		internal string _User;
		internal int _SecurityLevel;
		internal string _SourceAddress;
		internal int _SourcePort;
		internal int _ErrorIndex;
		internal int _ErrorStatus;
		internal string _ErrorDescription;

		public int RequestId { get { return _RequestId; } }
		public int SNMPVersion { get { return _SNMPVersion; } }
		public string Community { get { return _Community; } }
		public string User { get { return _User; } }
		public int SecurityLevel { get { return _SecurityLevel; } }
		public string SourceAddress { get { return _SourceAddress; } }
		public int SourcePort { get { return _SourcePort; } }
		public int ErrorIndex { get { return _ErrorIndex; } set { _ErrorIndex = value; } }
		public int ErrorStatus { get { return _ErrorStatus; } set { _ErrorStatus = value; } }
		public string ErrorDescription { get { return _ErrorDescription; } }
	}

	[Serializable]
	public class BribeNexSnmpagentException : BribeNexException
	{
		public BribeNexSnmpagentException() : base() {}
		public BribeNexSnmpagentException(string msg) : base(msg) {}
		public BribeNexSnmpagentException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexSnmpagentException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexSnmpagentException(nsoftware.core.ipw61cs e) : base(e) {}
	}

	// The licence provider of Snmpagent: there is no key, so no licence is given.
	internal class SnmpagentExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			// A null licence makes LicenseManager.Validate throw LicenseException, so a component
			// validated through this provider cannot be created.
			return null;
		}
	}

	// The about-box editor of Snmpagent's About property (design time).
	public class AboutSnmpagentTypeEditor : UITypeEditor
	{
	}
}
