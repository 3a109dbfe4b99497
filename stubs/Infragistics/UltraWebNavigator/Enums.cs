// Stand-in for the enums, event delegates and event arguments of the tree and menu controls
// (vendored library, source not present), written from the calls in 008's UltraWebTree and UltraWebMenu
// and in 013's knowledge-base and report pages.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;

	public enum BrowserTarget
	{
		Auto,
		UpLevel,
		DownLevel
	}

	public enum WebTreeTarget
	{
		ClassicTree,
		Tree50,
		ClientSide
	}

	/// <summary>
	/// None: all nodes are there when the tree is built. Manual: a node's children are added by the
	/// DemandLoad event. Automatic: the expanded nodes are listed for data binding.
	/// </summary>
	public enum LoadOnDemand
	{
		None,
		Automatic,
		Manual
	}

	public enum EventType
	{
		None,
		AddNode,
		RemoveNode,
		SelectionChange,
		ExpandNode,
		CollapseNode,
		EditNode,
		CheckNode,
		DropNode
	}

	public enum FileFlags
	{
		None,
		ItemsOnly,
		StylesOnly,
		StylesAndItems
	}

	public enum ComponentTarget
	{
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	public enum WebMenuTarget
	{
		HorizontalMenu,
		VerticalMenu,
		PopupMenu
	}

	public enum WebMenuStyle
	{
		WebStandard
	}

	public enum WebTreeStylePresets
	{
		StandardTree,
		ClassicTree,
		MSDNTree
	}

	public enum WebMenuStylePresets
	{
		WebStandard,
		Win2000,
		WinXPBlue,
		WinXPOlive,
		WinXPSilver,
		Office2003Blue,
		Office2003Olive,
		Office2003Silver,
		MSDN,
		JetBlack
	}

	public enum TextAlignment
	{
		Left
	}

	public enum ExpandEffects
	{
		None
	}

	public class WebTreeNodeEventArgs : EventArgs
	{
		Node node;
		string oldText;

		public WebTreeNodeEventArgs(Node node) : this(node, null)
		{
		}

		public WebTreeNodeEventArgs(Node node, string oldText)
		{
			this.node = node;
			this.oldText = oldText;
		}

		public Node Node
		{
			get { return node; }
		}

		/// <summary>
		/// The text before an edit (NodeChanged).
		/// </summary>
		public string OldText
		{
			get { return oldText; }
		}
	}

	public class WebTreeNodeCheckedEventArgs : WebTreeNodeEventArgs
	{
		bool oldChecked;

		public WebTreeNodeCheckedEventArgs(Node node, bool oldChecked) : base(node)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked
		{
			get { return oldChecked; }
		}
	}

	public class WebTreeNodeDroppedEventArgs : WebTreeNodeEventArgs
	{
		string sourceControl;
		string nodeData;

		public WebTreeNodeDroppedEventArgs(Node node, string sourceControl, string nodeData) : base(node)
		{
			this.sourceControl = sourceControl;
			this.nodeData = nodeData;
		}

		public string SourceControl
		{
			get { return sourceControl; }
		}

		public string NodeData
		{
			get { return nodeData; }
		}
	}

	public class WebMenuItemEventArgs : EventArgs
	{
		Item item;

		public WebMenuItemEventArgs(Item item)
		{
			this.item = item;
		}

		public Item Item
		{
			get { return item; }
		}
	}

	public class WebMenuItemCheckedEventArgs : WebMenuItemEventArgs
	{
		bool oldChecked;

		public WebMenuItemCheckedEventArgs(Item item, bool oldChecked) : base(item)
		{
			this.oldChecked = oldChecked;
		}

		public bool OldChecked
		{
			get { return oldChecked; }
		}
	}

	public delegate void DemandLoadEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeClickedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeExpandedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeCollapsedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeChangedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeBoundEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeSelectionChangeEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeDroppedEventHandler(object sender, WebTreeNodeDroppedEventArgs e);
	public delegate void NodeAddedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeRemovedEventHandler(object sender, WebTreeNodeEventArgs e);
	public delegate void NodeCheckedEventHandler(object sender, WebTreeNodeCheckedEventArgs e);
	public delegate void MenuItemClickedEventHandler(object sender, WebMenuItemEventArgs e);
	public delegate void MenuItemCheckedEventHandler(object sender, WebMenuItemCheckedEventArgs e);
	public delegate void MenuItemBoundEventHandler(object sender, WebMenuItemEventArgs e);
}
