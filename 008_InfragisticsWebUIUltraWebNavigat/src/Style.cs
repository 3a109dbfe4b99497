using System;
using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Represents a style for a <see cref="TreeNode"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The Style object provides control over how TreeNode objects look on the users browser.  The Style object is extended from the Infragistics.WebUI.Shared.Style class. See the Shared Style object for more inforamtion.</para>
	/// </remarks>
	/// <seealso cref="HoverStyle"/>
	/// <seealso cref="SelectedStyle"/>
	/// <seealso cref="TreeNode"/>
	/// <seealso cref="EditValueControlStyle"/>
	/// <seealso cref="EditButtonImageStyle"/>
	/// <seealso cref="ExpandButtonStyle"/>
	/// <seealso cref="SelButtonStyle"/>
	/// <seealso cref="UltraWebTree"/>
	public class Style: Infragistics.WebUI.Shared.Style
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Style"/> class.
		/// </summary>
		public Style(): base()
		{
		}

		/// <summary>
		/// Returns the CssClass property. 
		/// </summary>
		/// <returns>A string representation of the Style Object. </returns>
		public override string ToString()
		{
			// The designer and property grid show a style by its CSS class name, so the text shown
			// is whatever CssClass currently holds.
			return this.CssClass;
		}
	}
}
