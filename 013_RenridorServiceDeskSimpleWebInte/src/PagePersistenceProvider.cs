/*
 * Keeps a numeric page ID in view state and an account name in session for a PageBase, and
 * publishes the ID to client script. The constructor hooks the page's Init and PreRender events.
 * Init fetches or creates one ID generator kept in session, so numbering continues across pages of
 * the same session. GenerateUniquePageID assigns the next number on a first, non-postback request,
 * and PreRender writes the page name and current ID as global client values. GenerateUniquePageID
 * must run after Init, since Init sets the generator field.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface
{
  using System;
  
  public class PagePersistenceProvider
  {
    private PageBase                              _pageBase                 = null;
    private ClientScriptingManager                _clientScriptingManager   = null;

    private UniquePageIDGenerator                 _uniquePageIDGenerator    = null;

    public PagePersistenceProvider(ClientScriptingManager clientScriptingManager, PageBase pageBase)
    {
      _pageBase               = pageBase;
      _clientScriptingManager = clientScriptingManager;

      _pageBase.Init          += new EventHandler(PageBase_Init);
      _pageBase.PreRender     += new EventHandler(PageBase_PreRender);
    }

    // StateBag handling
    public uint UniquePageID 
    { 
      get
      {
        object obj = _pageBase.PageViewState[ViewStateEnum.UniquePageID.ToString()];

        // A missing or non-uint entry reads as 0, which GenerateUniquePageID treats as "no ID
        // yet".
        if(obj is uint)
          return (uint)obj;
        else
          return 0;
      }
    }

    public string NTLMAccountName
    {
      get
      {
        object obj = _pageBase.Session[SessionEnum.NTLMAccountName.ToString()];

        // Anything other than a string in session, including a missing entry, reads as an empty
        // string.
        if(obj is string)
          return obj as string;
        else
          return string.Empty;
      }
      set
      {
        _pageBase.Session[SessionEnum.NTLMAccountName.ToString()] = value;
      }
    }

    public void GenerateUniquePageID()
    {
      // Postbacks keep the ID already in view state, so a page keeps one ID across its round
      // trips.
      if((_pageBase.IsPostBack == false) && (UniquePageID == 0))
      {
        _pageBase.PageViewState[ViewStateEnum.UniquePageID.ToString()] = _uniquePageIDGenerator.GenerateNewID();
      }
    }

    private enum SessionEnum
    {
      UniquePageIDGenerator,
      NTLMAccountName
    }
    private enum ViewStateEnum
    {
      UniquePageID
    }
    private enum FormEnum
    {
      UniquePageID

    }

    private void PageBase_Init(object sender, EventArgs e)
    {
      // Unique page ID generator life cycle is separated from page lifecyle. Lets create it only once at first visit from user
      object obj = _pageBase.Session[SessionEnum.UniquePageIDGenerator.ToString()] as object;
      
      if(obj is UniquePageIDGenerator)
      {
        _uniquePageIDGenerator = obj as UniquePageIDGenerator;
      }
      else
      {
        _uniquePageIDGenerator = new UniquePageIDGenerator();
        _pageBase.Session[SessionEnum.UniquePageIDGenerator.ToString()] = _uniquePageIDGenerator;
      }
    }

    private void PageBase_PreRender(object sender, EventArgs e)
    {
      _clientScriptingManager.AddGlobalString("PSD_PAGENAME", "JalroRio");
      _clientScriptingManager.AddGlobalValue("PSD_UNIQUEPAGEID", UniquePageID.ToString());
    }

    protected class UniquePageIDGenerator
    {
      private uint _iCurrentID = 0;

      /// <summary>
      /// Counts 1, 2, 3 and so on per session; after 4294967295 the next call returns 0, which
      /// reads the same as no ID.
      /// </summary>
      public uint GenerateNewID()
      {
        if(UInt32.MaxValue == _iCurrentID)
        {
          _iCurrentID = 0;
        }
        else
        {
          _iCurrentID++;
        }

        return _iCurrentID;
      }
    }
  }
}
