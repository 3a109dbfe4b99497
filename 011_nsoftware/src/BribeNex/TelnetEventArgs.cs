/*
 * Event-argument classes for the telnet events. Internal fields are set from inside the assembly,
 * and handlers read them through get-only properties. Most classes carry a status or option code,
 * some add a description, and byte payloads also get a string view.
 */
namespace nsoftware.BribeNex {
using System;
using nsoftware.core.j2cs;

public class TelnetCommandEventArgs : System.EventArgs {
  internal int _CommandCode;
  public int CommandCode{get{return _CommandCode;}}
}

public class TelnetConnectedEventArgs : System.EventArgs {
  internal int _StatusCode;
  public int StatusCode{get{return _StatusCode;}}

  internal string _Description;
  public string Description{get{return _Description;}}
}

/// <summary>
/// Like the connected and disconnected args, but with an extra ConnectionEvent string naming which
/// change happened.
/// </summary>
public class TelnetConnectionStatusEventArgs : System.EventArgs {
  internal string _ConnectionEvent;
  public string ConnectionEvent{get{return _ConnectionEvent;}}

  internal int _StatusCode;
  public int StatusCode{get{return _StatusCode;}}

  internal string _Description;
  public string Description{get{return _Description;}}
}

public class TelnetDataInEventArgs : System.EventArgs {
  internal byte[] _TextB;
  public byte[] TextB{get{return _TextB;}}
  /// <summary>
  /// Text decodes TextB through ipw61i.a on each read, so repeated reads decode again.
  /// </summary>
  public string Text{get{return ipw61i.a(TextB);}}
}

public class TelnetDisconnectedEventArgs : System.EventArgs {
  internal int _StatusCode;
  public int StatusCode{get{return _StatusCode;}}

  internal string _Description;
  public string Description{get{return _Description;}}
}

public class TelnetDoEventArgs : System.EventArgs {
  internal int _OptionCode;
  public int OptionCode{get{return _OptionCode;}}
}

public class TelnetDontEventArgs : System.EventArgs {
  internal int _OptionCode;
  public int OptionCode{get{return _OptionCode;}}
}

public class TelnetErrorEventArgs : System.EventArgs {
  internal int _ErrorCode;
  public int ErrorCode{get{return _ErrorCode;}}

  internal string _Description;
  public string Description{get{return _Description;}}
}

/// <summary>
/// Carries no data; the event itself is the whole signal.
/// </summary>
public class TelnetReadyToSendEventArgs : System.EventArgs {
}

public class TelnetSubOptionEventArgs : System.EventArgs {
  internal byte[] _SubOptionB;
  public byte[] SubOptionB{get{return _SubOptionB;}}
  /// <summary>
  /// SubOption decodes SubOptionB through ipw61i.a each time it is read.
  /// </summary>
  public string SubOption{get{return ipw61i.a(SubOptionB);}}
}

/// <summary>
/// Will, Wont, Do and Dont each carry only an OptionCode.
/// </summary>
public class TelnetWillEventArgs : System.EventArgs {
  internal int _OptionCode;
  public int OptionCode{get{return _OptionCode;}}
}

public class TelnetWontEventArgs : System.EventArgs {
  internal int _OptionCode;
  public int OptionCode{get{return _OptionCode;}}
}
}
