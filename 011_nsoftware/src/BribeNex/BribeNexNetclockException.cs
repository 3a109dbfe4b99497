/*
 * Netclock's property setters and methods raise this exception when its engine throws ipw61cs. It
 * holds no state of its own, and each constructor and GetObjectData pass straight through to
 * BribeNexException.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
  /// <exclude />
  [Serializable()]
  public class BribeNexNetclockException : BribeNexException {

    public BribeNexNetclockException() : base() { }
    public BribeNexNetclockException(string msg) : base(msg) { }
    public BribeNexNetclockException(string msg, System.Exception e) : base(msg, e) { }

    protected BribeNexNetclockException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }

    internal BribeNexNetclockException(nsoftware.core.ipw61cs e) : base(e) { }

  }
}
