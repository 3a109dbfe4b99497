/*
 * Read-only event data linking a message id and DN to a result code and a description. Code in
 * this assembly sets the internal fields after construction.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapResultEventArgs : EventArgs
{
  
  internal int	_MessageId;
  public int MessageId {
      get { return _MessageId; }
  }

  internal String	_DN;
  public String DN {
      get { return _DN; }
  }

  internal int	_ResultCode;
  public int ResultCode {
      get { return _ResultCode; }
  }

  internal String	_Description;
  public String Description {
      get { return _Description; }
  }
  
  public LdapResultEventArgs() {}
}// class LdapResultEventArgs

} // namespace
