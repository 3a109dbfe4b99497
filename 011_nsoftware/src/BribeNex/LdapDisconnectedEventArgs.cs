/*
 * Read-only event data holding a status code and a description, filled in through internal fields
 * by code in this assembly.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapDisconnectedEventArgs : EventArgs
{
  
  internal int	_StatusCode;
  public int StatusCode {
      get { return _StatusCode; }
  }

  internal String	_Description;
  public String Description {
      get { return _Description; }
  }
  
  public LdapDisconnectedEventArgs() {}
}// class LdapDisconnectedEventArgs

} // namespace
