/*
 * Event-argument classes for Syslog. The Syslog callbacks fill the internal fields before raising
 * each event, and handlers read them through get-only properties.
 */
namespace nsoftware.BribeNex {
using System;
using nsoftware.core.j2cs;

public class SyslogErrorEventArgs : System.EventArgs {
  internal int _ErrorCode;
  public int ErrorCode{get{return _ErrorCode;}}

  internal string _Description;
  public string Description{get{return _Description;}}
}

public class SyslogPacketInEventArgs : System.EventArgs {
  internal int _FacilityCode;
  public int FacilityCode{get{return _FacilityCode;}}

  internal string _Facility;
  public string Facility{get{return _Facility;}}

  internal int _SeverityCode;
  public int SeverityCode{get{return _SeverityCode;}}

  internal string _Severity;
  public string Severity{get{return _Severity;}}

  internal string _Timestamp;
  public string Timestamp{get{return _Timestamp;}}

  internal string _Hostname;
  public string Hostname{get{return _Hostname;}}

  internal string _Message;
  public string Message{get{return _Message;}}

  /// <summary>
  /// Passed through unchanged from the engine's packet callback.
  /// </summary>
  internal bool _Conforms;
  public bool Conforms{get{return _Conforms;}}

  internal byte[] _PacketB;
  public byte[] PacketB{get{return _PacketB;}}
  /// <summary>
  /// Decodes PacketB through ipw61i.a on every read, while the raw bytes stay available in PacketB.
  /// </summary>
  public string Packet{get{return ipw61i.a(PacketB);}}

  internal string _SourceAddress;
  public string SourceAddress{get{return _SourceAddress;}}

  internal int _SourcePort;
  public int SourcePort{get{return _SourcePort;}}
}
}
