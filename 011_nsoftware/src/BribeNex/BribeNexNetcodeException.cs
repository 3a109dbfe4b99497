/*
 * Subtype of BribeNexException with no fields of its own. Each constructor, including the
 * serialization one and the internal one taking an ipw61cs engine error, forwards directly to the
 * base, as GetObjectData does.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
  /// <exclude />
  [Serializable()]
  public class BribeNexNetcodeException : BribeNexException {

    public BribeNexNetcodeException() : base() { }
    public BribeNexNetcodeException(string msg) : base(msg) { }
    public BribeNexNetcodeException(string msg, System.Exception e) : base(msg, e) { }

    protected BribeNexNetcodeException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }

    internal BribeNexNetcodeException(nsoftware.core.ipw61cs e) : base(e) { }

  }
}
