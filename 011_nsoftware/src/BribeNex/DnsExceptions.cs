using System;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {

/// <summary>
/// The exception that is sent upon the occurrence of an error
/// while using any of the BribeNex components.
/// </summary>
[Serializable]
public class BribeNexException : System.SystemException {
  protected BribeNexException(SerializationInfo si, StreamingContext sc) : base(si, sc) { }

  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    base.GetObjectData (info, context);
  }

  public BribeNexException() {}
  
  public BribeNexException(string msg) {
    ce = new ipw61cs(ipw61aa.a(msg));
  }

  public BribeNexException(string msg, System.Exception e) {
    ce= new ipw61cs(ipw61aa.a(msg));
  }

  private nsoftware.core.ipw61cs ce;
  /// <summary>
  /// The base message is set from the core error's text, while Message below is read from the
  /// stored core error.
  /// </summary>
  internal BribeNexException(nsoftware.core.ipw61cs e) : base(ipw61aa.a(e.a())) {
    ce = e;
  }

  /// <summary>
  /// The error code that was generated.
  /// </summary>
  public int Code {
    get {
      // -1 marks an exception built without a core error, from the parameterless constructor or
      // the serialization constructor.
      return ce == null ? -1 : ce.c();
    }
  }

  /// <summary>
  /// The text of the exception.
  /// </summary>
  public override string Message {
    get {
      // With no core error, the message is the empty text rather than the base class message.
      return ipw61aa.a(ce == null ? new ipw61aa("") : ce.a());
    }
  }
}

/// <summary>
/// The exception that is sent upon the occurrence of an error
/// while using any of the BribeNex components.
/// </summary>

[Serializable]
public class BribeNexDnsException : BribeNexException {

	public BribeNexDnsException() {}

  public BribeNexDnsException(string msg) : base(msg) {}

  public BribeNexDnsException(string msg, System.Exception e) : base(msg, e) {}

  protected BribeNexDnsException(SerializationInfo info, StreamingContext context) : base(info, context) { }

  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    base.GetObjectData (info, context);
  }

  /// <summary>
  /// Passes the core error up so that Code and Message read from it.
  /// </summary>
  internal BribeNexDnsException(nsoftware.core.ipw61cs e) : base(e) {}

} // Dns Exception

} // namespace
