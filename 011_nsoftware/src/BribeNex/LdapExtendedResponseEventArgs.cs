/*
 * Read-only event data tying a message id and DN to a result code, a description, a response name
 * and a raw byte value. Only the bytes are stored, and ResponseValue converts them to a string
 * through ipw61i.a on every read.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapExtendedResponseEventArgs : EventArgs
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

  internal String	_ResponseName;
  public String ResponseName {
      get { return _ResponseName; }
  }

  internal byte[]	_ResponseValueB;

  public String ResponseValue {
      get { return nsoftware.core.j2cs.ipw61i.a(ResponseValueB); }
  } 
    

  public byte[] ResponseValueB {
      get { return _ResponseValueB; }
  } 
  
  public LdapExtendedResponseEventArgs() {}
}// class LdapExtendedResponseEventArgs

} // namespace
