/*
 * Read-only event data with an error code and a description; only code in this assembly can set
 * them.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapErrorEventArgs : EventArgs
{
  
  internal int	_ErrorCode;
  public int ErrorCode {
      get { return _ErrorCode; }
  }

  internal String	_Description;
  public String Description {
      get { return _Description; }
  }
  
  public LdapErrorEventArgs() {}
}// class LdapErrorEventArgs

} // namespace
