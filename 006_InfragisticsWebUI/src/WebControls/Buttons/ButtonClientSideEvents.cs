using System;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.WebControls.Buttons
{
	public class ButtonClientSideEvents : IStateManager
	{
		/// <summary>
		/// These keys are the stored identity of each handler. Each setter passes its literal to
		/// SetVal, and that literal must stay equal to the constant its getter reads.
		/// </summary>
		private const string InitializeID = "A", ClickID = "B", PaintID = "C", KeyDownID = "D", KeyUpID = "E", BlurID = "F",
			FocusID = "H", MouseDownID = "G", MouseUpID = "K", MouseMoveID = "L", MouseOutID = "M", MouseOverID = "N";

		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		private StateBag viewState = null;
		private bool isTrackingViewState = false;

		public ButtonClientSideEvents() { }
		internal ButtonClientSideEvents( bool isTrack ) 
		{
			if ( isTrack ) ((IStateManager)this).TrackViewState();
		}

		#region Properties
		
		[ LocalizedDescription("LD_ClientSideEvents_Initialize"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string Initialize
		{
			get { return ( ViewState[ InitializeID ] is string ) ? ((string)ViewState[InitializeID ]) : string.Empty; }
			set { SetVal( "A", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_Click"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string Click
		{
			get { return ( ViewState[ ClickID ] is string ) ? ((string)ViewState[ ClickID ]) : string.Empty; }
			set { SetVal( "B", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_Paint"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string Paint
		{
			get { return ( ViewState[ PaintID ] is string ) ? ((string)ViewState[ PaintID ]) : string.Empty; }
			set { SetVal( "C", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_KeyDown"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string KeyDown
		{
			get { return ( ViewState[ KeyDownID ] is string ) ? ((string)ViewState[ KeyDownID ]) : string.Empty; }
			set { SetVal( "D", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_KeyUp"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string KeyUp
		{
			get { return ( ViewState[ KeyUpID ] is string ) ? ((string)ViewState[ KeyUpID ]) : string.Empty; }
			set { SetVal( "E", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_Blur"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string Blur
		{
			get { return ( ViewState[ BlurID ] is string ) ? ((string)ViewState[ BlurID ]) : string.Empty; }
			set { SetVal( "F", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_Focus"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string Focus
		{
			get { return ( ViewState[ FocusID ] is string ) ? ((string)ViewState[ FocusID ]) : string.Empty; }
			set { SetVal( "H", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_MouseDown"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string MouseDown
		{
			get { return ( ViewState[ MouseDownID ] is string ) ? ((string)ViewState[ MouseDownID ]) : string.Empty; }
			set { SetVal( "G", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_MouseUp"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string MouseUp
		{
			get { return ( ViewState[ MouseUpID ] is string ) ? ((string)ViewState[ MouseUpID ]) : string.Empty; }
			set { SetVal( "K", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_MouseMove"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string MouseMove
		{
			get { return ( ViewState[ MouseMoveID ] is string ) ? ((string)ViewState[ MouseMoveID ]) : string.Empty; }
			set { SetVal( "L", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_MouseOut"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string MouseOut
		{
			get { return ( ViewState[ MouseOutID ] is string ) ? ((string)ViewState[ MouseOutID ]) : string.Empty; }
			set { SetVal( "M", value ); }
		}

		[ LocalizedDescription("LD_ClientSideEvents_MouseOver"),
			DefaultValue(""),
			NotifyParentProperty(true),
			ClientSideEventArguments("oButton, oEvent"),
			Editor( ClientSideEventEditor, typeof( UITypeEditor ) ) ]
		public string MouseOver
		{
			get { return ( ViewState[ MouseOverID ] is string ) ? ((string)ViewState[ MouseOverID ]) : string.Empty; }
			set { SetVal( "N", value ); }
		}

		private void SetVal( string id, string val )
		{
			if ( null != val )
			{
				val = val.Trim();
				int n = val.Length - 1;
				while ( n >= 0 && ( val[n] == ',' || val[n] == ' ' ) )
					n--;
				val = val.Substring( 0, n + 1 );
			}
			ViewState[ id ] = val;
		}


		#endregion Properties

		public override string ToString()
		{
			string retString = string.Empty;

			if ( HasData() )
			{
				try
				{
					retString = Shared.SR.GetString( "Button_ToString_HasData" );
				}
				catch ( System.Resources.MissingManifestResourceException ) { }
			}

			return retString;
		}
		#region Methods

		public void Reset()
		{
			if ( null != viewState )
				viewState.Clear();
		}

		internal bool HasData()
		{
			if ( !IsDataPossible( this ) ) return false;

			return this.Initialize.Length > 0 || this.Click.Length > 0 || this.Blur.Length > 0 || this.Focus.Length > 0 || this.KeyDown.Length > 0 ||
				this.KeyUp.Length > 0 || this.MouseDown.Length > 0 || this.MouseMove.Length > 0 || this.MouseOut.Length > 0 ||
				this.MouseUp.Length > 0 || this.MouseOver.Length > 0 || this.Paint.Length > 0;
		}

		public void Copy( ButtonClientSideEvents evts )
		{
			if ( !IsDataPossible( evts ) ) return;

			this.Initialize = evts.Initialize;
			this.Click = evts.Click;
			this.KeyUp = evts.KeyUp;
			this.KeyDown = evts.KeyDown;
			this.Blur = evts.Blur; 
			this.Focus = evts.Focus;
			this.MouseDown = evts.MouseDown;
			this.MouseMove = evts.MouseMove;
			this.MouseOut = evts.MouseOut;
			this.MouseUp = evts.MouseUp;
			this.MouseOver= evts.MouseOver;
			this.Paint = evts.Paint;
		}
		internal static bool IsDataPossible( ButtonClientSideEvents evts )
		{
			return ( null != evts && null != evts.viewState && evts.viewState.Count > 0 );
		}
		#endregion Methods

		internal StateBag ViewState
		{
			get
			{
				if ( null == viewState )
				{
					viewState = new StateBag( false );
					if ( isTrackingViewState )
						((IStateManager)viewState).TrackViewState();
				}
				return viewState;
			}
		}

		#region IStateManager implementation
		bool IStateManager.IsTrackingViewState { get { return this.isTrackingViewState; } }

		void IStateManager.LoadViewState( object savedState )
		{
			((IStateManager)ViewState).LoadViewState( savedState );
		}

		object IStateManager.SaveViewState ()
		{
			return ( null == viewState ) ? null : ((IStateManager)viewState).SaveViewState();
		}

		void IStateManager.TrackViewState()
		{
			if ( isTrackingViewState ) return;

			isTrackingViewState = true;
			if ( null != viewState )
				((IStateManager)viewState).TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
