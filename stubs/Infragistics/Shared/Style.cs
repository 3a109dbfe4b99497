// Stand-in for the style classes of Infragistics.WebUI.Shared (vendored library, source not present):
// Style, BorderDetails, Rectangle, Margin, Padding and the Cursors, GradientType and BrowserTarget enums.
// Written from the calls in 006 and 008 only; values are kept in view state like the present WebObjectBase.
namespace Infragistics.WebUI.Shared
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public enum Cursors
	{
		NotSet,
		Default,
		Hand
	}

	public enum GradientType
	{
		LeftToRight,
		TopToBottom
	}

	public enum BrowserTarget
	{
		Auto,
		UpLevel,
		DownLevel
	}

	/// <summary>
	/// Four sides, each a Unit.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Rectangle : WebObjectBase
	{
		public Rectangle() : base(false)
		{
		}

		public Rectangle(bool trackViewState) : base(trackViewState)
		{
		}

		Unit side(string id)
		{
			object o = ViewState[id];
			return o is Unit ? (Unit)o : Unit.Empty;
		}

		[NotifyParentProperty(true)]
		public Unit Top
		{
			get { return side("T"); }
			set { SetValue("T", value); }
		}

		[NotifyParentProperty(true)]
		public Unit Bottom
		{
			get { return side("B"); }
			set { SetValue("B", value); }
		}

		[NotifyParentProperty(true)]
		public Unit Left
		{
			get { return side("L"); }
			set { SetValue("L", value); }
		}

		[NotifyParentProperty(true)]
		public Unit Right
		{
			get { return side("R"); }
			set { SetValue("R", value); }
		}

		public bool IsEmpty()
		{
			return Top.IsEmpty && Bottom.IsEmpty && Left.IsEmpty && Right.IsEmpty;
		}

		public void CopyFrom(Rectangle r)
		{
			if (r == null)
				return;
			Top = r.Top;
			Bottom = r.Bottom;
			Left = r.Left;
			Right = r.Right;
		}
	}

	public class Margin : Rectangle
	{
		public Margin()
		{
		}

		public Margin(bool trackViewState) : base(trackViewState)
		{
		}
	}

	public class Padding : Rectangle
	{
		public Padding()
		{
		}

		public Padding(bool trackViewState) : base(trackViewState)
		{
		}
	}

	/// <summary>
	/// Colour, style and width of each side of a border.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderDetails : WebObjectBase
	{
		public BorderDetails() : base(false)
		{
		}

		Color color(string id)
		{
			return GetValue(id, Color.Empty);
		}

		BorderStyle style(string id)
		{
			object o = ViewState[id];
			return o is BorderStyle ? (BorderStyle)o : BorderStyle.NotSet;
		}

		Unit width(string id)
		{
			object o = ViewState[id];
			return o is Unit ? (Unit)o : Unit.Empty;
		}

		public Color ColorTop { get { return color("CT"); } set { SetValue("CT", value); } }
		public Color ColorBottom { get { return color("CB"); } set { SetValue("CB", value); } }
		public Color ColorLeft { get { return color("CL"); } set { SetValue("CL", value); } }
		public Color ColorRight { get { return color("CR"); } set { SetValue("CR", value); } }
		public BorderStyle StyleTop { get { return style("ST"); } set { SetValue("ST", value); } }
		public BorderStyle StyleBottom { get { return style("SB"); } set { SetValue("SB", value); } }
		public BorderStyle StyleLeft { get { return style("SL"); } set { SetValue("SL", value); } }
		public BorderStyle StyleRight { get { return style("SR"); } set { SetValue("SR", value); } }
		public Unit WidthTop { get { return width("WT"); } set { SetValue("WT", value); } }
		public Unit WidthBottom { get { return width("WB"); } set { SetValue("WB", value); } }
		public Unit WidthLeft { get { return width("WL"); } set { SetValue("WL", value); } }
		public Unit WidthRight { get { return width("WR"); } set { SetValue("WR", value); } }

		public bool IsEmpty()
		{
			return !WebObjectBase.IsDataPossible(this);
		}

		public void CopyFrom(BorderDetails b)
		{
			if (b == null || b.IsEmpty())
				return;
			foreach (string key in b.ViewState.Keys)
				ViewState[key] = b.ViewState[key];
		}
	}

	/// <summary>
	/// A web control style with the extra settings of this library: background image, cursor, margin,
	/// padding, border details and free CSS rules.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Style : System.Web.UI.WebControls.Style, IStateManager
	{
		protected internal Control designerOwner;
		protected internal string ownerPropName;
		Margin margin;
		Padding padding;
		BorderDetails borderDetails;

		public Style() : base()
		{
		}

		public Style(bool trackViewState) : base()
		{
			if (trackViewState)
				TrackViewState();
		}

		public string BackgroundImage
		{
			get { object o = ViewState["BackgroundImage"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["BackgroundImage"] = value; }
		}

		public string CustomRules
		{
			get { object o = ViewState["CustomRules"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["CustomRules"] = value; }
		}

		public Cursors Cursor
		{
			get { object o = ViewState["Cursor"]; return o == null ? Cursors.NotSet : (Cursors)o; }
			set { ViewState["Cursor"] = value; }
		}

		[PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true)]
		public Margin Margin
		{
			get
			{
				if (margin == null)
					margin = new Margin(IsTrackingViewState);
				return margin;
			}
		}

		[PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true)]
		public Padding Padding
		{
			get
			{
				if (padding == null)
					padding = new Padding(IsTrackingViewState);
				return padding;
			}
		}

		[PersistenceMode(PersistenceMode.Attribute), NotifyParentProperty(true)]
		public BorderDetails BorderDetails
		{
			get
			{
				if (borderDetails == null)
				{
					borderDetails = new BorderDetails();
					if (IsTrackingViewState)
						((IStateManager)borderDetails).TrackViewState();
				}
				return borderDetails;
			}
		}

		[Browsable(false)]
		public bool HasBorderDetails
		{
			get { return borderDetails != null && !borderDetails.IsEmpty(); }
		}

		public new bool IsEmpty()
		{
			return base.IsEmpty && BackgroundImage.Length == 0 && CustomRules.Length == 0 && Cursor == Cursors.NotSet
				&& (margin == null || margin.IsEmpty()) && (padding == null || padding.IsEmpty()) && !HasBorderDetails;
		}

		public static bool HasData(Style style)
		{
			return style != null && !style.IsEmpty();
		}

		/// <summary>
		/// The second argument is accepted as the callers pass it; any setting counts as data.
		/// </summary>
		public static bool HasData(Style style, bool customRules)
		{
			return HasData(style);
		}

		/// <summary>
		/// Design time only: there is no designer host here, so nothing is refreshed.
		/// </summary>
		public static void UpdateDesigner(Control owner, string propName)
		{
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Style style = s as Style;
			if (style == null || style.IsEmpty())
				return;
			if (style.BackgroundImage.Length > 0)
				BackgroundImage = style.BackgroundImage;
			if (style.CustomRules.Length > 0)
				CustomRules = style.CustomRules;
			if (style.Cursor != Cursors.NotSet)
				Cursor = style.Cursor;
			if (style.margin != null)
				Margin.CopyFrom(style.margin);
			if (style.padding != null)
				Padding.CopyFrom(style.padding);
			if (style.HasBorderDetails)
				BorderDetails.CopyFrom(style.borderDetails);
		}

		public override void Reset()
		{
			Reset(true);
		}

		/// <summary>
		/// Clears the style; with all false the margin, padding and border details are kept.
		/// </summary>
		public void Reset(bool all)
		{
			base.Reset();
			ViewState.Remove("BackgroundImage");
			ViewState.Remove("CustomRules");
			ViewState.Remove("Cursor");
			if (!all)
				return;
			if (margin != null)
				margin.Reset();
			if (padding != null)
				padding.Reset();
			if (borderDetails != null)
				borderDetails.Reset();
		}

		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (margin != null)
				((IStateManager)margin).TrackViewState();
			if (padding != null)
				((IStateManager)padding).TrackViewState();
			if (borderDetails != null)
				((IStateManager)borderDetails).TrackViewState();
		}

		protected override object SaveViewState()
		{
			object[] state = new object[4];
			state[0] = base.SaveViewState();
			state[1] = margin == null ? null : ((IStateManager)margin).SaveViewState();
			state[2] = padding == null ? null : ((IStateManager)padding).SaveViewState();
			state[3] = borderDetails == null ? null : ((IStateManager)borderDetails).SaveViewState();
			if (state[1] == null && state[2] == null && state[3] == null)
				return state[0];
			return state;
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		/// <summary>
		/// The base class's LoadViewState can't be overridden, so the interface is implemented again.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null || state.Length != 4)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state[0]);
			if (state[1] != null)
				((IStateManager)Margin).LoadViewState(state[1]);
			if (state[2] != null)
				((IStateManager)Padding).LoadViewState(state[2]);
			if (state[3] != null)
				((IStateManager)BorderDetails).LoadViewState(state[3]);
		}
	}
}
