/*
 * Error code and description, set by the error callback and read-only for OnError handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpErrorEventArgs : EventArgs {
    public int ErrorCode {
      get { return _ErrorCode; }
    }
    internal int _ErrorCode;

    public string Description {
      get { return _Description; }
    }
    internal string _Description;

  }
}
