/*
 * Exposes a search result's message id and DN read-only; only code in the same assembly can assign
 * the backing fields.
 */
namespace nsoftware.BribeNex {
using System;

public class LdapSearchResultEventArgs : EventArgs {

  internal int _MessageId;
  public int MessageId {
    get { 
      int value = _MessageId; 
      return value; 
    }
  }

  internal string _DN;
  public string DN {
    get { 
      string value = _DN; 
      return value; 
    }
  }

  public LdapSearchResultEventArgs() {}
}
}
