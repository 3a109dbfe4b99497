/*
 * Carries the outcome of an LDAP search as read-only properties; the backing fields are internal,
 * so only code in the same assembly can assign them.
 */
namespace nsoftware.BribeNex {
using System;

public class LdapSearchCompleteEventArgs : EventArgs {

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
  /// Leaves every field at its default, so DN and Description are null and both ints zero until
  /// assigned.
  /// </summary>
  public LdapSearchCompleteEventArgs() {}
}
}
