/*
 * Redirect target plus a writable Accept flag. The redirect callback copies Accept back to obj
 * after the handlers return.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpRedirectEventArgs : EventArgs {
    public string Location {
      get { return _Location; }
    }
    internal string _Location;

    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
    internal bool _Accept;

  }
}
