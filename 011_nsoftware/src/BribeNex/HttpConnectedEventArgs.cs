/*
 * Status code and description from the connect callback, read-only for OnConnected handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpConnectedEventArgs : EventArgs {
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
