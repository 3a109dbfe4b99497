using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Web.UI;



namespace Infragistics.WebUI.Shared
{
	#region Gradient
	/// <summary>
	/// A gradient for the background of an element
	/// </summary>
	[TypeConverter (typeof(ExpandableObjectConverter))]
	[PersistenceMode (PersistenceMode.Attribute)]
	public class Gradient: WebObjectBase
	{
		/// <summary>
		/// These one-letter keys are the persisted state names; renaming one orphans values saved
		/// under the old key.
		/// </summary>
		internal const string ColorStartID = "A",
			ColorEndID = "B",
			AlphaStartID = "C",
			AlphaEndID = "D",
			TypeID = "E";
		internal const string formatString = "filter:progid:DXImageTransform.Microsoft.gradient(GradientType={0},StartColorStr='{1}',EndColorStr='{2}');";

        internal Gradient (bool trackViewState) : base (trackViewState)
		{
		}

		/// <summary>
		/// Color of the gradient at the start.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "")]
		[NotifyParentProperty (true)]
		[LocalizedDescription("LD_Gradient_P_ColorStart")]
		public Color ColorStart
		{
			get
			{
				Object colorStart = this.ViewState[ColorStartID];
				return colorStart is Color ? (Color)colorStart : Color.Empty;
			}
			set {this.ViewState[ColorStartID] = value;}
		}

		/// <summary>
		/// Alpha (color transparency) value at the start. Default is 255.
		/// </summary>
		[DefaultValue(typeof(int), "255")]
		[NotifyParentProperty (true)]
		[LocalizedDescription("LD_Gradient_P_AlphaStart")]
		public int AlphaStart
		{
			get
			{
				Object obj = this.ViewState[AlphaStartID];
				return obj is int ? (int)obj : 0xFF;
			}
			set 
			{
				this.ViewState[AlphaStartID] = value;
			}
		}

		/// <summary>
		/// Color of the gradient at the end.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color), "")]
		[NotifyParentProperty (true)]
		[LocalizedDescription("LD_Gradient_P_ColorEnd")]
		public Color ColorEnd
		{
			get
			{
				Object colorEnd = this.ViewState[ColorEndID];
				return colorEnd is Color ? (Color)colorEnd : Color.Empty;
			}
			set {this.ViewState[ColorEndID] = value;}
		}

		/// <summary>
		/// Alpha (color transparency) value at the end. Default is 255.
		/// </summary>
		[DefaultValue(typeof(int), "255")]
		[NotifyParentProperty (true)]
		[LocalizedDescription("LD_Gradient_P_AlphaEnd")]
		public int AlphaEnd
		{
			get
			{
				Object obj = this.ViewState[AlphaEndID];
				return obj is int ? (int)obj : 0xFF;
			}
			set 
			{
				this.ViewState[AlphaEndID] = value;
			}
		}

		/// <summary>
		/// Kind of gradient (vertical or horizontal).
		/// </summary>
		[DefaultValue(GradientType.LeftToRight)]
		[NotifyParentProperty (true)]
		[LocalizedDescription("LD_Gradient_P_Type")]
		public GradientType Type
		{
			get
			{
				Object type = this.ViewState[TypeID];
				return type is GradientType ? (GradientType)type : GradientType.LeftToRight;
			}
			set {this.ViewState[TypeID] = value;}
		}

		/// <summary>
		/// Render method for internal use only.
		/// </summary>
		/// <param name="writer"></param>
		public void Render(HtmlTextWriter writer)
		{
			writer.Write(Render());
		}

		/// <summary>
		/// Render a gradient in a text form suitable for the filter: property css style.
		/// </summary>
		/// <returns></returns>
		public string Render()
		{
			// Nothing is written unless both colours are set, since the filter needs two end
			// points.
			if (this.ColorStart == System.Drawing.Color.Empty || this.ColorEnd == System.Drawing.Color.Empty)
				return string.Empty;

			// Alpha is capped at 0xFF but not below zero; tohex keeps only six hex digits, e.g.
			// 255 gives "0000FF", and only the last two digits are kept, giving "FF".
			string alphaHexStart = tohex( Math.Min( this.AlphaStart, 0xFF ) ),
				alphaHexEnd = tohex( Math.Min( this.AlphaEnd, 0xFF ) );

			// ToArgb includes the colour's alpha byte, but tohex keeps only the low 24 bits, so
			// the separate Alpha values supply the transparency.
			string colorStart = tohex( this.ColorStart.ToArgb() ),
				colorEnd = tohex( this.ColorEnd.ToArgb() );

			// The filter's GradientType is 1 for LeftToRight and 0 for every other type.
			return string.Format( formatString, 
				this.Type == GradientType.LeftToRight ? "1" : "0", 
				"#" + alphaHexStart.Substring(4) + colorStart, 
				"#" + alphaHexEnd.Substring(4) + colorEnd 
				);
		}

		/// <summary>
		/// Writes the low six hex digits of val, most significant first; 0x12ABCDEF becomes
		/// "ABCDEF".
		/// </summary>
		private string tohex(int val)
		{
			int mask = 0xf;

			string s = "";

			char[] hex = {'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F'};

			for (int i = 0; i < 6; i++)
			{
				// Masking first and then shifting right picks out digit i; for i = 5 the mask
				// reaches bit 23 so negative values still index within the table.
				s = hex[(val & mask) >> (i * 4)] + s;
				mask <<= 4;
			}

			return s;
		}
	}
	#endregion 

	#region Style

	/// <summary>
	/// Implements a custom Style classs that supports gradient.
	/// </summary>
	public class StyleEx : Style
	{
		private Gradient gradient;


		/// <summary>
		/// Creates a new instance of a Style object.
		/// </summary>
		public StyleEx() : base ()
		{
		}

		/// <summary>
		/// Resets the gradient.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetGradient()
		{
			if ( this.HasGradient )
			{
				this.gradient.Reset();
				UpdateDesigner ( this.designerOwner, this.ownerPropName );
			}
		}

		/// <summary>
		/// This method is used by designers. We don't want the things to show up as different propeties.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeGradient()
		{
			// Serialized whenever the gradient has been created, even if it holds no values,
			// unlike HasGradient.
			return null != this.gradient;
		}

		/// <summary>
		/// Returns true if the style contains data
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasGradient
		{
			get
			{
				return WebObjectBase.IsDataPossible( this.gradient );
			}
		}

		/// <summary>
		/// Gradient of this style.
		/// </summary>
		[ NotifyParentProperty(true) ]
		[ LocalizedDescription("LD_Style_P_Margin") ]
		public Gradient Gradient
		{
			get
			{
				if ( null == this.gradient )
				{
					// A gradient created after the style began tracking must track too, or its
					// first changes would not be saved.
					this.gradient = new Gradient( this.IsTrackingViewState );
				}

				return this.gradient;
			}
		}
	}
	#endregion 
}
