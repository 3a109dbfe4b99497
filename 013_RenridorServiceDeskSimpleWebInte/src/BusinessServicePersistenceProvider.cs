/*
 * Stores and reads business-layer objects in ASP.NET session state or application state, building
 * each slot name from a fixed base constant, an ampersand and the caller's key. Each method uses
 * the state collection passed to the constructor. When none was passed, it falls back to the one
 * on HttpContext.Current, which needs a live request at the moment of the call.
 */
using System;
using Renridor.ServiceDesk.BusinessProcesses;
using System.Web;
using System.Web.SessionState;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	/// <summary>
	/// Summary description for BusinessServicePersistenceProvider.
	/// </summary>
	public class BusinessServicePersistenceProvider : IPersistenceProvider
	{
		private const string _SessionIDBaseKey = "PSD_BFPersistProvider_Session_Key_Base";
		private const string _ApplicationIDBaseKey = "PSD_BFPersistProvider_Session_Key_Base";

		private System.Web.SessionState.HttpSessionState _objSessionState;
		private System.Web.HttpApplicationState _objApplicationState;

		public BusinessServicePersistenceProvider()
		{
			_objSessionState = null;
			_objApplicationState = null;
		}

		/// <summary>
		/// Either argument may be null. That side then falls back to HttpContext.Current on every
		/// call, independently of the other side.
		/// </summary>
		public BusinessServicePersistenceProvider(HttpSessionState objSessionState, HttpApplicationState objApplicationState)
		{
			_objSessionState = objSessionState;
			_objApplicationState = objApplicationState;
		}
	
		#region "Session wide methods"
		public void SaveObject(string key, object objObject)
		{
			// For key "Ticket" the slot name is the base constant followed by "&Ticket".
			// LoadObject and Exists build the same string, so all three methods address the same
			// slot.
			String strKey = _SessionIDBaseKey + "&" + key;

			if (_objSessionState == null)
				HttpContext.Current.Session[strKey] = objObject;
			else
				_objSessionState[strKey] = objObject;

		}

		public object LoadObject(string key)
		{
			String strKey = _SessionIDBaseKey + "&" + key;

			if (_objSessionState == null)
			{
				new HttpApplication();
				return HttpContext.Current.Session[strKey];
			}
			else
				return _objSessionState[strKey];
		}

		public bool Exists(string key)
		{
			String strKey = _SessionIDBaseKey + "&" + key;

			// Only null is tested, so a key that was saved with a null value reports as absent.
			if (_objSessionState == null)
				return !(HttpContext.Current.Session[strKey] == null);
			else
				return !(_objSessionState[strKey] == null);
		}

		#endregion
		
		
		#region "Application wide methods"
		public void SaveObjectApplicationWide(string key, object objObject)
		{
			String strKey = _ApplicationIDBaseKey + "&" + key;

			if (_objApplicationState == null)
				HttpContext.Current.Application[strKey] = objObject;
			else
				_objApplicationState[strKey] = objObject;
		}

		public object LoadObjectApplicationWide(string key)
		{
			String strKey = _ApplicationIDBaseKey + "&" + key;

			if(_objApplicationState == null)
				return HttpContext.Current.Application[strKey];
			else
				return _objApplicationState[strKey];
		}

		public bool ExistsApplicationWide(string key)
		{
			String strKey = _ApplicationIDBaseKey + "&" + key;

			if (_objApplicationState == null)
				return !(HttpContext.Current.Application[strKey] == null);
			else
				return !(_objApplicationState[strKey] == null);
		}

		#endregion
	}
}
