/*
 * Exception type for syslog errors. It adds no state of its own, and every constructor, including
 * the serialization one, forwards to the shared BribeNexException base.
 */
namespace nsoftware.BribeNex {
using System;
using System.Runtime.Serialization;
using nsoftware.core;

[Serializable]
public class BribeNexSyslogException : BribeNexException {
  public BribeNexSyslogException() : base() {}
  public BribeNexSyslogException(String msg) : base(msg) {}
  public BribeNexSyslogException(String msg, System.Exception e) : base(msg, e) {}
  protected BribeNexSyslogException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    base.GetObjectData(info, context);
  }
  /// <summary>
  /// Turns an internal ipw61cs error into this public type; each Syslog property setter and method
  /// that catches an ipw61cs rethrows it through this constructor.
  /// </summary>
  internal BribeNexSyslogException(ipw61cs e) : base(e) {}
}
}
