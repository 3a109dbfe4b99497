/*
 * Exception type for telnet errors, built like the syslog one. It has no fields and passes every
 * constructor, serialization included, straight to the BribeNexException base.
 */
namespace nsoftware.BribeNex {
using System;
using System.Runtime.Serialization;
using nsoftware.core;

[Serializable]
public class BribeNexTelnetException : BribeNexException {
  public BribeNexTelnetException() : base() {}
  public BribeNexTelnetException(String msg) : base(msg) {}
  public BribeNexTelnetException(String msg, System.Exception e) : base(msg, e) {}
  protected BribeNexTelnetException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    base.GetObjectData(info, context);
  }
  /// <summary>
  /// Internal-only conversion from an ipw61cs error, so callers outside the assembly see only the
  /// public exception type.
  /// </summary>
  internal BribeNexTelnetException(ipw61cs e) : base(e) {}
}
}
