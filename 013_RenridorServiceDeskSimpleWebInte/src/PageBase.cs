namespace Renridor.ServiceDesk.SimpleWebInterface
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using JaltaZo;

    /// <summary>
    /// The class encapsulates the common parts of all pages
    /// All pages should inherit from this class
    /// </summary>
	public class PageBase : System.Web.UI.Page
	{
#region Member variables
        private long _generatePageTicks = 0;

        protected PagePersistenceProvider _pagePersistenceProvider = null;
        protected ClientScriptingManager _clientScriptingManager = null;
        protected RefreshEventManager _refreshEventManager = null;
        protected UserPreferences _userPreferences = null;
        protected BusinessProcesses.Permissions _permissions = null;
        protected BusinessProcesses.LanguageReader _languageReader = null;
        protected Options _options = null;
        protected GeneralControlsContainer _generalControlsContainer = null;

        protected PageTypeEnum _pageTypeEnum = PageTypeEnum.NormalWindow;
        protected LicenseTypeEnum _serviceDeskType = LicenseTypeEnum.Standard;
        protected int _iPageWidth = 0;
        protected int _iPageHeight = 0;

        private enum SessionEnum
        {
            DiplayUnknownErrorPopup
        }

        private enum ViewStateEnum
        {
            PageViewState,
            PageTitle,
        }

        protected bool _bFailedToLoadLanguage = false;
#endregion

#region Public properties
        ///<summary>Whether to require login before displaying page</summary>
        public bool RequireLogin = true;

        //! Creates the page and its helper managers
        public PageBase()
        {
            // remember when page generation started
            _generatePageTicks = System.DateTime.Now.Ticks;
            // The scripting manager must exist before the refresh manager, which receives it. Both
            // are created in the constructor so that OnInit can hand the scripting manager to the
            // persistence provider.
            _clientScriptingManager = new ClientScriptingManager(this);
            _refreshEventManager = new RefreshEventManager(_clientScriptingManager, this);
            _generalControlsContainer = new GeneralControlsContainer();
        }

        //! Writes the page without indentation: Mono's writer puts its indent before the text of a
        //! multi-line text box, which the browser then posts back as part of the text
        protected override HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
        {
            return new HtmlTextWriter(tw, "");
        }

        //! Gets the unique ID to be used in this page instance
        public uint UniquePageSessionId
        {
            // This is valid only after OnInit has created the provider and OnLoad has generated
            // the ID. Earlier access throws or returns an ungenerated value.
            get { return _pagePersistenceProvider.UniquePageID; }
        }

        //! Provides access to page persistence for derived classes
        public PagePersistenceProvider PagePersistenceProvider
        {
            get { return _pagePersistenceProvider; }
        }

        //! Provides access to client scripting for derived classes
        public ClientScriptingManager ClientScriptingManager
        {
            get { return _clientScriptingManager; }
        }

        //! Provides access to user preferences for derived classes
        public UserPreferences UserPreferences
        {
            get { return _userPreferences; }
        }

        //! Provides access to system options for derived classes
        public Options Options
        {
            get { return _options; }
        }

        //! Provides access to refresh manager for derived classes
        public RefreshEventManager RefreshEventManager
        {
            get { return _refreshEventManager; }
        }

        //! Return abilities of the current user
        public BusinessProcesses.Permissions Permissions
        {
            get 
            { 
                // Permissions are built once per request from whoever is logged in at first
                // access. A login change later in the same request is not reflected.
                if (_permissions == null)
                {
                    _permissions = new BusinessProcesses.Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                }
                return _permissions;
            }
        }

        //! Allows to get and set page type for way to display it.
        public PageTypeEnum PageType
        {
            get{ return _pageTypeEnum; }
            set{ _pageTypeEnum = value; }
        }

        //! Gets the general controls container
        public GeneralControlsContainer GeneralControlsContainer
        {
            get { return _generalControlsContainer; }
        }

        //! Gets the hashtable for view state management
        public Hashtable PageViewState
        {
            get
            {
                // Anything under this key that is not a Hashtable is discarded and replaced by an
                // empty table, so callers always get a usable, view-state-backed Hashtable.
                Object castedObject = this.ViewState[ ViewStateEnum.PageViewState.ToString() ];
                if (((castedObject != null) && !(castedObject is Hashtable)))
                {
                    // this shouldn't happen, just in case
                    castedObject = null;
                }

                if (castedObject == null)
                {	// if view state was clean - create new
                    castedObject = new Hashtable();
                    // The table is stored in ViewState before it is returned, so entries added by
                    // callers persist across postbacks without a separate write back.
                    this.ViewState[ ViewStateEnum.PageViewState.ToString() ] = castedObject;
                }
                return (Hashtable)castedObject;
            }
        }
#endregion

#region Public methods
        public string GetLanguageLabel(JaltaZo.LanguageLabelEnum languageLabel)
        {
            // Language loading is lazy and runs at most once per page instance. A failure sets
            // _bFailedToLoadLanguage so later calls return an empty string at once instead of
            // retrying the database and file work for every label.
            if (_languageReader == null && !_bFailedToLoadLanguage)
            {// read language for the first time
                BusinessProcesses.ILanguageManager languageManager = BusinessProcesses.BusinessFactory.CreateService().GetLanguageManager();
                Int64 languageID = 40;
                BusinessProcesses.LanguageReader languageReader = languageManager.ReadLanguage(languageID);

                // import english label just in case we don't have one
                if (languageReader == null || !languageReader.AllLabelsPresent)
                {// if language doesn't exist or is not updated import english labels
                    string englishFilePath = Request.PhysicalApplicationPath + @"english.xml";
                    if (System.IO.File.Exists(englishFilePath))
                    {
                        using (System.IO.FileStream englishFileStream = new System.IO.FileStream(englishFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        {
                            // A null owner is passed to Import. If Import returns null, or the
                            // imported language cannot be read back, the page gives up on labels
                            // for its lifetime.
                            BusinessProcesses.LanguageInfo languageInfo = languageManager.Import(null, englishFileStream);
                            if (languageInfo == null)
                            {
                                _bFailedToLoadLanguage = true;
                                return "";
                            }
                            languageReader = languageManager.ReadLanguage(languageInfo.LanguageID);
                            if (languageReader == null)
                            {
                                _bFailedToLoadLanguage = true;
                                return "";
                            }
                        }
                    }
                }

                // obtain user specific language and load labels
                BusinessProcesses.BusinessComponent.IIdentificationManager identificationManager = BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager();
                // User ID 1 is handled like an anonymous visitor and gets the default language,
                // not a per-user one.
                if (identificationManager.IsUserLogged && 1L != identificationManager.LoggedUserID)
                {// retrieve user language if it's non - admin
                    // This assumes LoggedUser is a UserDataSet with at least one row in Users. Any
                    // other type, or an empty table, throws here.
                    languageID = languageManager.GetUserLanguage(((UserDataSet)(identificationManager.LoggedUser)).Users[0].UserID);
                }
                else
                {// in case of anonymous or admin make default language
                    languageID = languageManager.DefaultLanguage;
                }

                // obtain language
                _languageReader = languageManager.ReadLanguage(languageID);

                // Fallback order is user or default language, then the default language again,
                // then importing english.xml. If the file does not exist, _languageReader stays
                // null without setting the failure flag, so the whole lookup repeats on the next
                // call.
                if (_languageReader == null)
                {// in case previous try didn't succeed
                    _languageReader = languageManager.ReadLanguage(languageManager.DefaultLanguage);
                    if (_languageReader == null)
                    {// in case that default language doesn't exist
                        // import english label just in case we don't have one
                        string englishFilePath = Request.PhysicalApplicationPath + @"english.xml";
                        if (System.IO.File.Exists(englishFilePath))
                        {
                            using (System.IO.FileStream englishFileStream = new System.IO.FileStream(englishFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                BusinessProcesses.LanguageInfo languageInfo = languageManager.Import(null, englishFileStream);
                                if (languageInfo == null)
                                {
                                    _bFailedToLoadLanguage = true;
                                    return "";
                                }
                                _languageReader = languageManager.ReadLanguage(languageInfo.LanguageID);
                                if (_languageReader == null)
                                {
                                    _bFailedToLoadLanguage = true;
                                    return "";
                                }
                            }
                        }
                    }
                }
            }

            // This is reached both after a failed load and on later calls where loading never
            // found a language. In both cases callers get an empty string, never null or an
            // exception.
            if (_languageReader == null)
            {// no language could be loaded
                return "";
            }

            // finally return label
            return _languageReader.Get(languageLabel);
        }
#endregion

#region Event handling
        //! Handles page level errors
        protected override void OnError(EventArgs e)
        {
            base.OnError (e);
        }

        //! Handles page initialization
        protected override void OnInit(EventArgs e)
        {
            // initialize everything
            _pagePersistenceProvider = new PagePersistenceProvider(_clientScriptingManager, this);
            // Preferences and options are created fresh for every request, not cached across
            // postbacks.
            _userPreferences = new UserPreferences();
            _options = new Options();

            // check if user is logged in (ServiceDesk), if not redirect to login page
            if (RequireLogin)
            {
                // This runs before base.OnInit, so the redirect happens before derived pages' Init
                // handlers. Set RequireLogin to false before OnInit for pages reachable without a
                // session, such as the login page itself, or the redirect loops.
                RequireUserLogin();
            }

            base.OnInit (e);
        }
        
        //! Handles page load tasks
        protected override void OnLoad(System.EventArgs e)
        {
            // Generate unique page identifier
            _pagePersistenceProvider.GenerateUniquePageID();

            // Turn on partial buffering of output - it must be on
            Response.Buffer = true;
            // Disable caching
            Response.Expires = 0;
            Response.AddHeader("pragma","no-cache");
            Response.AddHeader("cache-control","private");

            // Register client script to handle refresh event
            GetPostBackEventReference (this);

            base.OnLoad(e);
        }
	
        //! This event will be called just before page is rendered
        protected override void OnPreRender(System.EventArgs e)
        {
            // Resizing happens only on the first request for normal windows, so a postback does
            // not undo a size the user chose. A width and height of 0 are passed through unchanged
            // when SetPageSize was never called.
            if (!IsPostBack && PageTypeEnum.NormalWindow == _pageTypeEnum)
            {
                // resize normal window with requested width and height 
                _clientScriptingManager.ResizeStandardWindow(_iPageHeight, _iPageWidth);
            }

            base.OnPreRender (e);
        }

        //! Handles rendering of page, all pages should use this method to render from their child classes
        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // render all scripts prior to contents, but after all controls had the 
            // chance to register their scripts
            _clientScriptingManager.Render();

            // do normal rendering
            base.Render(writer);

            // store time to generate page
            _generatePageTicks = System.DateTime.Now.Ticks - _generatePageTicks;
            TimeSpan ts = new TimeSpan(_generatePageTicks);
            // Written after base.Render, so the comment lands at the very end of the output, and
            // the measured span runs from construction to the end of rendering. The ticks field is
            // reused: before this line it holds the start time, after it the elapsed time, so
            // Render must not run twice on one instance.
            Response.Write("<!-- PageGenerationTime='" + ts.TotalSeconds + "' -->");
        }
#endregion        

#region Helper methods
       //! Sets page size to specified.
       //! Currently only works for pages with pageType=PageTypeEnum.NormalWindow that can be resized.
       //! This method should be used in Page_Load handlers .
       //! It only provides a hint for resizing, actual resizing happens in PageBase.OnPreRender handler .
       //! Parameters:
       //! width - require width
       //! height - require height
        public void SetPageSize(int width, int height)
        {
            // Note the argument order here is width then height, while ResizeStandardWindow takes
            // height first.
            _iPageHeight = height;
            _iPageWidth = width;
        }

        //! Redirect user to login page
        public void RedirectToLoginPage()
        {
            // The folder of the requested page has no trailing separator, while
            // PhysicalApplicationPath ends with one, hence the appended separator. The comparison
            // ignores case. Only one folder level of nesting is handled; deeper pages are
            // redirected to a wrong path.
            if (string.Compare(System.IO.Path.GetDirectoryName(System.Web.HttpContext.Current.Request.PhysicalPath) + System.IO.Path.DirectorySeparatorChar, System.Web.HttpContext.Current.Request.PhysicalApplicationPath, true) == 0)
            {// page is in the application root
                // Response.Redirect ends the response, so the return only guards against running
                // on if that ever changes.
                System.Web.HttpContext.Current.Response.Redirect("LogIn.aspx");
                return;
            }

            // page is in a subfolder, go one level up
            System.Web.HttpContext.Current.Response.Redirect("../LogIn.aspx");
        }

        //! Redirect user to login page if they're not logged in, otherwise nothing
        public void RequireUserLogin()
        {
            if (!BusinessFactory.CreateService().GetIdentificationManager().IsUserLogged)
            {// if user is not logged in redirect him to page
                RedirectToLoginPage();
            }
        }
#endregion        
	}
}
