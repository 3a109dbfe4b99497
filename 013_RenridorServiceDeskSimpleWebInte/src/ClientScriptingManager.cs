/*
 * Collects JavaScript fragments during a page request and writes them out as two script blocks in
 * Render. Values, functions and free code from the Add methods, plus the resize, scroll,
 * parent-refresh, close and center requests, go into a global block that lands in the page head or
 * is registered as a client script block. SetFocus and AddScriptCode go into a startup block.
 * Predefined scripts are stored under their enum name, so repeating a call replaces the earlier
 * script. Everything must be added before Render, which reads the collections once.
 */
using System.Text;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ClientScriptingManager
	{
		#region Members

		private PageBase _pageBase = null;
		
		/// <summary>
		/// Maps a variable name to its right-hand JavaScript expression, and Render emits each pair
		/// as "var key = value;". Hashtable.Add throws on a repeated key, so each name can be added
		/// only once.
		/// </summary>
		private Hashtable _globalVariablesHashtable = new Hashtable();
		/// <summary>
		/// Function code is keyed by a caller-chosen name that serves only for lookup and
		/// uniqueness; Render emits the code alone.
		/// </summary>
		private Hashtable _globalFunctionsHashtable = new Hashtable();
		private ArrayList _globalScriptCodeArrayList = new ArrayList();

		private ArrayList _scriptCodeArrayList = new ArrayList();

		/// <summary>
		/// Both tables are keyed by PredefinedScriptsEnum names. The global one feeds the head
		/// block, and _predefinedScriptsHashtable feeds the startup block.
		/// </summary>
		private Hashtable _globalPredefinedScriptsHashtable = new Hashtable();
		private Hashtable _predefinedScriptsHashtable = new Hashtable();

		private bool _closeWindow = false;
		private bool _centerWindow = false;
		
		#endregion

		#region Enums

		private enum PredefinedScriptsEnum
		{
			ResizeStandardWindow,
			ResizeModalWindow,
			ScrollWindow,
			SetFocus,
			RefreshParent,
			CenterWindow
		}

		public enum ScriptingBlocksEnum
		{
			JalroRioGlobal,
			JalroRioStartup
		}
		#endregion

		#region Methods

		public ClientScriptingManager( PageBase pageBase )
		{
			_pageBase = pageBase;
		}

		public void AddGlobalValue( string key, string val )
		{
			_globalVariablesHashtable.Add( key, val );
		}

		public void AddGlobalString( string key, string val )
		{
			// Wraps val in double quotes so it is emitted as a string literal:
			// AddGlobalString("x", "abc") renders var x = "abc";
			_globalVariablesHashtable.Add( key, "\"" + val + "\"" );
		}

		public void AddGlobalFunction( string key, string code )
		{
			_globalFunctionsHashtable.Add( key, code );
		}

		public string GetGlobalFunction( string key )
		{
			return ( string ) _globalFunctionsHashtable[key];
		}

		public void AddGlobalScriptCode( string code )
		{
			_globalScriptCodeArrayList.Add( code );
		}

		public void AddScriptCode( string code )
		{
			_scriptCodeArrayList.Add( code );
		}
		
		public void ResizeStandardWindow( int iHeight, int iWidth )
		{
			if( 0 == iHeight && 0 == iHeight ) return;

			StringBuilder sb = new StringBuilder();
			sb.Append( "window.resizeTo(" );
			sb.Append( iWidth );
			sb.Append( ", " );
			sb.Append( iHeight );
			sb.Append( ");\n\n" );

			// The latest size replaces any earlier one. Arguments are written width first: (600,
			// 800) yields window.resizeTo(800, 600);
			_globalPredefinedScriptsHashtable[PredefinedScriptsEnum.ResizeStandardWindow.ToString()] = sb.ToString();
		}

		public void ResizeModalWindow( int iHeight, int iWidth )
		{
			if( 0 == iHeight && 0 == iHeight ) return;

			StringBuilder sb = new StringBuilder();
			// Writes the dialog size as pixel strings, so a height of 300 becomes
			// window.dialogHeight = '300px';
			sb.Append( "window.dialogHeight = '" );
			sb.Append( iHeight );
			sb.Append( "px';\n" );
			sb.Append( "window.dialogWidth = '" );
			sb.Append( iWidth );
			sb.Append( "px';\n\n" );

			_globalPredefinedScriptsHashtable[PredefinedScriptsEnum.ResizeModalWindow.ToString()] = sb.ToString();
		}

		public void CenterWindow()
		{
			_centerWindow = true;
		}

		public void ScrollWindow( int iX, int iY )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "window.scrollTo(" );
			sb.Append( iX );
			sb.Append( "," );
			sb.Append( iY );
			sb.Append( ");" );

			_globalPredefinedScriptsHashtable[PredefinedScriptsEnum.ScrollWindow.ToString()] = sb.ToString();
		}

		public void SetFocus( string strInputFiledID )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "document.getElementById('" );
			sb.Append( strInputFiledID );
			sb.Append( "').focus();" );

			// Goes into the startup block rather than the global one, because
			// RegisterStartupScript emits it near the end of the form, where the element already
			// exists.
			_predefinedScriptsHashtable[PredefinedScriptsEnum.SetFocus.ToString()] = sb.ToString();
		}

		public void RefreshParent( string strRefreshParentScript )
		{
			_globalPredefinedScriptsHashtable[PredefinedScriptsEnum.RefreshParent.ToString()] = strRefreshParentScript;
		}
		
		public void CloseWindow()
		{
			_closeWindow = true;
		}

		public void Render()
		{
			StringBuilder sb = new StringBuilder();

			if( _closeWindow )
			{
				sb.Append( "window.close();\n" );
			}

			sb.Append( "\n" );

			// Hashtable enumeration does not follow insertion order, so functions and variables
			// come out in no fixed sequence and must not rely on their position.
			foreach( string key in _globalFunctionsHashtable.Keys )
			{
				sb.Append( _globalFunctionsHashtable[key] );
				sb.Append( "\n" );
			}

			sb.Append( "\n" );

			foreach( string key in _globalVariablesHashtable.Keys )
			{
				sb.Append( "var " );
				sb.Append( key );
				sb.Append( " = " );
				sb.Append( _globalVariablesHashtable[key] );
				sb.Append( ";\n" );
			}

			sb.Append( "\n");
			sb.Append( "window.name = PSD_PAGENAME;\n");
			sb.Append( "\n" );

			foreach( string code in _globalScriptCodeArrayList )
			{
				sb.Append( code );
				sb.Append( "\n" );
			}

			foreach( string key in _globalPredefinedScriptsHashtable.Keys )
			{
				sb.Append( _globalPredefinedScriptsHashtable[key] );
				sb.Append( "\n" );
			}

			if( _centerWindow )
			{
				// Centers the top window at half of screen size minus body client size: a
				// 1024-wide screen and an 800-wide body give x = 112.
				sb.Append( "top.moveTo((top.screen.width-top.document.body.clientWidth)/2, (top.screen.height-top.document.body.clientHeight)/2);\n" );			
			}

			sb.Append( "\n" );

			bool bAddedInHead = false;
			// Only the page's top-level controls are searched. Each head control found gets the
			// global script as its first child.
			foreach( Control c in _pageBase.Controls )
			{
				if( c is HtmlGenericControl )
				{
					HtmlGenericControl hgc = c as HtmlGenericControl;
					if( 0 == string.Compare( "head", hgc.TagName, true ) )
					{
						HtmlGenericControl hgctest = new HtmlGenericControl( "script" );
						hgctest.InnerHtml = sb.ToString();
						c.Controls.AddAt( 0, hgctest );
						bAddedInHead = true;
					}
				}
			}
			
			// With no head control, the block is wrapped in script tags and registered under the
			// JalroRioGlobal key instead.
			if( !bAddedInHead )
			{
				sb.Insert( 0, "\n<script language=\"javascript\">\n" );
				sb.Append( "</script>\n" );
				_pageBase.RegisterClientScriptBlock( ScriptingBlocksEnum.JalroRioGlobal.ToString(), sb.ToString() );
			}
	
			// Reuses the builder for the startup block, which is always registered under
			// JalroRioStartup, even when it holds nothing.
			sb.Remove( 0, sb.Length );
			sb.Append( "\n<script language=\"javascript\">\n" );

			foreach( string code in _scriptCodeArrayList )
			{
				sb.Append( code );
				sb.Append( "\n" );
			}

			foreach( string key in _predefinedScriptsHashtable.Keys )
			{
				sb.Append( _predefinedScriptsHashtable[key] );
				sb.Append( "\n" );
			}

			sb.Append( "</script>\n" );
			_pageBase.RegisterStartupScript( ScriptingBlocksEnum.JalroRioStartup.ToString(), sb.ToString() );
		}

		#endregion
	}
}
