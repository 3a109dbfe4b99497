/*
 * Takes a named hashtable out of the ASP.NET session's "PopupMasterStorage" table, keyed first by
 * a numeric session number and then by name. LoadDataFromSession consumes the entry it finds and
 * drops the per-number table once it is empty, so a second load of the same name returns false.
 * Data then returns what the last lookup found.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System;
  using System.Collections;
  using System.Web;
  
  public class PopupDataReader
  {
    private uint        _session                  = 0;
    private Hashtable   _masterStorage            = null;
    private Hashtable   _privateStorage           = null;
    
    public PopupDataReader(uint session)
    {
      // The master table is read once here; if it is absent, every later load returns false.
      _masterStorage = (Hashtable)HttpContext.Current.Session["PopupMasterStorage"];

      _session       = session;
    }

    public bool LoadDataFromSession(string name)
    {
      // Get master storage
      if(_masterStorage != null)
      {
        // Get session storage
        Hashtable sessionStorage = (Hashtable)_masterStorage[_session];
        
        if(sessionStorage != null)
        {
          // Get private storage
          _privateStorage = (Hashtable)sessionStorage[name];
        
          if(_privateStorage != null)
          {
            // Remove item from queue
            sessionStorage.Remove(name);

            // Remove session storage from master storage if it is empty
            if(0 == sessionStorage.Count)
            {
              // Removing the emptied table keeps the master table from growing with unused
              // entries.
              _masterStorage.Remove(_session);
            }

            return true;
          }
        }
      }

      return false;
    }

    public Hashtable Data
    {
      get { return _privateStorage; }
    }
  }
}
