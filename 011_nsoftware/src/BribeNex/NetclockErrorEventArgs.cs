using System;

namespace nsoftware.BribeNex {
  /// <exclude />
  public class NetclockErrorEventArgs : System.EventArgs {
    /// <summary>
    /// Set by Netclock before OnError is raised; handlers can only read them.
    /// </summary>
    internal int _ErrorCode;
    /// Contains the error information. 
    public int ErrorCode {
      get {
        int v = _ErrorCode;
        return v;
      }
    }

    internal string _Description;
    /// Contains a description of the error. 
    public string Description {
      get {
        string v = _Description;
        return v;
      }
    }
  }
}
