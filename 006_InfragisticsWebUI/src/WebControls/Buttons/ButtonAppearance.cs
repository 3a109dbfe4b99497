using System;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls.Buttons
{
	public class ButtonAppearance : IStateManager
	{
		private const string ShiftOfContentID = "B";

		private WebButtonBase owner = null;			// Button owner
		/// <summary>
		/// -1 is its starting value.
		/// </summary>
		internal int extraPadding = -1;               // Extra Padding Height

		private Shared.Style style = null;
		private Shared.BorderDetails innerBorder = null;
		private Image image = null;
		private string propName = null;
		private string[] customRules = null;
		// Support ViewState specific to this appearance
		private StateBag viewState = null;
		private bool isTrackingViewState = false;


		internal ButtonAppearance( WebButtonBase owner, string propName, bool trackViewState )
		{
			this.owner = owner;
			this.propName = propName;
			// Tracking has to start before any values are set, or those values are not seen as
			// dirty and are not saved.
			if ( trackViewState ) ((IStateManager)this).TrackViewState();
		}

		#region Properties

		[Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		private WebButtonBase Owner
		{ get { return this.owner; } }


		[ LocalizedDescription("LD_ButtonAppearance_ContentShift"),
		DefaultValue( ButtonContentShiftType.NotSet ) ]
		public ButtonContentShiftType ContentShift
		{
			get
			{
				object val = ViewState[ShiftOfContentID];
				return ( val is ButtonContentShiftType ) ? (ButtonContentShiftType)val : ButtonContentShiftType.NotSet;
			}
			set 
			{
				ViewState[ShiftOfContentID] = value;
				Refresh();
			}
		}

		[ PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_ButtonAppearance_Image"),
		NotifyParentProperty(true) ] 
		public Image Image
		{
			get
			{
				// Created on first read, and it takes on the current tracking flag so later
				// changes are recorded.
				if ( null == this.image ) this.image = new Image( null, this.isTrackingViewState );
				return this.image;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeImage()	{ return this.image != null && this.image.Url.Length > 0; }

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetImage() 
		{
			if ( null != this.image )
			{
				this.image.Reset();
				Refresh();
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ),
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string Url
		{
			get
			{
				return ( null != this.image ) ? this.image.Url : string.Empty;
			}
			set
			{ this.Image.Url = value; }
		}
	
		[ EditorAttribute( "Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) ),
		TypeConverter( typeof(ExpandableObjectConverter) ),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedDescription("LD_ButtonAppearance_Style") ]
		public Shared.Style Style
		{
			get
			{
				if ( null == this.style ) this.style = new Shared.Style( isTrackingViewState );
				return style;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeStyle() { return Shared.Style.HasData( this.style ); }

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetStyle() 
		{ 
			if ( null != this.style )
			{
				this.style.Reset();	
				Refresh(); 
			}
		}

		[ NotifyParentProperty(true),
		LocalizedDescription("LD_ButtonAppearance_InnerBorder") ]
		public Shared.BorderDetails InnerBorder
		{
			get
			{
				if ( null == this.innerBorder )
				{
					// Created lazily, and it is tracked only if this object is already tracking,
					// the same as Style and Image.
					this.innerBorder = new Shared.BorderDetails();
					if ( this.isTrackingViewState )
						((IStateManager)this.innerBorder).TrackViewState();
				}
				return innerBorder; 
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeInnerBorder() { return null != this.innerBorder && !this.innerBorder.IsEmpty(); } 

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetInnerBorder()
		{
			if ( Shared.BorderDetails.IsDataPossible( this.innerBorder ) )
			{
				this.innerBorder.Reset();
				Refresh();
			}
		}

		#endregion Properties

		#region Methods

		public override string ToString()
		{
			string retString = string.Empty;

			if ( HasData() )
			{
				try
				{
				retString = Shared.SR.GetString("Button_ToString_HasData");
			}
			catch ( System.Resources.MissingManifestResourceException ) { }
			}

			return retString;
		}

		internal bool HasData()
		{
			return this.ShouldSerializeImage() ||
				Shared.Style.HasData( this.style, true ) ||
				this.ShouldSerializeInnerBorder() ||
				this.ContentShift != ButtonContentShiftType.NotSet;
		}
		
		public void Reset()
		{
			this.Reset( true );
		}

		public void Reset( bool image )
		{
			if ( null != this.viewState )
				viewState.Clear();

			if ( null != style )
				this.style.Reset( true );

			if ( null != this.image )
			{
				if ( image )
					this.image.Reset();
			}

			if ( Shared.BorderDetails.IsDataPossible( innerBorder ) )
				innerBorder.Reset();

		}

		public void CopyFrom( ButtonAppearance appearance )
		{
			Reset( true );

			if ( null != appearance.style )
				this.Style.CopyFrom( appearance.style );

			if ( null != appearance.innerBorder )
				this.InnerBorder.CopyFrom( appearance.innerBorder );

			if ( null == appearance.image ) return;
			this.Image.Url = appearance.image.Url;
			this.Image.Width = appearance.image.Width;
			this.Image.Height = appearance.image.Height;
			this.Image.AlternateText = appearance.image.AlternateText;
		}

		private void Refresh()
		{
			if ( null != owner )
				owner.UpdateDesigner( this.propName );
		}

		internal void FillCustomRules( string[] names )
		{
			this.customRules = null;
			string css = ( null == this.style ) ? string.Empty : this.style.CustomRules.ToLower( System.Globalization.CultureInfo.InvariantCulture );

			// Want something like :{ to be just :{ so the IndexOf(":{") we do later can be faster. Done this way, since the below replacement doesn't modify style
			css = css.Replace(" :", ":");

			for ( int i = 0 ; i < names.Length ; i++ )
			{
				int n = css.IndexOf( names[i] );
				if ( n >= 0 )
				{
					if ( null == this.customRules )
						this.customRules = new string[ names.Length ];

					n += names[i].Length;
					int n1 = css.IndexOf( ';', n );
					if ( n1 < 0 ) 
						n1 = css.Length;
					this.customRules[i] = css.Substring( n, n1 - n );
				}
			}
		}

		internal string GetCustomRule( int i )
		{
			return ( null != this.customRules ) ? this.customRules[i] : null;
		}
		#endregion Methods

		internal StateBag ViewState
		{
			get
			{
				if ( null == this.viewState )
				{
					this.viewState = new StateBag( false );
					if ( this.isTrackingViewState )
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		#region IStateManager implementation
		bool IStateManager.IsTrackingViewState { get { return this.isTrackingViewState; } }

		void IStateManager.LoadViewState( object savedState )
		{
			if ( null == savedState ) return;

			if ( !( savedState is object[] ) )
			{
				((IStateManager)this.ViewState).LoadViewState( savedState );
				return;
			}

			object[] views = (object[])savedState;
			object state;
			int index = 0;

			if ( views.Length > index )
				if ( null != ( state = views[ index ] ) )
					((IStateManager)this.ViewState).LoadViewState( state );
			index++;

			if ( views.Length > index )
				if ( null != ( state = views[ index ] ) )
					((IStateManager)this.Style).LoadViewState( state );
			index++;

			if ( views.Length > index )
				if ( null != ( state = views[ index ] ) )
					((IStateManager)this.InnerBorder).LoadViewState( state );
			index++;

			if ( views.Length > index )
				if ( null != ( state = views[ index ] ) )
					((IStateManager)this.Image).LoadViewState( state );
		}

		object IStateManager.SaveViewState()
		{
			object[] views = new object[4];
			int i = 0;

			views[i++] = ( null == this.viewState ) ? null: ((IStateManager)this.viewState).SaveViewState();
			views[i++] = ( null == this.style ) ? null :((IStateManager)this.style).SaveViewState();
			views[i++] = Shared.BorderDetails.IsDataPossible( innerBorder ) ? ((IStateManager)this.innerBorder).SaveViewState() : null;
			views[i++] = ( null == this.image ) ? null :((IStateManager)this.image).SaveViewState();
			while ( i-- > 0 ) if ( null != views[i] ) break;

			if ( i <= 0 ) return views[0];

			object[] retValue = new object[++i];
			while ( i-- > 0 ) retValue[i] = views[i];
			return retValue;			
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			if ( null != viewState ) ((IStateManager)this.viewState).TrackViewState();
			if ( null != this.style ) ((IStateManager)this.style).TrackViewState();
			if ( null != this.innerBorder ) ((IStateManager)this.innerBorder).TrackViewState();
			if ( null != this.image ) ((IStateManager)this.image).TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
