/*
 * Lets a popup page hand data back through session state. Values gathered with AddData are stored
 * on Commit under Session["PopupMasterStorage"], then under the popup session number, then under
 * the popup name.
 */
using System;
using System.Collections;
using System.Web;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class PopupDataWriter
	{
		#region Members

		private uint _session;
		private string _name;
		private bool _locked = false;

		private Hashtable _masterStorage = null;
		private Hashtable _privateStorage = new Hashtable();

		#endregion

		#region Methods

		public PopupDataWriter()
		{
			// Reads the values that ModalPopup.BuildOpenPopupScript put in the URL; UInt32.Parse
			// throws if PopupSession is absent.
			_session = UInt32.Parse(HttpContext.Current.Request.QueryString["PopupSession"]);
			_name = HttpContext.Current.Request.QueryString["PopupName"];
		}

		public PopupDataWriter( string strPopupName, uint iUniqueSessionId )
		{
			_session = iUniqueSessionId;
			_name = strPopupName;
		}

		public void AddData( object key, object val )
		{
			// After Commit, session storage holds the private table by reference, so later writes
			// are refused with an exception.
			if( _locked )
			{
				throw new Exception();
			}

			_privateStorage[key] = val;
		}

		public void Commit()
		{
			_locked = true;
			_masterStorage = (Hashtable) HttpContext.Current.Session["PopupMasterStorage"];

			if( null == _masterStorage )
			{
				_masterStorage = new Hashtable();
				HttpContext.Current.Session["PopupMasterStorage"] = _masterStorage;
			}

			Hashtable myStorage = (Hashtable)_masterStorage[_session];
			if( null == myStorage )
			{
				myStorage = new Hashtable();
				myStorage.Add( _name, _privateStorage );
				_masterStorage[_session] = myStorage;
			}
			else
			{
				// Committing again under the same name replaces the earlier table.
				if( myStorage.Contains( _name ) )
				{
					myStorage.Remove( _name );
				}

				myStorage.Add( _name, _privateStorage );
			}
		}

		#endregion
	}
}
