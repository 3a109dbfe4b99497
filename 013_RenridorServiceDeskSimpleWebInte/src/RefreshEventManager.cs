/*
 * Lets a popup page ask its opener window to refresh, and lets a page react when it is refreshed
 * that way. At PreRender it publishes a client function PSD_GlobalRefresh that posts back with
 * that name as the target and the given argument. At Load it checks whether the current postback
 * came from that function and, if so, raises GlobalRefresh with the argument. The three
 * parent-refresh methods hand script that calls the opener's PSD_GlobalRefresh to the
 * ClientScriptingManager.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System;
  using System.Text;
  using System.Web;

  public class RefreshEventManager
  {
    private PageBase                        _pageBase                 = null;
    private ClientScriptingManager          _clientScriptingManager   = null;

    public event GlobalRefreshEventHandler  GlobalRefresh             = null;

    /// <summary>
    /// Set by whichever parent-refresh method runs first; later calls on the same instance do
    /// nothing.
    /// </summary>
    private bool                            _bBindingComplete         = false;

    public RefreshEventManager(ClientScriptingManager clientScriptingManager, PageBase pageBase)
    {
      _pageBase               = pageBase;
      _clientScriptingManager = clientScriptingManager;

      _pageBase.Load          += new EventHandler(PageBase_Load);
      _pageBase.PreRender     += new EventHandler(PageBase_PreRender);
    }
    
    public void RefreshParentWindow()
    {
      if(false == _bBindingComplete)
      {
        StringBuilder sb = new StringBuilder();

        sb.Append("try\n");
        sb.Append("{\n");
        // Checking the opener and its function first, inside try/catch, means a missing or
        // inaccessible opener produces no script error.
        sb.Append("\tif(window.opener && window.opener.PSD_GlobalRefresh)\n");
        sb.Append("\t{\n");
        sb.Append("\t\twindow.opener.PSD_GlobalRefresh('');\n");
        sb.Append("\t}\n");
        sb.Append("}\n");
        sb.Append("catch(e){}\n");

        _clientScriptingManager.RefreshParent(sb.ToString());

        _bBindingComplete = true;
      }
    }

    public void RefreshParentWindow(string strParam)
    {
      if(false == _bBindingComplete)
      {
        StringBuilder sb = new StringBuilder();

        sb.Append("try\n");
        sb.Append("{\n");
        sb.Append("\tif(window.opener && window.opener.PSD_GlobalRefresh)\n");
        sb.Append("\t{\n");
        sb.Append("\t\twindow.opener.PSD_GlobalRefresh('");
        // The argument is placed verbatim between single quotes, so "42" yields
        // PSD_GlobalRefresh('42').
        sb.Append(strParam);
        sb.Append("');\n");
        sb.Append("\t}\n");
        sb.Append("}\n");
        sb.Append("catch(e){}\n");

        _clientScriptingManager.RefreshParent(sb.ToString());

        _bBindingComplete = true;
      }
    }

    /// <summary>
    /// The caller's script is passed on unchanged, with none of the opener checks above.
    /// </summary>
    public void CustomRefreshParentWindow(string strScript)
    {
      if(false == _bBindingComplete)
      {
        _clientScriptingManager.RefreshParent(strScript);
        _bBindingComplete = true;
      }
    }

    private void PageBase_PreRender(object sender, EventArgs e)
    {
      // Build and publish our own Javascript function - PSD_GlobalRefresh
      StringBuilder sb = new StringBuilder();

      sb.Append("function PSD_GlobalRefresh(param)\n");
      sb.Append("{\n");
      // __doPostBack fills the __EVENTTARGET and __EVENTARGUMENT form fields that PageBase_Load
      // reads on the next request.
      sb.Append("\t__doPostBack('PSD_GlobalRefresh', param);\n");
      sb.Append("}\n");

      _clientScriptingManager.AddGlobalFunction("PSD_GlobalRefresh", sb.ToString());
    }

    private void PageBase_Load(object sender, EventArgs e)
    {
      // Check if the postback was raised by our PSD_GlobalRefresh Javascript function
      string eventTarget = HttpContext.Current.Request.Form["__EVENTTARGET"];

      if("PSD_GlobalRefresh" == eventTarget)
      {
        string eventArgument = HttpContext.Current.Request.Form["__EVENTARGUMENT"];

        // A missing argument becomes an empty string, so handlers never receive null.
        if(eventArgument == null)
        {
          eventArgument = string.Empty;
        }

        // With no subscribers the refresh postback is simply ignored.
        if(GlobalRefresh != null)
        {
          GlobalRefresh(eventArgument);
        }
      }
    }
  }
}
