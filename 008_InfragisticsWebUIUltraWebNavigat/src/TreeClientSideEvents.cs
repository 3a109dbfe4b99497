using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Class which holds the client-side events for the ultrawebtree.
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
		#region Data Members
		/// <summary>
		/// Remembers a TrackViewState call made before the StateBag exists, so the bag can start
		/// tracking as soon as it is created.
		/// </summary>
		private bool _isTrackingViewState;
		/// <summary>
		/// Created lazily by the ViewState property. It stays null until a handler is read or
		/// written, which lets SaveViewState return null for an untouched instance.
		/// </summary>
		private StateBag _viewState;
		
		
		/// <summary>
		/// This is a type name resolved by the designer at design time, not at run time. It must
		/// name an assembly the design environment can load, or the handler editor will not open.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="TreeClientSideEvents"/> class.
		/// </summary>
		public TreeClientSideEvents(){}
		#endregion

		#region Drag and Drop Client Side Events
		/// <summary>
		/// Fires when dragging starts. Returning false cancels this event.<br/>
		/// <br/>
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object data you would like to save for this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DragStart
		{
			// A handler that was never assigned reads as null, not as the empty string given in
			// DefaultValue. CopyFromSerializable relies on null to tell unset from set.
			get
			{
				// Every property uses its own name as the StateBag key. Renaming a key breaks
				// loading of view state saved under the old name.
				object savedValue = this.ViewState[ "DragStart" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				// Assigning null through the StateBag indexer removes the key, so a null handler
				// is not written to view state. Any other value, including "", is stored and
				// marked dirty once tracking has started.
				this.ViewState[ "DragStart" ] = value;
			}
		}

		/// <summary>
		/// Fires continually while dragging. Returning false cancels this event.<br/>
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string Drag
		{
			get
			{
				// The key matches the property name, as with all other handlers in this class.
				object savedValue = this.ViewState[ "Drag" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				// The value is kept as the handler name or script text exactly as given. Nothing
				// is checked here.
				this.ViewState[ "Drag" ] = value;
			}
		}

		/// <summary>
		/// Fires once when ending a drag operation over a legal drop target. Returning false cancels the drop.<br />
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string Drop
		{
			get
			{
				// Returns null when no Drop handler has been set.
				object savedValue = this.ViewState[ "Drop" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				// A handler set before TrackViewState is treated as initial state. Only changes
				// made after tracking starts go into SaveViewState.
				this.ViewState[ "Drop" ] = value;
			}
		}
	
		/// <summary>
		/// Fires once when ending a drag operation, after any Drop logic is complete.<br />
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DragEnd
		{
			get
			{
				// Returns null when no DragEnd handler has been set.
				object savedValue = this.ViewState[ "DragEnd" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "DragEnd" ] = value;
			}
		}

		/// <summary>
		/// Fires once when entering a legal drop target.<br />
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DragEnter
		{
			get
			{
				// Returns null when no DragEnter handler has been set.
				object savedValue = this.ViewState[ "DragEnter" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "DragEnter" ] = value;
			}
		}

		/// <summary>
		/// Fires once when leaving a legal drop target.<br />
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DragLeave
		{
			get
			{
				// Returns null when no DragLeave handler has been set.
				object savedValue = this.ViewState[ "DragLeave" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "DragLeave" ] = value;
			}
		}
	
		/// <summary>
		/// Fires continually while dragging over legal drop targets. Returning false on this event prevents a drop on the current o_sourceNode target.<br />
		/// <br />
		/// <B>Event Arguments:</B><br/>
		/// oTree - The UltraWebTree object where the event took place.<br/>
		/// oNode - The Node that the event took place on.<br/>
		/// oDataTransfer - IGDataTransfer object that received data on this drag operation.<br/>
		/// oEvent - The event object.<br/>
		/// </summary>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DragOver 
		{
			get
			{
				// Returns null when no DragOver handler has been set.
				object savedValue = this.ViewState[ "DragOver" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "DragOver" ] = value;
			}
		}
		#endregion

		#region Client-Side Events
		/// <summary>
		/// AfterBeginNodeEdit event is fired after entering Edit Mode.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string AfterBeginNodeEdit
		{
			get
			{
				// The cast is safe only because the setter stores strings. Loaded view state under
				// this key must also hold a string, or the cast throws InvalidCastException.
				object savedValue = this.ViewState[ "AfterBeginNodeEdit" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				// Stored as given. An empty string stays distinct from null, because the empty
				// string remains in the bag.
				this.ViewState[ "AfterBeginNodeEdit" ] = value;
			}
		}

		/// <summary>
		/// AfterEndNodeEdit event is fired after entering Read Mode.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_nodeId where the event took place.
		/// newValue - The NodeText after editing. Empty string if the edit was escaped.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string AfterEndNodeEdit
		{
			get
			{
				// Returns null when unset, "" after Reset, and otherwise the assigned text.
				object savedValue = this.ViewState[ "AfterEndNodeEdit" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "AfterEndNodeEdit" ] = value;
			}
		}

		/// <summary>
		/// AfterNodeSelectionChange event is fired after the tree changes selection.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_nodeId of the selected node.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string AfterNodeSelectionChange
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "AfterNodeSelectionChange" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "AfterNodeSelectionChange" ] = value;
			}
		}

		/// <summary>
		/// AfterNodeUpdate event is fired after changes to a node have been passed to the server.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_origNodeId of the node where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string AfterNodeUpdate
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "AfterNodeUpdate" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "AfterNodeUpdate" ] = value;
			}
		}

		/// <summary>
		/// BeforeBeginNodeEdit event is fired before entering Edit Mode.  Return false to cancel
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_origNodeId where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string BeforeBeginNodeEdit
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "BeforeBeginNodeEdit" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "BeforeBeginNodeEdit" ] = value;
			}
		}

		/// <summary>Fires before changes to the tree (editing a node, creating or deleting a node) are passed to the server. Return false to cancel.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_origNodeId of the node where the event took place.
		/// newValue - For the BeforeEndNodeEdit event, the new value of the node's oT_text.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string BeforeEndNodeEdit
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "BeforeEndNodeEdit" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "BeforeEndNodeEdit" ] = value;
			}
		}

		/// <summary>BeforeNodeSelectionChange event is fired before the tree changes selection. </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oldNodeId - The oT_nodeId of the node currently selected
		/// newNodeId - the oT_nodeId of the node which is about to be selected.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string BeforeNodeSelectionChange
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "BeforeNodeSelectionChange" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "BeforeNodeSelectionChange" ] = value;
			}
		}

		/// <summary>BeforeNodeUpdate event is fired before changes to the tree (editing a node, creating or deleting a node) are passed to the server. </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// id - The oT_origNodeId of the node where the event took place.
		/// newValue - For the BeforeEndNodeEdit event, the new value of the node's oT_text.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, newValue")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string BeforeNodeUpdate
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "BeforeNodeUpdate" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "BeforeNodeUpdate" ] = value;
			}
		}

		/// <summary>NodeChecked event is fired when the user marks a node as checked or unchecked.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// bChecked - Indicates whether the node is checked.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, bChecked")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string NodeChecked
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "NodeChecked" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "NodeChecked" ] = value;
			}
		}

		/// <summary>EditKeyDown event is fired when a key, such as ENTER or ESC, is pressed while the user is editing a node.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// keyCode - The key code for the key that was pressed.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string EditKeyDown
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "EditKeyDown" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "EditKeyDown" ] = value;
			}
		}

		/// <summary>EditKeyUp event is fired when a key, such as ENTER or ESC, is released while the user is editing a node.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// keyCode - The key code for the key that was released.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, keyCode")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string EditKeyUp
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "EditKeyUp" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "EditKeyUp" ] = value;
			}
		}
		
		/// <summary>
		/// InitializeTree event is fired when the tree is initialized on the client.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string InitializeTree
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "InitializeTree" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "InitializeTree" ] = value;
			}
		}

		/// <summary>KeyDown event is fired when a key is pressed while the tree is active.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// keyCode - The key code for the key that was pressed.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string KeyDown
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "KeyDown" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "KeyDown" ] = value;
			}
		}

		/// <summary>KeyUp event is fired when a key is released while the tree is active.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// keyCode - The key code for the key that was released.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, keyCode")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string KeyUp
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "KeyUp" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "KeyUp" ] = value;
			}
		}

		/// <summary>
		/// NodeClick event is fired when the user clicks on a node.
		/// </summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// button - The button that was clicked.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("")  ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId, button")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string NodeClick
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "NodeClick" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "NodeClick" ] = value;
			}
		}

		/// <summary>NodeCollapse event is fired after the tree collapses a node.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string NodeCollapse
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "NodeCollapse" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "NodeCollapse" ] = value;
			}
		}

		/// <summary>NodeExpand event is fired after the tree expands a node.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string NodeExpand
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "NodeExpand" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "NodeExpand" ] = value;
			}
		}

		/// <summary>DemandLoad event is fired when the child nodes of a node are loaded on demand.</summary>
		/// <Events>
		/// oTree - The UltraWebTree object where the event took place.
		/// oNode - The UltraWebTreeNode object where the event took place.
		/// </Events>
		[ LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		[ NotifyParentProperty(true)]
		[ DefaultValue("") ]
		[ Infragistics.WebUI.Design.ClientSideEventArguments("treeId, nodeId")]
		[ Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor)) ]
		public string DemandLoad
		{
			get
			{
				// Same null-when-unset rule as the other handlers.
				object savedValue = this.ViewState[ "DemandLoad" ];
				if ( savedValue != null )
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				this.ViewState[ "DemandLoad" ] = value;
			}
		}
		#endregion

		#region ToString
		/// <summary>
		/// Overrided ToString() method.
		/// </summary>
		/// <returns>returns an empty string</returns>
		public override string ToString()
		{
			// An empty string keeps the property grid from showing a type name beside this
			// expandable object.
			return "";
		}
		#endregion
		#region Reset
		/// <summary>
		/// Resets all the events to an empty string.
		/// </summary>
		public void Reset()
		{
			// Assigns "" rather than null. The keys therefore stay in the bag, and after tracking
			// starts they are saved as changes, so the cleared state survives a postback.
			this.AfterBeginNodeEdit = "";
			this.AfterEndNodeEdit = "";
			this.AfterNodeSelectionChange = "";
			this.AfterNodeUpdate = "";
			this.BeforeBeginNodeEdit = "";
			this.BeforeEndNodeEdit = "";
			this.BeforeNodeSelectionChange = "";
			this.BeforeNodeUpdate = "";
			this.NodeChecked = "";
			this.EditKeyDown = "";
			this.EditKeyUp = "";
			this.InitializeTree = "";
			this.KeyDown = "";
			this.KeyUp = "";
			this.NodeClick = "";
			this.NodeCollapse = "";
			this.NodeExpand = "";
			this.DemandLoad = "";
		}
		#endregion

		#region CopyFrom
		/// <summary>
		/// Copies the values of the events and returns the TreeClientSideEvents 
		/// </summary>
		/// <param name="passin">Object of type TreeClientSideEvents</param>
		/// <returns>Object of type TreeClientSideEvents</returns>
		public TreeClientSideEvents CopyFrom(TreeClientSideEvents passin)
		{
			// Every listed handler is overwritten, including with null. A null from passin removes
			// this instance's key, because the StateBag drops null values. The drag handlers are
			// not among those copied.
			this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			this.AfterNodeUpdate = passin.AfterNodeUpdate;
			this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			this.NodeChecked = passin.NodeChecked;
			this.EditKeyDown = passin.EditKeyDown;
			this.EditKeyUp = passin.EditKeyUp;
			this.InitializeTree = passin.InitializeTree;
			this.KeyDown = passin.KeyDown;
			this.KeyUp = passin.KeyUp;
			this.NodeClick = passin.NodeClick;
			this.NodeCollapse = passin.NodeCollapse;
			this.NodeExpand = passin.NodeExpand;
			this.DemandLoad = passin.DemandLoad;
			// Returns the argument, not this instance, so chained calls act on the source object.
			return passin;
		}

		/// <summary>
		/// Merge copy: only handlers that are set on passin overwrite this instance. For example,
		/// if passin has NodeClick "f" and KeyDown unset, then NodeClick becomes "f" and KeyDown
		/// keeps its current value. A handler set to "" on passin is non-null, so it still
		/// overwrites.
		/// </summary>
		internal TreeClientSideEvents CopyFromSerializable(TreeClientSideEvents passin)
		{
			if (passin.AfterBeginNodeEdit != null)
				this.AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			if (passin.AfterEndNodeEdit != null)
				this.AfterEndNodeEdit = passin.AfterEndNodeEdit;
			if (passin.AfterNodeSelectionChange != null)
				this.AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			if (passin.AfterNodeUpdate != null)
				this.AfterNodeUpdate = passin.AfterNodeUpdate;
			if (passin.BeforeBeginNodeEdit != null)
				this.BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			if (passin.BeforeEndNodeEdit != null)
				this.BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			if (passin.BeforeNodeSelectionChange != null)
				this.BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			if (passin.BeforeNodeUpdate != null)
				this.BeforeNodeUpdate = passin.BeforeNodeUpdate;
			if (passin.NodeChecked != null)
				this.NodeChecked = passin.NodeChecked;
			if (passin.EditKeyDown != null)
				this.EditKeyDown = passin.EditKeyDown;
			if (passin.EditKeyUp != null)
				this.EditKeyUp = passin.EditKeyUp;
			if (passin.InitializeTree != null)
				this.InitializeTree = passin.InitializeTree;
			if (passin.KeyDown != null)
				this.KeyDown = passin.KeyDown;
			if (passin.KeyUp != null)
				this.KeyUp = passin.KeyUp;
			if (passin.NodeClick != null)
				this.NodeClick = passin.NodeClick;
			if (passin.NodeCollapse != null)
				this.NodeCollapse = passin.NodeCollapse;
			if (passin.NodeExpand != null)
				this.NodeExpand = passin.NodeExpand;
			if (passin.DemandLoad != null)
				this.DemandLoad = passin.DemandLoad;
			// Like CopyFrom, this returns the source argument, not this instance.
			return passin;
		}
		#endregion

		#region State Management
		///<summary>
		///Gets the StateBag that is used to persist the properties of the custom control.
		///</summary>
		[
			Browsable( false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected StateBag ViewState 
		{
			get
			{
				// The bag is created on first access, from either a read or a write, so reading a
				// handler also allocates it.
				if (this._viewState == null) 
				{
					// The false argument makes key lookup case-sensitive, so keys must match the
					// property names exactly in case.
					this._viewState = new StateBag(false);
					// Without this call, a bag created after TrackViewState would not record later
					// changes, and those changes would be lost on postback.
					if (this._isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();
				}
				return this._viewState;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the server control is currently tracking its view state changes.
		/// </summary>
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
		}

		/// <summary>
		/// Loads the server control's previously saved view state information.
		/// </summary>
		/// <param name="savedState"></param>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}
		/// <summary>
		/// Causes the server control to save only those view-state changes that have occurred since the StartTrackingViewState method was invoked.
		/// </summary>
		/// <returns>An object that contains the server control's view-state changes.</returns>
		object IStateManager.SaveViewState()
		{
			// Returns null when no handler was ever touched. Returning null tells the owner there
			// is nothing to persist for this object.
			if (this._viewState != null) 
			{
				// Contains only the entries marked dirty since tracking started. Values set before
				// tracking are not included.
				return ((IStateManager)this._viewState).SaveViewState();
			}
			return null;
		}

		/// <summary>
		/// Instructs the server control to begin saving its view-state changes to its StateBag object and tracking changes to its contained server-side objects. 
		/// </summary>
		void IStateManager.TrackViewState()
		{
			// The flag must be set before the bag is created for the lazy creation step to start
			// tracking. When the bag already exists, it is told to track directly.
			this._isTrackingViewState = true;
			if (this._viewState != null) 
			{
				((IStateManager)this._viewState).TrackViewState();
			}
		}
		#endregion
	}
}
