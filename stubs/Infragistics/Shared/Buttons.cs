// Stand-in for the button base types of Infragistics.WebUI.Shared (vendored library, source not present):
// WebButtonBase, the button image and two enums, written from the calls in 006's Buttons files.
namespace Infragistics.WebUI.WebControls.Buttons
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;

	public enum ButtonTextImageAlign
	{
		ImageLeft
	}

	public enum ButtonContentShiftType
	{
		NotSet
	}

	/// <summary>
	/// Base of the buttons: their appearance and alignment objects keep their values in its view state.
	/// </summary>
	public abstract class WebButtonBase : WebControlBase
	{
		internal StateBag GetBag()
		{
			return ViewState;
		}
	}

	/// <summary>
	/// The image of a button.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Image : WebObjectBase
	{
		public Image(WebButtonBase owner, bool trackViewState) : base(trackViewState)
		{
		}

		public string Url
		{
			get { return GetValue("Url", string.Empty); }
			set { SetValue("Url", value); }
		}

		public string AlternateText
		{
			get { return GetValue("AlternateText", string.Empty); }
			set { SetValue("AlternateText", value); }
		}

		public Unit Width
		{
			get { return (Unit)GetValue("Width", (object)Unit.Empty); }
			set { SetValue("Width", value); }
		}

		public Unit Height
		{
			get { return (Unit)GetValue("Height", (object)Unit.Empty); }
			set { SetValue("Height", value); }
		}
	}
}
