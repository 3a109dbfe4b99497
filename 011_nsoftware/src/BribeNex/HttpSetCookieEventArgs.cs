using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  /// The six attributes of one server cookie, all read-only, for OnSetCookie handlers. Expires,
  /// Domain and Path stay as unparsed strings, and Secure is the flag exactly as the callback
  /// received it.
  /// </summary>
  public class HttpSetCookieEventArgs : EventArgs {
    public string Name {
      get { return _Name; }
    }
    internal string _Name;

    public string Value {
      get { return _Value; }
    }
    internal string _Value;

    public string Expires {
      get { return _Expires; }
    }
    internal string _Expires;

    public string Domain {
      get { return _Domain; }
    }
    internal string _Domain;

    public string Path {
      get { return _Path; }
    }
    internal string _Path;

    public bool Secure {
      get { return _Secure; }
    }
    internal bool _Secure;

  }
}
