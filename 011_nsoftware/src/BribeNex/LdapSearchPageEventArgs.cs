/*
 * Carries a page of LDAP search status like the completion arguments. CancelSearch is the only
 * property with a public setter, so it is the one value a handler can write back.
 */
namespace nsoftware.BribeNex {
using System;

public class LdapSearchPageEventArgs : EventArgs {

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

  internal int _ResultCode;
  public int ResultCode {
    get { 
      int value = _ResultCode; 
      return value; 
    }
  }

  internal string _Description;
  public string Description {
    get { 
      string value = _Description; 
      return value; 
    }
  }

  /// <summary>
  /// Starts false because bool fields default to false. The stored value is returned as-is, and
  /// nothing here acts on it.
  /// </summary>
  internal bool _CancelSearch;
  public bool CancelSearch {
    get { 
      bool value = _CancelSearch; 
      return value; 
    }
    set { 
      _CancelSearch = value; 
    }
  }

  public LdapSearchPageEventArgs() {}
}
}
