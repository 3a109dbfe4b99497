/*
 * Defines the XMPP-specific exception type, whose constructors each hand their arguments to
 * BribeNexException, so messages, inner exceptions and serialized state are all whatever the base
 * class keeps.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
	#pragma warning disable CS1591
  ///<summary>Contains information about errors.</summary>
  [SerializableAttribute()]
  public class BribeNexXmppException : BribeNexException{
  	public BribeNexXmppException() : base() { }
  	public BribeNexXmppException(string msg) : base(msg) { }
  	public BribeNexXmppException(string msg, Exception e) : base(msg, e) { }
    protected BribeNexXmppException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }

    /// <summary>
    /// Internal-only constructor lets library code wrap a core.ipw61cs error in this type.
    /// </summary>
    internal BribeNexXmppException(core.ipw61cs e) : base(e) { }
  }
}
