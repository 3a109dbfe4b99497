/*
 * Read-only status code and description, filled in by the disconnect callback for OnDisconnected
 * handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpDisconnectedEventArgs : EventArgs {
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
