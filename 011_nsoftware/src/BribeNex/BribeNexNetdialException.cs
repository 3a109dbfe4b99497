using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex
{
  /// <summary>
  /// Serializable, so the protected serialization constructor below is needed for instances to
  /// cross remoting or serialization boundaries.
  /// </summary>
  [Serializable]
  public class BribeNexNetdialException : BribeNexException
  {
    public BribeNexNetdialException() : base() {}
    public BribeNexNetdialException(String msg) : base(msg) {}
    public BribeNexNetdialException(String msg, Exception e) : base(msg, e) {}

    protected BribeNexNetdialException(SerializationInfo info,StreamingContext context) : base(info, context) {}
    
    /// <summary>
    /// Adds no fields of its own and defers to the base.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }

		/// <summary>
		/// Wraps the inner error type so callers only see the public exception hierarchy.
		/// </summary>
		internal BribeNexNetdialException(ipw61cs e) : base(e) {}
  }
}
