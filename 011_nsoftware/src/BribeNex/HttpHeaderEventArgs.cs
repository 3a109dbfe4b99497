/*
 * One received header line, split into field and value, handed read-only to OnHeader handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpHeaderEventArgs : EventArgs {
    public string Field {
      get { return _Field; }
    }
    internal string _Field;

    public string Value {
      get { return _Value; }
    }
    internal string _Value;

  }
}
