/*
 * Exception subclass of BribeNexException that adds no state: every constructor forwards to the
 * base, and GetObjectData only defers to it, so serialization stores and restores what the base
 * does.
 */
using System;
using System.Runtime.CompilerServices;
using nsoftware.core;

namespace nsoftware.BribeNex {
	[Serializable]
	public class BribeNexNntpException : BribeNexException {
    public BribeNexNntpException(){}

    public BribeNexNntpException(string msg):base(msg){}

    public BribeNexNntpException(string msg, Exception e):base(msg, e){}

    /// <summary>
    /// The serialization runtime calls this to rebuild the exception, and it passes the data
    /// straight to the base.
    /// </summary>
    protected BribeNexNntpException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    : base(info, context) {}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}

		internal BribeNexNntpException(ipw61cs e):base(e){}
  }
}
