/*
 * Exception type for LDAP errors that adds no state of its own and only forwards to
 * BribeNexException. The serialization constructor and GetObjectData keep it serializable, and the
 * internal constructor wraps an ipw61cs.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
[Serializable]
public class BribeNexLdapException: BribeNexException
{
  public BribeNexLdapException() : base() {}
  public BribeNexLdapException(string msg) : base(msg) {}
  public BribeNexLdapException(string msg, Exception e) : base(msg, e) {}
  protected BribeNexLdapException(SerializationInfo info, StreamingContext context) : base(info, context) {}
  public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
  internal BribeNexLdapException(nsoftware.core.ipw61cs e) : base(e) {}
}// class BribeNexLdapException


} // namespace
