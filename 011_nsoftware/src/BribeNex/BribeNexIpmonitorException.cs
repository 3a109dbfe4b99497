/*
 * Exception type for Ipmonitor errors that adds only constructors to BribeNexException and leaves
 * serialization to the base class.
 */
using System;
using System.Runtime.Serialization;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  ///   The exception that is thrown when an Ipmonitor error occurs.
  /// </summary>
  [Serializable]
  public class BribeNexIpmonitorException : BribeNexException {

    public BribeNexIpmonitorException() : base() {
    }
    public BribeNexIpmonitorException(string msg) : base(msg) {
    }
    public BribeNexIpmonitorException(string msg, Exception e) : base(msg, e) {
    }
    /// <summary>
    /// Serialization calls this constructor when it rebuilds an instance from SerializationInfo.
    /// </summary>
    protected BribeNexIpmonitorException(SerializationInfo info, StreamingContext context) : base(info, context) {
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Turns a core ipw61cs exception into this public type by passing it to the base constructor.
    /// </summary>
    internal BribeNexIpmonitorException(ipw61cs e) : base(e) {
    }
  }
}
