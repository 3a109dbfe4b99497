using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls.Buttons
{
	public class ButtonAlignments
	{
		/// <summary>
		/// IDs A0 to A3 are the keys in the owner's shared bag, and Reset removes exactly these by
		/// building "A" + 0..3, so a new key must follow that pattern or Reset will leave it
		/// behind.
		/// </summary>
		private const string HorizontalAlignID = "A0", TextImageAlignID = "A1", VerticalAlignID = "A2", VerticalAlignOfImageID = "A3";
		private const int NumOfProps = 4;


		private WebButtonBase owner = null;
			
		internal ButtonAlignments( WebButtonBase owner )
		{
			this.owner = owner;
		}

		//The property to call when saving/loading StateBag
		private StateBag ViewState
		{
			get
			{ return ( null != owner ) ? owner.GetBag() : new StateBag(); }
		}

		#region Properties
		
		[ LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_Button_HorizontalAlign"),
			DefaultValue( HorizontalAlign.Center ) ]
		public HorizontalAlign HorizontalAll
		{
			get
			{
				// An absent or wrong-typed entry reads as the default, which is also the
				// DefaultValue, so HasData stays false until a real change is made.
				object val = ViewState[ HorizontalAlignID ];
				return ( val is HorizontalAlign ) ? (HorizontalAlign)val : HorizontalAlign.Center;
			}
			set
			{
				ViewState[ HorizontalAlignID ] = value;
				Refresh();
			}
		}

		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Button_VerticalAlign"),
		DefaultValue( VerticalAlign.Middle ) ]
		public VerticalAlign VerticalAll
		{
			get
			{
				object val = ViewState[ VerticalAlignID ];
				return ( val is VerticalAlign ) ? (VerticalAlign)val : VerticalAlign.Middle;
			}
			set
			{
				ViewState[ VerticalAlignID ] = value;
				Refresh();
			}
		}

		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Button_VerticalAlignOfImage"),
		DefaultValue( VerticalAlign.NotSet ) ] 
		public VerticalAlign VerticalImage
		{
			get
			{
				object val = ViewState[ VerticalAlignOfImageID ];
				return ( val is VerticalAlign ) ? (VerticalAlign)val : VerticalAlign.NotSet;
			}
			set
			{
				ViewState[ VerticalAlignOfImageID ] = value;
				Refresh();
			}
		}

		[ LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_Button_TextImageAlign"),
		DefaultValue( ButtonTextImageAlign.ImageLeft ) ] 
		public ButtonTextImageAlign TextImage
		{
			get
			{
				object val = ViewState[ TextImageAlignID ];
				return ( val is ButtonTextImageAlign ) ? (ButtonTextImageAlign)val : ButtonTextImageAlign.ImageLeft;
			}
			set
			{
				ViewState[ TextImageAlignID ] = value;
				Refresh();
			}
		}

		#endregion Properties

		private void Refresh()
		{
			if ( null != owner )
				owner.UpdateDesigner( "Alignments" );
		}

		#region Methods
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

		internal bool HasData()
		{
			return this.HorizontalAll != HorizontalAlign.Center ||
				this.VerticalAll != VerticalAlign.Middle ||
				VerticalImage != VerticalAlign.NotSet ||
				this.TextImage != ButtonTextImageAlign.ImageLeft;
		}

		public void Reset()
		{
			for ( int i = 0 ; i < 4 ; i++ )
				ViewState.Remove( "A" + i );
		}
		#endregion Methods
	}
}
