/*
 * Read-only event data holding a status code and a description; code in this assembly sets the
 * internal fields after the empty constructor.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapConnectedEventArgs : EventArgs
{
  
  internal int	_StatusCode;
  public int StatusCode {
      get { return _StatusCode; }
  }

  internal String	_Description;
  public String Description {
      get { return _Description; }
  }
  
  public LdapConnectedEventArgs() {}
}// class LdapConnectedEventArgs

} // namespace
