/*
 * Stores and returns objects by string key in a Hashtable; Get yields null for an unknown key, and
 * Set overwrites an existing one.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System.Collections;
  
  public class GeneralControlsContainer
  {
    public void Set(string key, object control)
    {
      _hashtable[key] = control;
    }

    public object Get(string key)
    {
      return _hashtable[key];
    }

    private Hashtable _hashtable = new Hashtable();
  }
}
