/*
 * Read-only event argument classes for dial-up connection, device, error, phonebook entry and
 * status notifications. Each class keeps its data in internal fields that only code in the same
 * assembly can assign, and exposes them through get-only properties. Handlers can read these
 * values but cannot change them.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex
{
 
  
  
  
  /// <summary>
  /// Carries one connected entry: an opaque handle plus entry, device and status text.
  /// </summary>
  public class NetdialConnectedEntryEventArgs : System.EventArgs
  {
    /// <summary>
    /// Typed as object, so a handler must cast Handle before using it; the getter returns the same
    /// reference, not a copy.
    /// </summary>
    internal object _Handle;
    internal string _Entry;
    internal string _DeviceName;
    internal string _DeviceType;
    internal string _StatusDescription;
    public object Handle
    {
      get { 
        object retVal = _Handle; 
        return retVal;
      }
    }
    public string Entry
    {
      get { 
        string retVal = _Entry; 
        return retVal;
      }
    }
    public string DeviceName
    {
      get { 
        string retVal = _DeviceName; 
        return retVal;
      }
    }
    public string DeviceType
    {
      get { 
        string retVal = _DeviceType; 
        return retVal;
      }
    }
    public string StatusDescription
    {
      get { 
        string retVal = _StatusDescription; 
        return retVal;
      }
    }
    /// <summary>
    /// The empty constructor sets nothing, so every string and Handle stays null until the raising
    /// code assigns it.
    /// </summary>
    public NetdialConnectedEntryEventArgs() {
    }
  }
  public class NetdialDeviceEventArgs : System.EventArgs
  {
    /// <summary>
    /// Both fields stay null unless assigned, so a handler should allow for a missing device name
    /// or type.
    /// </summary>
    internal string _DeviceName;
    internal string _DeviceType;
    public string DeviceName
    {
      get { 
        string retVal = _DeviceName; 
        return retVal;
      }
    }
    public string DeviceType
    {
      get { 
        string retVal = _DeviceType; 
        return retVal;
      }
    }
    public NetdialDeviceEventArgs() {
    }
  }
  public class NetdialErrorEventArgs : System.EventArgs
  {
    /// <summary>
    /// An int field defaults to 0, so an unassigned ErrorCode reads as 0 and looks the same as an
    /// explicit 0.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;
    public int ErrorCode
    {
      get { 
        int retVal = _ErrorCode; 
        return retVal;
      }
    }
    public string Description
    {
      get { 
        string retVal = _Description; 
        return retVal;
      }
    }
    public NetdialErrorEventArgs() {
    }
  }
  public class NetdialPhonebookEntryEventArgs : System.EventArgs
  {
    /// <summary>
    /// The only payload is the entry name, which is null if never assigned.
    /// </summary>
    internal string _Entry;
    public string Entry
    {
      get { 
        string retVal = _Entry; 
        return retVal;
      }
    }
    public NetdialPhonebookEntryEventArgs() {
    }
  }
  public class NetdialStatusEventArgs : System.EventArgs
  {
    /// <summary>
    /// Each code is paired with a description string; the codes default to 0 and the descriptions
    /// to null when left unassigned.
    /// </summary>
    internal int _Operation;
    internal int _StatusCode;
    internal string _OperationDescription;
    internal string _StatusDescription;
    public int Operation
    {
      get { 
        int retVal = _Operation; 
        return retVal;
      }
    }
    public int StatusCode
    {
      get { 
        int retVal = _StatusCode; 
        return retVal;
      }
    }
    public string OperationDescription
    {
      get { 
        string retVal = _OperationDescription; 
        return retVal;
      }
    }
    public string StatusDescription
    {
      get { 
        string retVal = _StatusDescription; 
        return retVal;
      }
    }
    public NetdialStatusEventArgs() {
    }
  }
}
