/*
 * Defines the exception type the Tftp component throws. It has the standard constructors,
 * serialization support, and an internal constructor that wraps an engine ipw61cs error. The Tftp
 * setters and methods use that constructor when they rethrow.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex
{
  [Serializable]
  public class BribeNexTftpException : BribeNexException
  {
    public BribeNexTftpException() : base() { }
    public BribeNexTftpException(string msg) : base (msg) { }
    public BribeNexTftpException(string msg, Exception e) : base(msg, e) { }
    /// <summary>
    /// Deserialization constructor, used by the runtime when rebuilding the exception from
    /// SerializationInfo.
    /// </summary>
    protected BribeNexTftpException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }
    /// <summary>
    /// Wraps an engine error; the base class builds the message from it.
    /// </summary>
    internal BribeNexTftpException(ipw61cs e) : base(e) { }
  }
}
