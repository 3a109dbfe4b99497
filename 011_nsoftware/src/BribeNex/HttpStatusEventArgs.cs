/*
 * Status-line parts for OnStatus handlers: the HTTP version and description as converted strings,
 * and the status code as received.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpStatusEventArgs : EventArgs {
    public string HTTPVersion {
      get { return _HTTPVersion; }
    }
    internal string _HTTPVersion;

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
