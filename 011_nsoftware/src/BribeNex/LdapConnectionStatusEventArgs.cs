/*
 * Read-only event data with a connection event name, a status code and a description. The
 * constructor sets nothing, so code in this assembly fills the internal fields before raising the
 * event.
 */
using System;

namespace nsoftware.BribeNex {

public class LdapConnectionStatusEventArgs : EventArgs
{
  
  internal String	_ConnectionEvent;
  public String ConnectionEvent {
      get { return _ConnectionEvent; }
  }

  internal int	_StatusCode;
  public int StatusCode {
      get { return _StatusCode; }
  }

  internal String	_Description;
  public String Description {
      get { return _Description; }
  }
  
  public LdapConnectionStatusEventArgs() {}
}// class LdapConnectionStatusEventArgs

} // namespace
