/*
 * Read-only connection event name, status code and description, filled in by the connection-status
 * callback before OnConnectionStatus is raised.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpConnectionStatusEventArgs : EventArgs {
    public string ConnectionEvent {
      get { return _ConnectionEvent; }
    }
    internal string _ConnectionEvent;

    public int StatusCode {
      get { return _StatusCode; }
    }
    internal int _StatusCode;

    public string Description {
      get { return _Description; }
    }
    internal string _Description;

  }
}
