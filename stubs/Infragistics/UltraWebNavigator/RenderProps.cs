// Stand-in for the render properties of the tree and menu controls (vendored library, source not present):
// RenderProps holds every setting UltraWebTree and UltraWebMenu read and write, with the tree-only,
// menu-only and project parts, the auto-postback flags and the style presets. Written from the calls in
// 008's UltraWebTree and UltraWebMenu. Nodes and items are built by the page on every request, so the
// view state of RenderProps holds nothing of its own.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;

	internal class TreeProps
	{
		public bool AllowDrag;
		public bool AllowDrop;
		public string DefaultSelectedImage = string.Empty;
		public string JavaScriptFileName = string.Empty;
		public Style NodeEditStyle = new Style();
		public Style DisabledStyle = new Style();
		public Style IslandStyle = new Style();
		public Style NodeStyle = new Style();
		public Style RootNodeStyle = new Style();
		public Style ParentNodeStyle = new Style();
		public Style LeafNodeStyle = new Style();
		public Style HoverNodeStyle = new Style();
		public Style SelectedNodeStyle = new Style();
	}

	internal class MenuProps
	{
		public Style TopSelectedStyle = new Style();
		public Style SeparatorStyle = new Style();
		public Style DisabledStyle = new Style();
		public Style IslandStyle = new Style();
		public Style ItemStyle = new Style();
		public Style HoverItemStyle = new Style();
		public WebMenuStyle WebMenuStyle = WebMenuStyle.WebStandard;
		public string JavaScriptFileName = string.Empty;
		public string XpSpacerImage = string.Empty;
		public Unit XpSpacerWidth = Unit.Empty;
		public bool borderCollapse;
		public bool hideDropDowns = true;
		public bool leftHandDisplay;
		public string topSelectedClass = string.Empty;
		public string javaArraysFileName = string.Empty;
	}

	internal class ProjectProps
	{
		public BrowserTarget BrowserTarget = BrowserTarget.Auto;
		public ComponentTarget ComponentTarget = ComponentTarget.HorizontalMenu;
	}

	internal class RenderProps : IStateManager
	{
		public string Name = string.Empty;
		public string UniqueID = string.Empty;
		public UltraWebTree webTree;
		public UltraWebMenu webMenu;
		public Control owner;
		public Nodes Nodes;
		public Items Items;
		public Levels Levels;
		public Styles styles;
		public ProjectProps projectProps;
		public TreeProps TreeProps = new TreeProps();
		public MenuProps MenuProps = new MenuProps();
		public Infragistics.WebUI.Shared.Style Style = new Style();
		public Node SelectedNode;
		public Node scrollNode;
		public LoadOnDemand LoadOnDemand = LoadOnDemand.None;
		public WebTreeTarget WebTreeTarget = WebTreeTarget.ClassicTree;
		public TreeClientSideEvents TreeClientSideEvents = new TreeClientSideEvents();
		public MenuClientSideEvents MenuClientSideEvents = new MenuClientSideEvents();
		public Infragistics.Shared.ClientMachine Client;
		public string Browser = string.Empty;
		public bool DesignMode;
		public bool Enabled = true;
		public bool Visible = true;
		public bool enableViewState = true;
		public string Left;
		public string Top;
		public string Position;
		public int ScrollTop;

		public bool FireDemandLoadEvent;
		public bool FireNodeClickedEvent;
		public bool FireNodeExpandedEvent;
		public bool FireNodeCollapsedEvent;
		public bool FireNodeChangedEvent;
		public bool FireNodeCheckedEvent;
		public bool FireNodeDroppedEvent;
		public bool FireNodeSelectionChangedEvent;
		public bool FireMenuItemClickedEvent;
		public bool FireMenuItemCheckedEvent;

		public bool Section508Compliant;
		public bool CompactRendering;
		public bool SingleBranchExpand;
		public bool CheckBoxes;
		public bool Expandable = true;
		public bool Editable;
		public bool Selectable = true;
		public bool AutoPostBack;
		public bool RenderAnchors;
		public bool DataKeyOnClient;
		public int MaxDataBindDepth = -1;
		public int InitialExpandDepth;
		public int Indentation = 20;
		public int ItemPaddingTop;
		public int ItemSpacingTop;
		public int ItemPaddingSubMenus;
		public int ItemSpacingSubMenus;
		public Margin NodeMargins = new Margin();
		public Padding NodePaddings = new Padding();
		public ExpandEffects ExpandEffects = ExpandEffects.None;
		public TextAlignment TopAlignment = TextAlignment.Left;

		public string ImageDirectory = string.Empty;
		public string JavaScriptFileNameCommon = "/ig_common/20051/scripts/ig_shared.js";
		public string ExpandImage = string.Empty;
		public string CollapseImage = string.Empty;
		public string TargetUrl = string.Empty;
		public string TargetFrame = string.Empty;
		public string LeafNodeImageUrl = string.Empty;
		public string ParentNodeImageUrl = string.Empty;
		public string RootNodeImageUrl = string.Empty;
		public string DisabledClass = string.Empty;
		public string DefaultItemClass = string.Empty;
		public string NodeEditClass = string.Empty;
		public string DefaultImage = string.Empty;
		public string CssClass = string.Empty;
		public string HiliteClass = string.Empty;
		public string HoverClass = string.Empty;
		public string DefaultIslandClass = string.Empty;
		public string SeparatorClass = string.Empty;
		public string CheckedImage = string.Empty;
		public string UncheckedImage = string.Empty;
		public string SubMenuImage = string.Empty;
		public string ScrollImageTop = string.Empty;
		public string ScrollImageBottom = string.Empty;
		public string ScrollImageTopDisabled = string.Empty;
		public string ScrollImageBottomDisabled = string.Empty;

		bool tracking;

		public ProjectProps ProjectProps
		{
			get { return projectProps; }
		}

		/// <summary>
		/// A plain look: small sans-serif text, the selected node white on navy.
		/// </summary>
		public void InitializeDefaultTreeStyles()
		{
			Design.PresetMethods.DoStandardTree(this);
		}

		public void InitializeDefaultMenuStyles()
		{
			Design.PresetMethods.DoWebStandardMenu(this);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return tracking; }
		}

		void IStateManager.TrackViewState()
		{
			tracking = true;
		}

		object IStateManager.SaveViewState()
		{
			return null;
		}

		void IStateManager.LoadViewState(object state)
		{
		}
	}

	/// <summary>
	/// Which tree events post back when they happen on the client.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class WebTreeAutoPostback : IStateManager
	{
		StateBag bag = new StateBag();

		bool flag(string name)
		{
			object o = bag[name];
			return o != null && (bool)o;
		}

		public bool NodeChanged { get { return flag("NodeChanged"); } set { bag["NodeChanged"] = value; } }
		public bool NodeChecked { get { return flag("NodeChecked"); } set { bag["NodeChecked"] = value; } }
		public bool NodeCollapsed { get { return flag("NodeCollapsed"); } set { bag["NodeCollapsed"] = value; } }
		public bool NodeDropped { get { return flag("NodeDropped"); } set { bag["NodeDropped"] = value; } }
		public bool NodeExpanded { get { return flag("NodeExpanded"); } set { bag["NodeExpanded"] = value; } }

		bool IStateManager.IsTrackingViewState
		{
			get { return ((IStateManager)bag).IsTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			((IStateManager)bag).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return ((IStateManager)bag).SaveViewState();
		}

		void IStateManager.LoadViewState(object state)
		{
			((IStateManager)bag).LoadViewState(state);
		}
	}

	/// <summary>
	/// The client-side event handlers of the menu. The menu is written as plain HTML without the
	/// library's client script, so there are none to name.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MenuClientSideEvents
	{
	}
}

namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	using System.Drawing;
	using System.Web.UI.WebControls;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// The style presets: each sets font and colours of the tree's or menu's styles.
	/// </summary>
	internal sealed class PresetMethods
	{
		private PresetMethods()
		{
		}

		static void set(Style style, string font, Color fore, Color back)
		{
			if (font != null)
			{
				style.Font.Name = font;
				style.Font.Size = FontUnit.Point(8);
			}
			style.ForeColor = fore;
			style.BackColor = back;
		}

		static void tree(RenderProps rp, string font, Color fore, Color selectedFore, Color selectedBack)
		{
			set(rp.TreeProps.NodeStyle, font, fore, Color.Empty);
			set(rp.TreeProps.SelectedNodeStyle, null, selectedFore, selectedBack);
			rp.TreeProps.HoverNodeStyle.Font.Underline = true;
		}

		static void menu(RenderProps rp, Color fore, Color back, Color hoverFore, Color hoverBack)
		{
			set(rp.MenuProps.ItemStyle, "Tahoma", fore, back);
			set(rp.MenuProps.IslandStyle, null, fore, back);
			set(rp.MenuProps.HoverItemStyle, null, hoverFore, hoverBack);
			rp.MenuProps.DisabledStyle.ForeColor = Color.Gray;
		}

		public static void ResetTreeStyles(RenderProps rp)
		{
			rp.TreeProps.NodeStyle.Reset();
			rp.TreeProps.SelectedNodeStyle.Reset();
			rp.TreeProps.HoverNodeStyle.Reset();
			rp.TreeProps.IslandStyle.Reset();
		}

		public static void DoStandardTree(RenderProps rp) { tree(rp, "Verdana", Color.Black, Color.White, Color.Navy); }
		public static void DoClassicTree(RenderProps rp) { tree(rp, "Arial", Color.Black, Color.Black, Color.Silver); }
		public static void DoMSDNTree(RenderProps rp) { tree(rp, "Verdana", Color.Navy, Color.Black, Color.LightSteelBlue); }

		public static void ResetMenuStyles(RenderProps rp)
		{
			rp.MenuProps.ItemStyle.Reset();
			rp.MenuProps.IslandStyle.Reset();
			rp.MenuProps.HoverItemStyle.Reset();
			rp.MenuProps.DisabledStyle.Reset();
		}

		public static void DoWebStandardMenu(RenderProps rp) { menu(rp, Color.Black, Color.WhiteSmoke, Color.White, Color.Navy); }
		public static void DoJetBlackMenu(RenderProps rp) { menu(rp, Color.White, Color.Black, Color.Black, Color.Silver); }
		public static void DoOffice2003Silver(RenderProps rp) { menu(rp, Color.Black, Color.Gainsboro, Color.Black, Color.Moccasin); }
		public static void DoOffice2003Blue(RenderProps rp) { menu(rp, Color.Black, Color.LightSteelBlue, Color.Black, Color.Moccasin); }
		public static void DoOffice2003Olive(RenderProps rp) { menu(rp, Color.Black, Color.DarkKhaki, Color.Black, Color.Moccasin); }
		public static void DoWinClientMenu(RenderProps rp) { menu(rp, Color.Black, Color.LightGray, Color.White, Color.Navy); }
		public static void DoXPClientMenuSilver(RenderProps rp) { menu(rp, Color.Black, Color.WhiteSmoke, Color.White, Color.SlateGray); }
		public static void DoXPClientMenuBlue(RenderProps rp) { menu(rp, Color.Black, Color.WhiteSmoke, Color.White, Color.RoyalBlue); }
		public static void DoXPClientMenuOlive(RenderProps rp) { menu(rp, Color.Black, Color.WhiteSmoke, Color.White, Color.OliveDrab); }
		public static void DoMSDNMenu(RenderProps rp) { menu(rp, Color.Navy, Color.White, Color.Black, Color.LightSteelBlue); }
	}
}
