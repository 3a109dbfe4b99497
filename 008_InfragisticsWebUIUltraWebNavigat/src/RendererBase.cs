/*
 * Turns navigator styling into inline CSS text and writes markup either straight through the
 * inherited writer or into an in-memory buffer. The BufferOutput flag picks the target, and every
 * write helper checks it on each call. So the flag should be set before rendering starts and read
 * back with GetBufferOutput afterwards. Nesting depth lives in _level, which indent and outdent
 * move and wi turns into repeated indent characters. writeStyles builds one declaration string
 * from a Style by calling writeFont, writeColor, writeMargin and writePadding, and returns it to
 * the caller rather than writing it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.IO;
using System.Web.UI.WebControls;
using System.Drawing;
using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;
using Rectangle = Infragistics.WebUI.Shared.Rectangle;

namespace Infragistics.WebUI.UltraWebNavigator{
	/// <summary>
	/// Base class for renderers that write markup either to the output or to a buffer.
	/// </summary>
	public abstract class RendererBase : Infragistics.WebUI.Shared.RendererBase
	{
		/// <summary>
		/// Indicator for how far to indent the node. Default is 3.
		/// </summary>
		public int Indentation 
		{
			get { return this.indentation; }
			set { this.indentation = value; }
		}

		/// <summary>
		/// Current nesting depth, raised by indent and lowered by outdent; nothing here keeps it
		/// from going negative, and a depth of zero or less makes wi write nothing.
		/// </summary>
		internal int _level = 0;
		/// <summary>
		/// Pixels of left margin per level used by writeMargin(int); zero or a negative value turns
		/// that margin off.
		/// </summary>
		private int indentation = 3;

		protected override void indent()
		{
			_level++;
		}

		protected override void outdent()
		{
			_level--;
		}

		/// <summary>
		///  Outputs everything for us.
		/// </summary>
		protected StringBuilder buffer = new StringBuilder();

		/// <summary>
		/// When false, output goes to the inherited writer; when true, it accumulates in buffer
		/// until read.
		/// </summary>
		bool bufferOutput = false;

		public RendererBase()
		{
		}
		/// <summary>
		/// Determines if the renderer should write directly to the output or build a buffer to output the entire string at once.
		/// </summary>
		internal bool BufferOutput
		{
			get{ return bufferOutput; }
			set{ bufferOutput = value; }
		}

		/// <summary>
		/// Returns everything appended so far; the buffer is never cleared here, so repeated calls
		/// include earlier output.
		/// </summary>
		internal string GetBufferOutput()
		{
			return buffer.ToString();
		}

		/// <summary>
		/// Writes the indentation for the current _level before the text, so indented lines depend
		/// on indent and outdent having been called in matching pairs.
		/// </summary>
		protected override void iw( string t)
		{
			wi();
			if( this.bufferOutput)
			{
				this.buffer.Append(t);
			}
			else
			{
				this.o.Write(t);
			}
		}

		protected override void w( string t)
		{
			if( this.bufferOutput )
			{
				this.buffer.Append(t);
			}
			else
			{
				this.o.Write(t);
			}
		}

		/// <summary>
		/// Appends the inherited newLine sequence after the text, to the same target as the text.
		/// </summary>
		protected override void wl( string t)
		{
			if( this.bufferOutput )
			{
				this.buffer.Append(t);
				this.buffer.Append(this.newLine);
			}
			else
			{
				this.o.Write(t);
				this.o.Write(this.newLine);
			}
		}

		protected override void wl()
		{
			if( this.bufferOutput )
			{
				this.buffer.Append(this.newLine);
			}
			else
			{
				this.o.Write(this.newLine);
			}
		}

		/// <summary>
		/// Writes inchar once per level, so at level 3 it writes three indent characters before
		/// whatever follows.
		/// </summary>
		protected override void wi()
		{
			for( int i = 0; i < this._level; i++)
			{
				if( this.bufferOutput )
				{
					this.buffer.Append(this.inchar);
				}
				else
				{
					this.o.Write(this.inchar);
				}
			}
		}

		/// <summary>
		/// Builds a left margin from a nesting level, for example level 2 with Indentation 3 gives
		/// "margin-left:6px;". It returns an empty string when Indentation is zero or less,
		/// whatever the level.
		/// </summary>
		internal string writeMargin( int level)
		{
			int px = level * this.Indentation;
			StringBuilder margin = new StringBuilder();
			if( Indentation > 0)
			{
				margin.Append("margin-left:");
				margin.Append(px.ToString());
				margin.Append("px;");
			}
			return margin.ToString();
		}
		internal string writeStyles(Style style, string newLine, string imageDirectory)
		{
			StringBuilder styleBuffer = new StringBuilder();
			// A null style yields an empty string, so callers can append the result without
			// checking.
			if( style == null)
				return styleBuffer.ToString();
                	
			// Font rules come first, followed by colors, borders, size, spacing, cursor,
			// background image and custom rules, in the order the declarations are appended.
			styleBuffer.Append(this.writeFont(style.Font, newLine));

			if( style.BackColor != Color.Empty)
			{
				// Transparent colors are left out, so the element inherits or keeps its default
				// background.
				if( !style.BackColor.Equals(Color.Transparent))
				{
					string color = writeColor(style.BackColor);
					if( color != null && color.Length > 0)
						styleBuffer.Append(" background:");
					styleBuffer.Append(color);
					styleBuffer.Append(";");
					styleBuffer.Append(newLine);
				}
			}

			if( style.BorderColor != Color.Empty)
			{
				if( !style.BorderColor.Equals(Color.Transparent))
				{
					string color = writeColor(style.BorderColor);
					if( color != null && color.Length > 0)
						styleBuffer.Append(" border-color:");
					styleBuffer.Append(color);
					styleBuffer.Append(";");
					styleBuffer.Append(newLine);
				}
			}

			if( style.ForeColor != Color.Empty)
			{
				if( !style.ForeColor.Equals(Color.Transparent))
				{
					string color = writeColor(style.ForeColor);
					if( color != null && color.Length > 0)
						styleBuffer.Append(" color:");
					styleBuffer.Append(color);
					styleBuffer.Append(";");
					styleBuffer.Append(newLine);
				}
			}

			// Whole-border style goes through borderStyleToString, while the per-side styles
			// further down use the enum's own name.
			if( style.BorderStyle != BorderStyle.NotSet)
			{
				string s = this.borderStyleToString(style.BorderStyle);
				styleBuffer.Append(" border-style:");
				styleBuffer.Append( s);
				styleBuffer.Append(";");
				styleBuffer.Append(newLine);
			}
			if( style.BorderWidth != Unit.Empty)
			{
				styleBuffer.Append(" border-width:");
				styleBuffer.Append(style.BorderWidth.ToString());
				styleBuffer.Append(";");
				styleBuffer.Append(newLine);
			}

			// Per-side border details are appended after the shorthand border rules, so any side
			// set here takes precedence in the browser. These entries get no newLine after them.
			if(style.HasBorderDetails)
			{
				if(!style.BorderDetails.ColorLeft.IsEmpty)
				{
					if(!style.BorderDetails.ColorLeft.Equals(Color.Transparent))
					{
						string color = writeColor(style.BorderDetails.ColorLeft);
						if( color != null && color.Length > 0)
							styleBuffer.Append("border-left-color:");
						styleBuffer.Append(color);
						styleBuffer.Append(";");
					}
				}

				if(!style.BorderDetails.ColorTop.IsEmpty)
				{
					if(!style.BorderDetails.ColorTop.Equals(Color.Transparent))
					{
						string color = writeColor(style.BorderDetails.ColorTop);
						if( color != null && color.Length > 0)
							styleBuffer.Append("border-top-color:");
						styleBuffer.Append(color);
						styleBuffer.Append(";");
					}
				}

				if(!style.BorderDetails.ColorRight.IsEmpty)
				{
					if(!style.BorderDetails.ColorRight.Equals(Color.Transparent))
					{
						string color = writeColor(style.BorderDetails.ColorRight);
						if( color != null && color.Length > 0)
							styleBuffer.Append("border-right-color:");
						styleBuffer.Append(color);
						styleBuffer.Append(";");
					}
				}

				if(!style.BorderDetails.ColorBottom.IsEmpty)
				{
					if(!style.BorderDetails.ColorBottom.Equals(Color.Transparent))
					{
						string color = writeColor(style.BorderDetails.ColorBottom);
						if( color != null && color.Length > 0)
							styleBuffer.Append("border-bottom-color:");
						styleBuffer.Append(color);
						styleBuffer.Append(";");
					}
				}

				if(!style.BorderDetails.WidthLeft.IsEmpty)
				{
					styleBuffer.Append("border-left-width:");
					styleBuffer.Append(style.BorderDetails.WidthLeft.ToString());
					styleBuffer.Append(";");
				}
				if(!style.BorderDetails.WidthTop.IsEmpty)
				{
					styleBuffer.Append("border-top-width:");
					styleBuffer.Append(style.BorderDetails.WidthTop.ToString());
					styleBuffer.Append(";");
				}
				if(!style.BorderDetails.WidthRight.IsEmpty)
				{
					styleBuffer.Append("border-right-width:");
					styleBuffer.Append(style.BorderDetails.WidthRight.ToString());
					styleBuffer.Append(";");
				}
				if(!style.BorderDetails.WidthBottom.IsEmpty)
				{
					styleBuffer.Append("border-bottom-width:");
					styleBuffer.Append(style.BorderDetails.WidthBottom.ToString());
					styleBuffer.Append(";");
				}

				if(style.BorderDetails.StyleBottom != BorderStyle.NotSet)
				{
					styleBuffer.Append("border-bottom-style:");
					styleBuffer.Append(style.BorderDetails.StyleBottom.ToString());
					styleBuffer.Append(";");
				}

				if(style.BorderDetails.StyleRight != BorderStyle.NotSet)
				{
					styleBuffer.Append("border-right-style:");
					styleBuffer.Append(style.BorderDetails.StyleRight.ToString());
					styleBuffer.Append(";");
				}

				if(style.BorderDetails.StyleTop != BorderStyle.NotSet)
				{
					styleBuffer.Append("border-top-style:");
					styleBuffer.Append(style.BorderDetails.StyleTop.ToString());
					styleBuffer.Append(";");
				}

				if(style.BorderDetails.StyleLeft != BorderStyle.NotSet)
				{
					styleBuffer.Append("border-left-style:");
					styleBuffer.Append(style.BorderDetails.StyleLeft.ToString());
					styleBuffer.Append(";");
				}
			}

			if( style.Width != Unit.Empty)
			{
				styleBuffer.Append(" width:");
				styleBuffer.Append(style.Width.ToString());
				styleBuffer.Append(";");
				styleBuffer.Append(newLine);
			}
			if( style.Height != Unit.Empty)
			{
				styleBuffer.Append(" height:");
				styleBuffer.Append(style.Height.ToString());
				styleBuffer.Append(";");
				styleBuffer.Append(newLine);
			}
			styleBuffer.Append(this.writeMargin(style.Margin));
			styleBuffer.Append(this.writePadding(style.Padding));
			// Hand first emits the standard pointer value, and the enum name is then appended as a
			// second cursor declaration.
			if( style.Cursor != Cursors.NotSet)
			{
				if(style.Cursor == Cursors.Hand)
					styleBuffer.Append(" cursor:pointer;");
				styleBuffer.Append(" cursor:");
				styleBuffer.Append(style.Cursor.ToString());
				styleBuffer.Append(";");
				styleBuffer.Append(newLine);
			}
			if( style.BackgroundImage != null && style.BackgroundImage.Length > 0)
			{
				string url = style.BackgroundImage;
				// The literal "None" means no image, so no background-image rule is written.
				if( url != "None")
				{
					styleBuffer.Append(" background-image:url(");
					// The image directory is prepended only to bare file names, so "a.gif" with
					// directory "img/" becomes url(img/a.gif), while "x/a.gif" is used as given.
					// No separator is inserted between the directory and the name.
					if( imageDirectory != null && imageDirectory.Length > 0 
						&& style.BackgroundImage.IndexOf(Path.DirectorySeparatorChar) == -1
						&& style.BackgroundImage.IndexOf("/") == -1)
					{
						styleBuffer.Append(imageDirectory);
					}
					styleBuffer.Append( style.BackgroundImage);
					styleBuffer.Append(");");
					styleBuffer.Append(newLine);
				}
			}
							
			if( style.CustomRules != null && style.CustomRules.Length > 0)
			{
				// Custom rules are split on semicolons and each piece is re-terminated, so
				// "a:1;b:2" becomes " a:1;" and " b:2;" on separate lines. A trailing semicolon
				// leaves an empty piece that is written as " ;".
				char[] delimiter = new char[]{';'};
				string[] s = style.CustomRules.Split(delimiter);
				for(int i = 0; i < s.Length; i++)
				{
					styleBuffer.Append(" ");
					styleBuffer.Append(s[i]);
					styleBuffer.Append(";");
					styleBuffer.Append(newLine);
				}
			}
			return styleBuffer.ToString();
		}

		private string writeColor(Color color)
		{
			// Named colors come out as their HTML names and others as a #RRGGBB string.
			return System.Drawing.ColorTranslator.ToHtml( color);
		}

		/// <summary>
		/// Writes the four-value margin shorthand in CSS order: top, right, bottom, left. Sides
		/// that are empty are skipped, but when a later side is set and all earlier ones are empty,
		/// 0px placeholders keep it in its position. For example, bottom 5px alone gives "
		/// margin:0px 0px 5px ;".
		/// </summary>
		internal string writeMargin(Margin margin)
		{
			if( margin == null)
				return "";
			// An empty rectangle writes nothing, rather than writing a bare "margin:;".
			if( ((Rectangle) margin).IsEmpty())
			{
				return "";
			}
			StringBuilder strBuffer = new StringBuilder();
			strBuffer.Append(" margin:");
			if( ((Rectangle) margin).Top != Unit.Empty)
			{
				strBuffer.Append( ((Rectangle) margin).Top.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) margin).Right != Unit.Empty)
			{
				if( ((Rectangle) margin).Top == Unit.Empty)
				{
					strBuffer.Append("0px ");
				}
				strBuffer.Append( ((Rectangle) margin).Right.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) margin).Bottom != Unit.Empty)
			{
				if( ((Rectangle) margin).Top == Unit.Empty && 
					((Rectangle) margin).Right == Unit.Empty)
				{
					strBuffer.Append("0px 0px ");
				}
				strBuffer.Append( ((Rectangle) margin).Bottom.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) margin).Left != Unit.Empty)
			{
				if( ((Rectangle) margin).Top == Unit.Empty && 
					((Rectangle) margin).Right == Unit.Empty && 
					((Rectangle) margin).Bottom == Unit.Empty)
				{
					strBuffer.Append("0px 0px 0px ");
				}
				strBuffer.Append( ((Rectangle) margin).Left.ToString());
				strBuffer.Append(" ");
			}
			strBuffer.Append(";");
			return strBuffer.ToString();
		}

		/// <summary>
		/// Uses the same shorthand rules as writeMargin(Margin). For example, right 3px alone gives
		/// " padding:0px 3px ;".
		/// </summary>
		internal string writePadding(Padding padding)
		{
			StringBuilder strBuffer = new StringBuilder();
			if( padding == null)
				return "";
			if( ((Rectangle) padding).IsEmpty())
			{
				return "";
			}
			strBuffer.Append(" padding:");
			if( ((Rectangle) padding).Top != Unit.Empty)
			{
				strBuffer.Append( ((Rectangle) padding).Top.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) padding).Right != Unit.Empty)
			{
				if( ((Rectangle) padding).Top == Unit.Empty)
				{
					strBuffer.Append("0px ");
				}
				strBuffer.Append( ((Rectangle) padding).Right.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) padding).Bottom != Unit.Empty)
			{
				if( ((Rectangle) padding).Top == Unit.Empty && 
					((Rectangle) padding).Right == Unit.Empty)
				{
					strBuffer.Append("0px 0px ");
				}
				strBuffer.Append( ((Rectangle) padding).Bottom.ToString());
				strBuffer.Append(" ");
			}
			
			if( ((Rectangle) padding).Left != Unit.Empty)
			{
				if( ((Rectangle) padding).Top == Unit.Empty && 
					((Rectangle) padding).Right == Unit.Empty && 
					((Rectangle) padding).Bottom == Unit.Empty)
				{
					strBuffer.Append("0px 0px 0px ");
				}
				strBuffer.Append( ((Rectangle) padding).Left.ToString());
				strBuffer.Append(" ");
			}
			strBuffer.Append(";");
			return strBuffer.ToString();
		}

		/// <summary>
		/// Builds font declarations one at a time. Each is followed by newLine, so the result can
		/// be spliced into writeStyles output.
		/// </summary>
		internal string writeFont(FontInfo font, string newLine)
		{
			string style = "";
			if( font.Name != null && font.Name.Length > 0)
			{
				style = style + " font-family:" + font.Name + "; " + newLine;
			}
			if( font.Size != FontUnit.Empty)
			{
				style = style + " font-size:" + font.Size.ToString() + "; " + newLine;
			}
			if( font.Bold)
			{
				style = style + " font-weight:bold; " + newLine;
			}
			else
			{
				// An explicit normal weight is written only when a family is named, so a non-bold
				// font with no family emits no weight rule.
				if( font.Name != null && font.Name.Length > 0)
					style = style + " font-weight:normal;" + newLine;
			}
			if( font.Italic)
			{
				style = style + " font-style:italic;" + newLine;
			}
			// All set decorations share one text-decoration rule, for example underline plus
			// strikeout gives " text-decoration: underline line-through;".
			if( font.Underline || font.Overline || font.Strikeout)
			{
				style = style + " text-decoration:";
				if( font.Underline)
				{
					style = style + " underline";
				}
				if( font.Overline)
				{
					style = style + " overline";
				}
				if( font.Strikeout)
				{
					style = style + " line-through";
				}
				style = style + ";" + newLine;
			}
			return style;
		}

		/// <summary>
		/// This changes an integer to a hex value.
		/// </summary>
		internal string tohex(int val)
		{
			int mask = 0xf;
			string result="";
			char[] hexchars={'0','1','2','3','4','5','6','7',
								 '8','9','A','B','C','D','E','F'};
			for (int i=0; i<6; i++)
			{
				result=hexchars[(val & mask) >> (i*4)]+result;
				mask = mask << 4;
			}
			return result;
		}
	}
}
