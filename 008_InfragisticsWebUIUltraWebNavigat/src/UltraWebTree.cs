/*
 * Provides a server-side web control that shows a hierarchy of nodes and keeps it in sync with the
 * browser across postbacks. Nearly every public property reads or writes one shared
 * render-properties object, rp. At PreRender the control picks a renderer from the browser and
 * target settings, registers its scripts, and later hands rp to that renderer to write HTML. On
 * postback, LoadPostData parses URL-encoded XML client state, applies node adds, removes and
 * attribute changes, and queues events; RaisePostDataChangedEvent raises them, and
 * RaisePostBackEvent handles single commands such as click or expand. Nodes come from view state,
 * markup, XML files, an XSL transform or DataBind, so processing of post data waits until nodes
 * exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;

using Infragistics.WebUI.UltraWebNavigator;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.Shared;

namespace Infragistics.WebUI.UltraWebNavigator
{
/// <summary>
	/// Infragistics server-side control
	/// </summary>
	[ToolboxData("<{0}:UltraWebTree runat=server></{0}:UltraWebTree>"),
	DefaultProperty("Nodes"),
	DefaultEvent("NodeClicked"),
	Designer("Infragistics.WebUI.UltraWebTree.Design.UltraTreeDesigner,Infragistics.WebUI.UltraWebTree.v5.1.Design, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"),
	Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebTree"),
	LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider)), 
	UltraWebNavLicense("UltraWebNavigator"),
	ParseChildren(true)
	]
	public class UltraWebTree : System.Web.UI.WebControls.WebControl , IPostBackDataHandler , IPostBackEventHandler , IUltraLicensedComponent , Infragistics.WebUI.Design.IGetClientSideEvents , Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization
	{
		#region Variable declarations
		/// <summary>
		/// Path of an XML data file, relative to the application's physical root. DataBind reads it
		/// only when it is non-empty and the page is not in a designer.
		/// </summary>
		private string                     fileUrl = null;
		/// <summary>
		/// When this is non-empty together with fileUrl, DataBind runs the data file through this
		/// stylesheet instead of reading it directly.
		/// </summary>
		private string                     xslFile = null;
		/// <summary>
		/// Static default image names that the constructor copies into rp. Changing them affects
		/// only trees constructed afterwards, and affects every such tree in the process.
		/// </summary>
		internal static string              TreeExpandImage = "ig_treePlus.gif";
		internal static string              TreeCollapseImage = "ig_treeMinus.gif";
		/// <summary>
		/// Fallback script path passed at PreRender when the script include is resolved. The
		/// JavaScriptFilename setter also maps two specific paths onto this same value.
		/// </summary>
		internal static string              JavaScriptFileNameDefault = "/ig_common/20051/scripts/ig_webtree.js";
		/// <summary>
		/// Created once in the constructor with this control. LoadViewState points its rp back at
		/// the control's rp after view state is restored.
		/// </summary>
		private DataBinding                dataBinding;
		/// <summary>
		/// Cache for the FilterDocument getter. It stays null until one load succeeds, so a failed
		/// load is tried again on the next access.
		/// </summary>
		private XmlDocument               filterDoc = null;
		/// <summary>
		/// License returned by LicenseManager, or null if validation threw a
		/// NullReferenceException. Dispose releases it.
		/// </summary>
		private UltraLicense               license = null;
		/// <summary>
		/// Shared property bag for the whole control. Most public properties forward to it,
		/// renderers receive it, and its view state is saved in the second slot of the control's
		/// state array.
		/// </summary>
		internal RenderProps               rp = null;
		/// <summary>
		/// Kept outside rp and copied into rp.Style.Cursor only during Render, so it must be set
		/// before Render runs.
		/// </summary>
		private Infragistics.WebUI.Shared.Cursors             cursor = Infragistics.WebUI.Shared.Cursors.Default;
		/// <summary>
		/// Created lazily by the AutoPostBackFlags getter. Left null until something reads it.
		/// </summary>
		private WebTreeAutoPostback        autoPostBackFlags = null;
		/// <summary>
		/// Chooses which pair of read flags DataBind passes to ReadXmlFile. A value outside the
		/// three tested ones reads nothing.
		/// </summary>
		private FileFlags                  fileFlags = FileFlags.StylesAndItems; 
		//
		private NavRendererBase               renderer = null;      // next gen rendering object
		/// <summary>
		/// Starts as null. After any assignment through DataMember it is never null, because the
		/// setter turns null into an empty string.
		/// </summary>
		private string						  dataMember = null;
		private object						  dataSource = null;
		/// <summary>
		/// The custom event accessors store delegates in these fields. PreRenderTree then tests
		/// them for null to decide which client actions should post back.
		/// </summary>
		private DemandLoadEventHandler	      demandLoadEvent;
		private NodeClickedEventHandler	      nodeClickedEvent;
		private NodeExpandedEventHandler	  nodeExpandedEvent;
		private NodeCollapsedEventHandler	  nodeCollapsedEvent;
		private NodeChangedEventHandler	      nodeChangedEvent;
		private NodeBoundEventHandler	      nodeBoundEvent;
		private NodeSelectionChangeEventHandler	  nodeSelectionChangedEvent;
		private NodeDroppedEventHandler	      nodeDroppedEvent;
		private NodeAddedEventHandler	      nodeAddedEvent;
		private NodeRemovedEventHandler	      nodeRemovedEvent;
		private NodeCheckedEventHandler       nodeCheckedEvent;
		/// <summary>
		/// Raw hidden-field value posted under this control's UniqueID, kept from the last
		/// LoadPostData.
		/// </summary>
		private String _value = "";
		/// <summary>
		/// Set only by LoadPostData, when view state is off and no nodes exist yet. DataBind,
		/// ProcessPostData and RaisePostDataChangedEvent each clear it once the deferred work has
		/// run.
		/// </summary>
		private bool bDeferPostDataProcessing = false;    // whether ProcessPostData() should be
		// called from LoadPostData() or wait until DataBind
		private ArrayList eventList;
		/// <summary>
		/// Ids of nodes the client marked Expanded. ProcessLoadOnDemandData fills it only in
		/// Automatic load-on-demand mode, and DataBind passes it only when binding a DataSet.
		/// </summary>
		private ArrayList expandList;
		/// <summary>
		/// Parsed post document, kept so deferred processing can run later from DataBind or
		/// RaisePostDataChangedEvent without parsing the post again.
		/// </summary>
		private XmlNode xmlPostDataNode;
		#endregion var decl

		#region Public interface

		/// <summary>
		/// The client-side name is the server ID as it stands, not the UniqueID that PreRenderTree
		/// uses for rp.Name.
		/// </summary>
		string IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		/// <summary>
		/// Returns the same events object as ClientSideEvents, which lives in rp.
		/// </summary>
		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}

		#region ISupportPresetSerialization Implementation

		/// <summary>
		/// Loads the embedded XML mask that the preset serializer uses to filter properties, and
		/// caches it in filterDoc after the first successful load.
		/// </summary>
		XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if (this.filterDoc != null)
					return this.filterDoc;

				XmlDocument doc = null;
				Stream maskStream = null;
				XmlTextReader xtr = null;

				// Any load or parse failure is swallowed. filterDoc then stays null, the getter
				// returns null, and the next access tries again.
				try
				{
					// The name must match the embedded resource's full manifest name exactly. A
					// missing resource returns null early and caches nothing.
					maskStream = typeof(UltraWebTree).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebTreePresetMask.xml");

					if (maskStream == null)
						return null;

					xtr = new XmlTextReader(maskStream);

					if (xtr != null)
					{
						doc = new XmlDocument();
						doc.Load(xtr);
					}

					// set the private variable
					this.filterDoc = doc;
				}
				catch (Exception)
				{
				}
				finally
				{
					// The reader wraps the stream, so the reader is closed before the stream. The
					// finally block runs on success, on failure and on the early null return.
					if (xtr != null)
						((XmlReader)xtr).Close();

					xtr = null;

					if (maskStream != null)
						maskStream.Close();

					maskStream = null;
				}

				return this.filterDoc;
			}
		}

		/// <summary>
		/// The three SavePreset overloads differ only in where the output goes. Each passes this
		/// control straight to the serializer.
		/// </summary>
		public void SavePreset(string filePath, string name, string desc, Infragistics.WebUI.Util.Serialization.PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		public void SavePreset(TextWriter xtw, string name, string desc, Infragistics.WebUI.Util.Serialization.PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		public void SavePreset(Stream stream, string name, string desc, Infragistics.WebUI.Util.Serialization.PresetType presetType)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// The LoadPreset overloads pass the reset flag through unchanged. What it clears is
		/// decided by the serializer.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, filePath, reset);
		}

		public void LoadPreset(Stream xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}

		public void LoadPreset(TextReader xtw, bool reset)
		{
			Infragistics.WebUI.Util.Serialization.Serializer.LoadPreset(this, xtw, reset);
		}

		#endregion ISupportPresetSerialization Implementation

		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraWebTree()
		{
			// rp is created first because every later step in the constructor writes into it.
			// webTree gives rp a back reference to this control.
			rp = new RenderProps();
			rp.webTree = this;
			// This value equals the ImageDirectory DefaultValue attribute, so the designer does
			// not persist it unless it is changed.
			rp.ImageDirectory = "/ig_common/images";
			// try to get a license from the license manager
			try
			{
				// Only NullReferenceException is caught here. Any other exception from validation
				// propagates out of the constructor.
				this.license = LicenseManager.Validate(typeof(UltraWebTree), this) as UltraLicense;
			}
			catch(NullReferenceException)
			{
			} // end catch

			// The collections and the style start empty. The first two tree levels are not created
			// here.
			rp.Nodes = new Nodes();
			rp.styles = new Styles();
			rp.Levels = new Levels();
			rp.Style = new Infragistics.WebUI.Shared.Style(false);
			rp.projectProps = new ProjectProps();
			// Built after rp's collections exist, because it is handed the control whose rp it
			// works on.
			dataBinding = new DataBinding(this);
			rp.CollapseImage = TreeCollapseImage;
			rp.ExpandImage = TreeExpandImage;
			// PreRender and Init are handled through event subscriptions rather than overrides.
			// The handlers run when the base control raises those events.
			this.PreRender += new EventHandler(this.PreRenderTree);
			this.Init += new EventHandler(this.Control_Init);
		}

		private void Control_Init(object sender, EventArgs e)
		{
			// Gives the root node collection a link to this control. LoadViewState repeats the
			// call after rp is restored.
			this.Nodes.setControl(this);
		}

		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// Returning rp.Style makes WebControl's ControlStyle, and the BackColor or Font
			// setters, write into the same object the renderer reads. Margin, Padding and
			// BackImageUrl read it as well.
			return this.rp.Style;
		}

		public override void Dispose()
		{
			// Releases the license once and clears the field, so a second Dispose skips it.
			if (this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}
			base.Dispose();
		}

		Infragistics.WebUI.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		/// <summary>
		/// Displays the About dialog at design time
		/// </summary>
		[ParenthesizePropertyName(true),
			Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			LocalizedDescription("LD_UltraWebTree_P_Aboutgetreturn"),
			LocalizedCategory("LC_Design"),
			EditorBrowsable(EditorBrowsableState.Never),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			DesignOnly(true)]
		public object About
		{
			// Always returns null. The value is only a handle for the design-time About editor.
			get { return null; }
		}

		/// <summary>
		/// The vertical scroll position of the tree
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_ScrollTop"),
			DefaultValue(0)]
		public int ScrollTopPos
		{
			// PreRenderTree writes a scroll script only when this is greater than zero and no node
			// was passed to ScrollNodeIntoView.
			get { return rp.ScrollTop; }
			set { rp.ScrollTop = value; }
		}

		/// <summary>
		/// Renders the tree in an accessible form
		/// </summary>
		[LocalizedDescription("LD_Section508Compliant"),
			LocalizedCategory("LC_Behavior"),
			DefaultValue(false)]
		public bool Section508Compliant
		{
			get { return rp.Section508Compliant; }
			set { rp.Section508Compliant = value; }
		}

		/// <summary>
		/// Allows nodes to be dragged
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_AllowDrag"),
			DefaultValue(false)]
		public bool AllowDrag
		{
			// AllowDrag and AllowDrop are kept in rp.TreeProps, not directly in rp.
			get { return rp.TreeProps.AllowDrag; }
			set { rp.TreeProps.AllowDrag = value; }
		}

		/// <summary>
		/// Allows items to be dropped on nodes
		/// </summary>
		[LocalizedDescription("LD_AllowDrop1"),
			LocalizedCategory("LC_Behavior"),
			DefaultValue(false)]
		public bool AllowDrop
		{
			get { return rp.TreeProps.AllowDrop; }
			set { rp.TreeProps.AllowDrop = value; }
		}

		/// <summary>
		/// Default url navigated to when a node is clicked
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_TargetUrl"),
			Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
		public string TargetUrl
		{
			get { return rp.TargetUrl; }
			set { rp.TargetUrl = value; }
		}

		/// <summary>
		/// Default frame for the target url
		/// </summary>
		[LocalizedDescription("LD_TargetFrame"),
			LocalizedCategory("LC_Behavior")]
		public string TargetFrame
		{
			get { return rp.TargetFrame; }
			set { rp.TargetFrame = value; }
		}

		/// <summary>
		/// Maximum depth of levels created by data binding
		/// </summary>
		[DefaultValue(-1),
			LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_MaxDataBindDepth")]
		public int MaxDataBindDepth
		{
			get { return rp.MaxDataBindDepth; }
			set { rp.MaxDataBindDepth = value; }
		}

		/// <summary>
		/// Number of levels expanded when the tree is first shown
		/// </summary>
		[DefaultValue(0),
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_InitialExpandDepth")]
		public int InitialExpandDepth
		{
			get { return rp.InitialExpandDepth; }
			set { rp.InitialExpandDepth = value; }
		}

		/// <summary>
		/// Image used for nodes without children
		/// </summary>
		[LocalizedCategory("LC_Images"),
			Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedDescription("LD_LeafNodeImageUrl")]
		public string LeafNodeImageUrl
		{
			get { return rp.LeafNodeImageUrl; }
			set { rp.LeafNodeImageUrl = value; }
		}

		/// <summary>
		/// All nodes of the tree that are checked
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public ArrayList CheckedNodes
		{
			// Builds a new list on every access by walking every node through GetEnumerator. The
			// cost grows with the tree, and changing the returned list does not change any node.
			get
			{
				ArrayList checkedNodes = new ArrayList();
				foreach (Node node in this)
				{
					if (node.Checked)
						checkedNodes.Add(node);
				}
				return checkedNodes;
			}
		}

		/// <summary>
		/// Image used for nodes with children
		/// </summary>
		[LocalizedCategory("LC_Images"),
			Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedDescription("LD_ParentNodeImageUrl")]
		public string ParentNodeImageUrl
		{
			get { return rp.ParentNodeImageUrl; }
			set { rp.ParentNodeImageUrl = value; }
		}

		/// <summary>
		/// Image used for root nodes
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedDescription("LD_RootNodeImageUrl"),
			LocalizedCategory("LC_Images")]
		public string RootNodeImageUrl
		{
			get { return rp.RootNodeImageUrl; }
			set { rp.RootNodeImageUrl = value; }
		}

		/// <summary>
		/// Style of a node in edit mode
		/// </summary>
		[NotifyParentProperty(true),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			LocalizedDescription("LD_NodeEditStyle"),
			LocalizedCategory("LC_Styles"),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style NodeEditStyle
		{
			get { return rp.TreeProps.NodeEditStyle; }
		}

		/// <summary>
		/// Each ShouldSerialize method lets the designer persist its style only when the style is
		/// not empty. An untouched style therefore leaves no markup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodeEditStyle()
		{
			return !NodeEditStyle.IsEmpty();
		}

		/// <summary>
		/// Style of disabled nodes
		/// </summary>
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			NotifyParentProperty(true),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_DisabledStyle"),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get { return rp.TreeProps.DisabledStyle; }
		}

		/// <summary>
		/// Style of islands
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			NotifyParentProperty(true),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_IslandStyle")]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get { return rp.TreeProps.IslandStyle; }
		}

		/// <summary>
		/// Style of all nodes
		/// </summary>
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_NodeStyle"),
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style NodeStyle
		{
			get { return rp.TreeProps.NodeStyle; }
		}

		/// <summary>
		/// Style of root nodes
		/// </summary>
		[LocalizedDescription("LD_RootNodeStyle"),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			LocalizedCategory("LC_Styles"),
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style RootNodeStyle
		{
			get { return rp.TreeProps.RootNodeStyle; }
		}

		/// <summary>
		/// Style of nodes with children
		/// </summary>
		[NotifyParentProperty(true),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_ParentNodeStyle"),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style ParentNodeStyle
		{
			get { return rp.TreeProps.ParentNodeStyle; }
		}

		/// <summary>
		/// Style of nodes without children
		/// </summary>
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_LeafNodeStyle"),
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style LeafNodeStyle
		{
			get { return rp.TreeProps.LeafNodeStyle; }
		}

		/// <summary>
		/// Style of a node under the mouse
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_HoverNodeStyle"),
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Infragistics.WebUI.Shared.Style HoverNodeStyle
		{
			get { return rp.TreeProps.HoverNodeStyle; }
		}

		/// <summary>
		/// Style of the selected node
		/// </summary>
		[LocalizedCategory("LC_Styles"),
			LocalizedDescription("LD_SelectedNodeStyle"),
			NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Infragistics.WebUI.Shared.Style SelectedNodeStyle
		{
			get { return rp.TreeProps.SelectedNodeStyle; }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSelectedNodeStyle()
		{
			return !SelectedNodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverNodeStyle()
		{
			return !HoverNodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeafNodeStyle()
		{
			return !LeafNodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeParentNodeStyle()
		{
			return !ParentNodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRootNodeStyle()
		{
			return !RootNodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIslandStyleStyle()
		{
			return !IslandStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodeStyle()
		{
			return !NodeStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledStyle()
		{
			return !DisabledStyle.IsEmpty();
		}

		/// <summary>
		/// Nodes and Levels are written to markup only when they hold at least one item.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNodes()
		{
			return this.Nodes.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLevels()
		{
			return this.Levels.Count > 0;
		}

		/// <summary>
		/// Determines how child nodes are loaded when a node is expanded
		/// </summary>
		[DefaultValue(typeof(LoadOnDemand), "NotSet"),
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_LoadOnDemand")]
		public LoadOnDemand LoadOnDemand
		{
			// LoadPostData reads this value and builds the expand list in Automatic mode.
			// RaisePostBackEvent raises DemandLoad only in Manual mode, and
			// RaisePostDataChangedEvent runs deferred processing only in Manual mode.
			get { return rp.LoadOnDemand; }
			set { rp.LoadOnDemand = value; }
		}

		/// <summary>
		/// Renders a smaller html output
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_CompactRendering"),
			DefaultValue(true)]
		public bool CompactRendering
		{
			get { return rp.CompactRendering; }
			set { rp.CompactRendering = value; }
		}

		/// <summary>
		/// When SinglBranchExpand == true then only the current branch that is field expanded has its sub-branches are rendered as expanded.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_SingleBranchExpand"),
			DefaultValue(false)]
		public bool SingleBranchExpand
		{
			// Used by the Expand and DemandLoad commands in RaisePostBackEvent: the whole tree is
			// collapsed, then the target's ancestors are expanded again.
			get { return rp.SingleBranchExpand; }
			set { rp.SingleBranchExpand = value; }
		}
		/// <summary>
		/// Enables checkboxes in your ASP.NET ultraTree control
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_CheckBoxes"),
			DefaultValue(false)]
		public bool CheckBoxes
		{
			get { return rp.CheckBoxes; }
			set { rp.CheckBoxes = value; }
		}

		/// <summary>
		/// The name of the class for dynamically disabled nodes. This has precendence over style class names for disabled nodes
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
			LocalizedCategory("LC_CSS Classes"),
			LocalizedDescription("LD_UltraWebTree_P_DisabledClass"),
			EditorBrowsable(EditorBrowsableState.Never),
			System.ComponentModel.Browsable(false)]
		public string DisabledClass
		{
			get { return rp.DisabledClass; }
			set { rp.DisabledClass = value; }
		}

		/// <summary>
		/// Client events associated with this control
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebTree_P_ClientSideEvents")]
		public TreeClientSideEvents ClientSideEvents
		{
			// The client events object lives in rp. The IGetClientSideEvents implementation
			// returns this same object.
			get { return this.rp.TreeClientSideEvents; }
			set { this.rp.TreeClientSideEvents = value; }
		}

		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebTree_P_WebTreeTarget")]
		public WebTreeTarget WebTreeTarget
		{
			get { return this.rp.WebTreeTarget; }
			set {this.rp.WebTreeTarget = value;}
		}

		/// <summary>
		/// Nodes() Collection
		/// </summary>
		[LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_UltraWebTree_P_Nodes"),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.Browsable(false)]
		public Nodes Nodes
		{
			// Read-only. ClearAll and Reset empty this collection in place, so a reference taken
			// earlier still points at the live collection.
			get { return rp.Nodes; }
		}

		/// <summary>
		/// Styles() Collection
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_Styles"),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Styles Styles
		{
			get { return rp.styles; }
		}

		/// <summary>
		/// Levels() Collection
		/// </summary>
		[LocalizedDescription("LD_UltraWebTree_P_Levels"),
			Browsable(false),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public Levels Levels
		{
			get{ return rp.Levels; }
		}

		/// <summary>
		/// Mouse pointer when hovering over uiTree nodes
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_Cursor"),
			DefaultValue("Default")]
		public Infragistics.WebUI.Shared.Cursors Cursor
		{
			// Stored in this control's own field and copied into the style only during Render.
			get { return this.cursor; }
			set 
			{
				cursor = value;
			}
		}
		/// <summary>
		/// Margins to be used for the tree
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_NodeMargins"),
			DefaultValue(null)]
		public Infragistics.WebUI.Shared.Margin NodeMargins
		{
			get { return rp.NodeMargins; }
			set { rp.NodeMargins = value; }
		}
		/// <summary>
		/// Defines the blank space within a node between the node's border and its contents
		/// </summary>
		[DefaultValue(@"null"),
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_NodePaddings")]
		public Infragistics.WebUI.Shared.Padding NodePaddings
		{
			get { return rp.NodePaddings; }
			set { rp.NodePaddings = value; }
		}
		/// <summary>
		/// The entire UiTree's Margin
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_Margin"),
			DefaultValue(null)]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			// Margin and Padding have no setter; callers change the object that rp.Style returns.
			get { return this.rp.Style.Margin; }
		}
		/// <summary>
		/// The entire UiTrees blank space between it's border and contents
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_Padding"),
			DefaultValue(null)]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			get { return this.rp.Style.Padding; }
		}
		/// <summary>
		/// if set to true, '+' anchors (images) are rendered so that nodes may be expanded by the client.
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebTree_P_Expandable"),
			DefaultValue(true)]
		public bool Expandable
		{
			get { return rp.Expandable; }
			set { rp.Expandable = value; }
		}//end Expandable
		/// <summary>
		/// Determines if the tree is editable.  Adds edit control to each node.
		/// </summary>
		[DefaultValue(false),
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebTree_M_Editable")]
		public bool Editable
		{
			get { return this.rp.Editable; }
			set 
			{
				// Setting Editable to true also forces Selectable to true. Setting it to false
				// leaves Selectable as it was, so turning editing off does not turn selection off.
				this.rp.Editable = value;
				if ( value == true )
					this.rp.Selectable = true;
			}
		}//end Editable

		/// <summary>
		/// Determines if any node is selectable in a UiTree
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			DefaultValue(true),
			LocalizedDescription("LD_UltraWebTree_P_Selectable")]
		public bool Selectable
		{
			get { return rp.Selectable; }
			set { rp.Selectable = value; }
		}
		/// <summary>
		/// Turn on/off AutoPostBack flags
		/// </summary>
		[NotifyParentProperty(true),
			TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
			LocalizedDescription("LD_UltraWebTree_P_AutoPostBackFlags"),
			PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			LocalizedCategory("LC_Behavior")]
		public WebTreeAutoPostback AutoPostBackFlags
		{
			// Creates the flags on first read. If the control is already tracking view state, the
			// new object starts tracking too, so later flag changes are saved.
			get 
			{ 
				if (null == autoPostBackFlags)
				{
					autoPostBackFlags = new WebTreeAutoPostback();
					if (IsTrackingViewState)
						((IStateManager)autoPostBackFlags).TrackViewState();
				}
				return autoPostBackFlags;
			}
			// An assigned object is stored as given. The setter does not start view-state tracking
			// on it.
			set { autoPostBackFlags = value; }
		}
		
		/// <summary>
		/// Enables postback to the form.
		/// If set to false (default), prevents the UltraWebTree from performing 
		/// postbacks to the server when the following operations occur: 
		///   - Clicking on the UltraWebTree node links 
		///   - Expanding or collapsing a tree
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[ DefaultValue(false),
			LocalizedDescription("LD_UltraWebTree_P_AutoPostBack")]
		public bool AutoPostBack
		{
			// When true, PreRenderTree turns on every post-back flag, whatever AutoPostBackFlags
			// says and whether or not handlers are attached.
			get { return rp.AutoPostBack; }
			set { rp.AutoPostBack = value; }
		}

		/// <summary>
		/// if set to true (its default value), AnchorLink(is a set of properties that includes the href and target) is rendered on each node's Text. So the
		/// node's Text will be "<a href='showpartner.asp' target='bottom'>Expand Tree</a>".  When this happens, the Node is like a hyperlink, even at design time.
		/// so even when the node is in edit mode, you can't edit it, unless you click directly on the text.  If you want the node to be non-hyperlink, set the
		/// this property to false.
		/// </summary>
		[ DefaultValue(false),
			LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebTree_P_RenderAnchors")]
		public bool RenderAnchors
		{
			get { return rp.RenderAnchors; }
			set { rp.RenderAnchors = value; }
		}
		/// <summary>
		/// The currently selected node, the selection state is only controlled in the Selectable mode or is editable
		/// </summary>
		[LocalizedDescription("LD_UltraWebTree_P_SelectedNode"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)]
		public Node SelectedNode
		{
			// Saved across postbacks as a node id string by SaveViewState. RaisePostBackEvent and
			// ProcessPostData also set it.
			get{ return rp.SelectedNode; }
			set {rp.SelectedNode = value;}
		}

		/// <summary>
		/// Sets the ExpandImage Property
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_UltraWebTree_P_ExpandImage")]
		public string ExpandImage
		{
			get { return rp.ExpandImage; }
			set{rp.ExpandImage = value;} // sets the name of the expand icon
		}
		/// <summary>
		/// Sets the CollapseImage Property
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_UltraWebTree_P_CollapseImage")]
		public string CollapseImage
		{
			get { return rp.CollapseImage; }
			set{rp.CollapseImage = value;} // sets the name of the collapse icon
		}
		/// <summary>
		/// Sets name of the node's ImageDirectory
		/// </summary>
		[LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_UltraWebTree_P_ImageDirectory"),
			DefaultValue(@"/ig_common/images")]
		public string ImageDirectory
		{
			get { return rp.ImageDirectory; }
			set{rp.ImageDirectory = value;} // sets the name of the image directory holding the icon images
		}
		/// <summary>
		/// Sets name of the Background Image
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_BackImageUrl")]
		public string BackImageUrl
		{
			// Stored on the control style, the same object that CreateControlStyle returns.
			get { return rp.Style.BackgroundImage; }
			set {rp.Style.BackgroundImage = value;}
		}	
		
		/// <summary>
		/// Default CSS class used if no style or item specific style is used
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_CSS Classes"),
			LocalizedDescription("LD_UltraWebTree_P_DefaultItemClass"),
			EditorBrowsable(EditorBrowsableState.Never),
			System.ComponentModel.Browsable(false)]
		public string DefaultItemClass
		{
			get { return rp.DefaultItemClass; }
			set { rp.DefaultItemClass = value; }
		}
		/// <summary>
		/// NodeEditClass
		/// </summary>
		[System.ComponentModel.Browsable(false),
			LocalizedCategory("LC_CSS Classes"),
			LocalizedDescription("LD_UltraWebTree_P_NodeEditClass"),
			EditorBrowsable(EditorBrowsableState.Never),
			Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string NodeEditClass
		{
			get { return rp.NodeEditClass; }
			set { rp.NodeEditClass = value; }
		}
		/// <summary>
		/// Sets name of the DefaultImage
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_UltraWebTree_P_DefaultImage")]
		public string DefaultImage
		{
			get { return rp.DefaultImage; }
			set {rp.DefaultImage = value;} // accesses public class member for build Uitree script
		}
		/// <summary>
		/// Sets name of the DefaultSelectedImage
		/// </summary>
		[Editor(typeof(FilePathUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Images"),
			LocalizedDescription("LD_UltraWebTree_P_DefaultSelectedImage")]
		public string DefaultSelectedImage
		{
			get { return rp.TreeProps.DefaultSelectedImage; }
			set { rp.TreeProps.DefaultSelectedImage = value;} // accesses public class member for build Uitree script
		}
		/// <summary>
		/// Sets the class name of the UltraWebTree control
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_CSSClass")]
		public string CssClass
		{
			get { return rp.CssClass; }
			set {rp.CssClass = value;} // the CSS class
		}
		/// <summary>
		/// Used when the span is enclosing the entire node.  This is a CSS style that applies to nodes that are selected
		/// </summary>
		[LocalizedDescription("LD_UltraWebTree_P_HiliteClass"),
			LocalizedCategory("LC_CSS Classes"),
			EditorBrowsable(EditorBrowsableState.Never),
			Browsable(false),
			Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string HiliteClass
		{
			get { return rp.HiliteClass; }
			set { rp.HiliteClass = value; }
		}
		/// <summary>
		/// Used when the span is enclosing the entire node.  This is a CSSstyle that applies when the mouse is over a link 
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_CSS Classes"),
			LocalizedDescription("LD_UltraWebTree_P_HoverClass"),
			EditorBrowsable(EditorBrowsableState.Never),
			Browsable(false)]
		public string HoverClass
		{
			get { return rp.HoverClass; }
			set { rp.HoverClass = value; }
		}
		/// <summary>
		/// THe default class name for islands
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor)),
			LocalizedCategory("LC_CSS Classes"),
			LocalizedDescription("LD_UltraWebTree_P_DefaultIslandClass"),
			EditorBrowsable(EditorBrowsableState.Never),
			Browsable(false)]
		public string DefaultIslandClass
		{
			get { return rp.DefaultIslandClass; }
			set { rp.DefaultIslandClass = value; }
		}
		/// <summary>
		/// Sets the name of the data file
		/// </summary>
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)),
			LocalizedDescription("LD_UltraWebTree_P_FileUrl"),
			LocalizedCategory("LC_Data"),
			System.ComponentModel.Browsable(true)]
		public string FileUrl
		{
			get { return fileUrl; }
			set { fileUrl = value; }
		}

		/// <summary>
		/// Set to true to render the DataKey into the DOM of every tree node.  By default this property is set
		/// to false to avoid unnecessary payload.
		/// </summary>
		[LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_DataKeyOnClient"),
			DefaultValue(false)]
		public bool DataKeyOnClient
		{
			get { return this.rp.DataKeyOnClient; }
			set { this.rp.DataKeyOnClient = value; }
		}



		/// <summary>
		/// This indicates the information to read from the xml file.
		/// Options:
		///		StylesAndItems // reads all the style information from the xml file and creates the nodes
		///		ItemsOnly // just reads the nodes from the xml file
		///	Default - StylesandItems
		/// </summary>
		[DefaultValue(typeof(FileFlags), "StylesAndItems"),
			LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_UltraWebTree_P_FileFlags")]
		public FileFlags FileFlags
		{
			get { return fileFlags; }
			set { fileFlags = value; }
		}
	
		/// <summary>
		/// Sets the XSLT Filename
		/// </summary>
		[LocalizedCategory("LC_File URLs"),
			LocalizedDescription("LD_UltraWebTree_P_XslFile"),
			Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)),
			DefaultValue("")]
		public string XslFile
		{
			get { return xslFile; }
			set { xslFile = value; }
		}

		[LocalizedCategory("LC_JavaScript_Files"),
			LocalizedDescription("LD_UltraWebTree_P_JavaScriptFilename"),
			DefaultValueAttribute("/ig_common/20051/scripts/ig_webtree.js")]
		public string JavaScriptFilename
		{
			get { return this.rp.TreeProps.JavaScriptFileName; }
			set 
			{
				// Two specific paths are replaced with the default script path. Any other value,
				// including null, is stored as given.
				if (value == "/ig_scripts2/ig_webtree2.js" || value == "/ig_common/WebNavigator3/ig_webtree.js")
				{
					this.rp.TreeProps.JavaScriptFileName = "/ig_common/20051/scripts/ig_webtree.js";
				}
				else
				{
					this.rp.TreeProps.JavaScriptFileName = value;
				}
			}
		}

		[LocalizedCategory("LC_JavaScript_Files"),
			LocalizedDescription("LD_UltraWebTree_P_JavaScriptFileNameCommon"),
			DefaultValueAttribute("/ig_common/20051/scripts/ig_shared.js"),
			Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		public string JavaScriptFileNameCommon
		{
			get { return this.rp.JavaScriptFileNameCommon; }
			set { this.rp.JavaScriptFileNameCommon = value; }
		}

		/// <summary>
		/// Indicates the Browser Target Either - Auto, Up Level and DownLevel
		/// </summary>
		[LocalizedCategory("LC_Behavior"),
			LocalizedDescription("LD_UltraWebTree_P_BrowserTarget"),
			DefaultValue(typeof(BrowserTarget), "Auto")]
		public BrowserTarget BrowserTarget
		{
			// Stored in rp's project properties. getRenderer reads it to choose the down-level,
			// up-level or automatic path.
			get { return this.rp.ProjectProps.BrowserTarget; }
			set { this.rp.ProjectProps.BrowserTarget = value; }
		}

		/// <summary>
		/// Sets the number of pixels that Child nodes are indented.
		/// </summary>
		[LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebTree_P_Indentation")]
		public int Indentation
		{
			get { return this.rp.Indentation; }
			set { this.rp.Indentation = value; }
		}

		/// <summary>
		/// Sets the type of applications used by your end users
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
			Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset.")]
		public void SetStylePresets(WebTreeStylePresets preset, bool resetStyles)
		{
			// Styles are reset first when asked. The preset values are then compared one at a
			// time, so an unrecognized preset applies nothing beyond the optional reset.
			if (resetStyles)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.ResetTreeStyles(rp);

			rp.webTree = this;
			if (preset == WebTreeStylePresets.StandardTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoStandardTree(rp);
			if (preset == WebTreeStylePresets.ClassicTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoClassicTree(rp);
			if (preset == WebTreeStylePresets.MSDNTree)
				Infragistics.WebUI.UltraWebNavigator.Design.PresetMethods.DoMSDNTree(rp);
		}
		//---------------
		public void InitializeDefaultStyles()
		{
			// Delegates to rp, which fills in its own default tree styles.
			rp.InitializeDefaultTreeStyles();
		}

		/// <summary>
		/// A method that clears all the tree's nodes
		/// </summary>
		public void ClearAll()
		{
			// Removes only the nodes. Styles, levels and the control style stay, unlike with
			// Reset.
			rp.Nodes.Clear();
		}

		/// <summary>
		/// Resets the control to its default naked state -- all levels, styles and nodes removed
		/// and control reverts to the first and second level defaults it started with.
		/// </summary>
		public void Reset()
		{
			((System.Web.UI.WebControls.Style)this.rp.Style).Reset();
			// The control style is reset first, then nodes, styles and levels are cleared. Scalar
			// settings held in rp, such as image names and behavior flags, are left unchanged.
			this.Nodes.Clear();
			this.Styles.Clear();
			this.Levels.Clear();
		}

		/// <summary>
		/// All the nodes in TreeRenderer will be expanded.
		/// </summary>
		public void ExpandAll()
		{
			// Expands every node, starting from the root collection.
			this.expandChildren(this.Nodes);
		}
		//---------------
		private void expandChildren(Nodes nodes)
		{
			// The node count is read once before the loop. The FirstNode check stops the recursion
			// at leaves, so recursion depth equals tree depth.
			for (int i = 0, count = nodes.Count; i < count; i++)
			{
				Node node = nodes[i];
				node.Expanded = true;
				if (node.FirstNode != null)
				{
					this.expandChildren(node.Nodes);
				}
			}
		}
		//---------------------------------------
		/// <summary>
		/// All the nodes in TreeRenderer will be collapsed.
		/// </summary>
		public void CollapseAll()
		{
			// Collapses every node at every depth. RaisePostBackEvent relies on this for
			// single-branch expansion.
			collapseChildren(this.Nodes);
		}
		//---------------
		private void collapseChildren(Nodes nodes)
		{
			for (int i = 0, count = nodes.Count; i < count; i++)
			{
				Node node = nodes[i];
				node.Expanded = false;
				if (node.FirstNode != null)
				{
					this.collapseChildren(node.Nodes);
				}
			}

		}

		/// <summary>
		/// Find the node containing a specific text. When it finds the specific node,
		/// its returns the node object.
		/// </summary>
		/// <param name="text">provide a specific text</param>
		/// <param name="caseSensitive">indicate that the text provided is case-sensitive or not</param>
		/// <returns>node</returns>
		public Node Find(string text, bool caseSensitive)
		{
			// Searches from the start of the tree by text only, with no tag and no start node.
			return this.Nodes.Search(text, null,null, caseSensitive);
		}
		//---------------
		/// <summary>
		/// Find the node based on a specific data object which was already assigned to
		/// this node.
		/// </summary>
		/// <param name="dataTag">data Object</param>
		/// <returns>returns the node item containing the specific data object</returns>
		public Node Find(object dataTag)
		{
			// Searches by the tag object instead of by text.
			return this.Nodes.Search(null, dataTag, null, false);
		}
		
		/// <summary>
		/// Find the next node containing a specific text. When it finds the specific node,
		/// its returns the node object.
		/// </summary>
		/// <param name="startAfterNode">Node on which to start the search.</param>
		/// <param name="text">provide a specific text</param>
		/// <param name="caseSensitive">indicate that the text provided is case-sensitive or not</param>
		/// <returns>node</returns>
		public Node FindNext(Node startAfterNode, string text, bool caseSensitive)
		{
			// Passing startAfterNode makes Search resume after that node instead of at the root,
			// so repeated calls can walk through every match.
			return this.Nodes.Search(text, null,startAfterNode, caseSensitive);
		}
		//---------------
		/// <summary>
		/// Find the next node based on a specific data object which was already assigned to
		/// this node.
		/// </summary>
		/// <param name="startAfterNode">Node on which to start the search.</param>
		/// <param name="dataTag">data Object</param>
		/// <returns>returns the node item containing the specific data object</returns>
		public Node FindNext(Node startAfterNode, object dataTag)
		{
			return this.Nodes.Search(null, dataTag, startAfterNode, false);
		}
		//---------------
		public System.Collections.IEnumerator GetEnumerator()
		{
			// A public GetEnumerator lets foreach walk the tree through NodeEnumerator, even
			// though the class does not declare IEnumerable. CheckedNodes uses this.
			return new NodeEnumerator(this);
		}
		//---------------
		public Node FindByTargetURL(string Url, bool CaseSensitive)
		{
			// Matches on each node's target URL rather than on its text.
			return this.Nodes.SearchByTargetURL(Url, null, CaseSensitive);
		}

		//-------------------------------------------------------
		private NavRendererBase getRenderer()
		{
			// detect for the design time functionlaity here goes
			if (this.Site != null && this.Site.DesignMode)
			{
				// In a designer the DHTML renderer is always used and the browser is ignored,
				// because the design surface may not have a live request.
				renderer = new RenderDhtmlTree(rp);
				return renderer;
			}

			// The browser name and version come from the request's browser capabilities. The
			// version is split on dots so that its major part can be parsed in automatic mode.
			string browser = this.Page.Request.Browser.Browser;
			string version = this.Page.Request.Browser.Version;
			string [] appendix = version.Split(new char[]{'.'});
			// Forced down-level: rp.Browser becomes "Nav4", and WebTreeTarget chooses between the
			// Tree50 down-level renderer and the classic renderer.
			if (this.BrowserTarget == Infragistics.WebUI.UltraWebNavigator.BrowserTarget.DownLevel)
			{
				rp.Browser = "Nav4";

				if (this.WebTreeTarget == Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.Tree50)
				{
					renderer = new RenderDownLevelTree(rp);
				}
				else
				{
					renderer = new RenderDownLevelClassicTree( rp );
				}
			}
			else if (this.BrowserTarget == Infragistics.WebUI.UltraWebNavigator.BrowserTarget.UpLevel)
			{
				// Forced up-level always uses the DHTML renderer. Only the second named browser
				// also sets rp.Browser to "Nav6".
				renderer = new RenderDhtmlTree(rp);
				if (browser == "Netscape")
				{
					rp.Browser = "Nav6";
				}
			}
			else
			{
				// here we have to dance to auto
				int convertedNumber = 0;
				// Automatic mode parses the major version. For example, version "5.5" splits into
				// "5" and "5", giving 5, which is above 4, so DHTML is used; "4.0" gives 4, which
				// takes the down-level branch.
				try
				{
					if (appendix.Length > 0)
						convertedNumber = Convert.ToInt32(appendix[0]);
				}
				catch(InvalidCastException)
				{
				}
				// For the first named browser, a major version above 4 gets DHTML and leaves
				// rp.Browser unchanged. Otherwise a down-level renderer is used and rp.Browser
				// becomes "Nav4".
				if (browser == "IE")
				{
					if (convertedNumber > 4)
					{
						renderer = new RenderDhtmlTree(rp);
					}// next, down level tree
					else
					{
						if (this.WebTreeTarget == Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.Tree50)
						{
							renderer = new RenderDownLevelTree(rp);
						} // next, Classic Tree
						else
						{
							renderer = new RenderDownLevelClassicTree( rp ); 
						}
						rp.Browser = "Nav4";
					}
				}
				else if (browser == "Netscape")
				{
					// For the second named browser, rp.Browser is set to "Nav6" or "Nav4" to match
					// the renderer chosen by the same version test.
					if (convertedNumber > 4)
					{
						rp.Browser = "Nav6";
						renderer = new RenderDhtmlTree(rp);
					}
					else
					{
						rp.Browser = "Nav4";
						if (this.WebTreeTarget == Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.Tree50)
						{
							renderer = new RenderDownLevelTree(rp);
						} // next, Classic Tree
						else
						{
							renderer = new RenderDownLevelClassicTree( rp ); 
						}
						rp.Browser = "Nav4";
					}
				}
				else
				{
					// Any other browser always gets a down-level renderer chosen by WebTreeTarget,
					// and rp.Browser is not changed.
					if (this.WebTreeTarget == Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.Tree50)
					{
						renderer = new RenderDownLevelTree(rp);
					} // next, Classic Tree
					else
					{
						renderer = new RenderDownLevelClassicTree( rp ); 
					}
				}
			} // end auto
			// The caller stores the result in the renderer field, so outside a designer the choice
			// is made once per control instance.
			return renderer;
		}
		
		//---------------
		private void PreRenderTree(object sender, EventArgs e)
		{
			// rp.Name is the UniqueID with colons and underscores removed; for example,
			// "form1:tree_1" becomes "form1tree1". It prefixes client element ids and the script
			// block keys below.
			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace( ":", "" );
			rp.Name = rp.Name.Replace( "_", "" );
			rp.UniqueID = this.UniqueID;
			rp.webTree = this;
			rp.owner = this;
			// Outside a designer the renderer is chosen once. A change to BrowserTarget after this
			// point does not pick a different renderer for this instance.
			if (renderer == null)
			{
				renderer = getRenderer();
			}

			// With AutoPostBack on, every client action posts back. Handlers do not need to be
			// attached.
			if (AutoPostBack)
			{
				rp.FireNodeDroppedEvent = true;
				rp.FireNodeChangedEvent = true;
				rp.FireNodeClickedEvent = true;
				rp.FireNodeExpandedEvent = true;
				rp.FireNodeCollapsedEvent = true;
				rp.FireNodeCollapsedEvent = true;
				rp.FireNodeCheckedEvent = true;
				rp.FireDemandLoadEvent = true;
			}
			else
			{
				// Otherwise most actions post back only when a handler is attached and the
				// matching AutoPostBackFlags bit is set. Click, selection change and demand load
				// need only a handler.
				if (nodeDroppedEvent != null && AutoPostBackFlags.NodeDropped)
					rp.FireNodeDroppedEvent = true;
				else
					rp.FireNodeDroppedEvent = false;
				if (nodeChangedEvent != null && AutoPostBackFlags.NodeChanged)
					rp.FireNodeChangedEvent = true;
				else
					rp.FireNodeChangedEvent = false;
				if (nodeClickedEvent != null)
					rp.FireNodeClickedEvent = true;
				else
					rp.FireNodeClickedEvent = false;
				if (nodeExpandedEvent != null && AutoPostBackFlags.NodeExpanded)
					rp.FireNodeExpandedEvent = true;
				else
					rp.FireNodeExpandedEvent = false;
				if (nodeCollapsedEvent != null && AutoPostBackFlags.NodeCollapsed)
					rp.FireNodeCollapsedEvent = true;
				else
					rp.FireNodeCollapsedEvent = false;
				if (nodeSelectionChangedEvent != null)
					rp.FireNodeSelectionChangedEvent = true;
				else
					rp.FireNodeSelectionChangedEvent = false;
				if (nodeCheckedEvent != null && AutoPostBackFlags.NodeChecked)
					rp.FireNodeCheckedEvent = true;
				else
					rp.FireNodeCheckedEvent = false;
				if (demandLoadEvent != null)
					rp.FireDemandLoadEvent = true;
				else
					rp.FireDemandLoadEvent = false;
			}

			// These calls make the page call LoadPostData on every postback and route
			// RaisePostBackEvent to this control, even when it is not the named event target.
			this.Page.RegisterRequiresRaiseEvent(this);
			this.Page.RegisterRequiresPostBack(this);
			// The shared script is registered before the tree script. The tree script include
			// falls back to the default path when JavaScriptFilename is not usable.
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this.Page, rp.JavaScriptFileNameCommon);

			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
				JavaScriptFileNameDefault, 
				string.Empty,
				this.JavaScriptFilename, 
				"ig_webtree.js", 
				this, 
				"IGWebTreeScript");

			if (rp.ScrollTop > 0)
			{
				// The scroll script is emitted only when no specific node was asked for through
				// ScrollNodeIntoView. The key includes rp.Name, so each tree on a page gets its
				// own script.
				if (rp.scrollNode == null)
				{
					string scrollScript = "\r\n\t<script language=javascript>\r\n";
					scrollScript += "\tigtree_getElementById('T_" + rp.Name + "').scrollTop=" + rp.ScrollTop.ToString() + ";";
					scrollScript += "\tdocument.all['T_" + rp.Name + "'].scrollTop=" + rp.ScrollTop.ToString() + ";";
					scrollScript += "\r\n\t</script>";
					this.Page.RegisterStartupScript(rp.Name + "_scroll", scrollScript);
				}
			}
			// Asking for a post-back reference makes the page include its standard post-back
			// script, which the client tree needs in order to post back.
			string pb = this.Page.GetPostBackEventReference(this);

			string jsScript = renderer.RenderGeneralJavaScript();
			// The general script uses a fixed key, so it is registered once per page however many
			// trees the page holds.
			this.Page.RegisterClientScriptBlock("IGServerTreeJS", jsScript);
			if (this.Expandable)
			{
				// Expands every ancestor of the selected node by walking Owner until it is null.
				// This runs before the style and tree scripts are built, so the selection is shown
				// open.
				Node selectedNode = this.SelectedNode;
				if (selectedNode != null)
				{
					selectedNode = ((Node)selectedNode.Owner);
					while (selectedNode != null)
					{
						selectedNode.Expanded = true;
						selectedNode = ((Node)selectedNode.Owner);
					}
				}
			}
			string classes = renderer.RenderStyleClasses();
			// The style and tree-specific scripts are keyed by rp.Name, so two trees on one page
			// do not overwrite each other.
			this.Page.RegisterClientScriptBlock("IGSTree_" + rp.Name, classes);
			string js = renderer.RenderSpecificJavaScript();
			this.Page.RegisterClientScriptBlock(rp.Name + "JavaScript", js);
		}

		/// <summary>
		/// Render the UltraWebTree HTML
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter output)
		{
			// A new client-machine description is built on every Render from this control.
			rp.Client = new Infragistics.Shared.ClientMachine(this);

			if (this.Site != null)
			{
				if (this.Site.DesignMode)
				{
					rp.DesignMode = true;
				}
			}
			rp.UniqueID = this.UniqueID;
			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace( ":", "" );
			rp.Name = rp.Name.Replace( "_", "" );
			rp.owner = this;
			// In a designer the renderer is rebuilt on every render, so property changes made in
			// the designer show up at once.
			if (renderer == null || rp.DesignMode == true /* added for the design time refresh of the property */)
			{
				renderer = getRenderer();
			}
			// The renderer reads only rp, so the cursor, enabled and visible state, view-state
			// setting and position styles are copied in just before rendering.
			rp.Style.Cursor = this.Cursor;
			rp.Enabled = this.Enabled;
			rp.Visible = this.Visible;
			rp.enableViewState = this.EnableViewState;
			// These are null when the control has no such inline CSS attribute.
			rp.Left = this.Attributes.CssStyle["LEFT"];
			rp.Top = this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];
			
			renderer.Render(output);
		}

		protected override void TrackViewState()
		{
			// Base tracking starts first, then rp tracking, so changes to rp after this point are
			// recorded in view state.
			base.TrackViewState();
			((IStateManager)rp).TrackViewState();
		}

		protected override object SaveViewState()
		{
			// The selected node's id is written into ViewState before base.SaveViewState runs, so
			// it is carried in the base state slot.
			if (this.SelectedNode != null)
			{
				string wID = this.SelectedNode.GetIdString();
				ViewState["SelectedNode"] = wID;
			}
			else
			{
				ViewState["SelectedNode"] = null;
			}
			object baseState = base.SaveViewState();
			object rprops = ((IStateManager)rp).SaveViewState();

			// Returns null when neither part has anything to save. Otherwise it returns a two-slot
			// array, the shape LoadViewState requires.
			if (baseState != null || rprops != null)
			{
				object[] state = new object[2];
				state[0] = baseState;
				state[1] = rprops;
				return state;
			}
			return null;
		}

		protected override void LoadViewState(object savedState)
		{
			object baseState = null, rpState = null;
			object[] state = null;

			if (null != savedState) 
			{
				state = (object[])savedState;
				// Any saved state that is not exactly two elements is rejected with an
				// ArgumentException.
				if (state.Length != 2)
				{
					throw new ArgumentException(SR.GetString("InvalidViewState"));
				}

				baseState = state[0];
			}
			// The base state is loaded even when savedState is null, with a null argument.
			base.LoadViewState(baseState);

			if (null != state) 
			{
				// rp is restored before the node collection is linked and the selection is
				// resolved, because both read rp.Nodes.
				if (null != state[1])
					((IStateManager)rp).LoadViewState(state[1]);
			}

			// After restore, rp's node collection is linked to this control again and dataBinding
			// is pointed at the current rp.
			this.rp.Nodes.setControl(this);
			dataBinding.rp = this.rp;

			object o = this.ViewState["SelectedNode"];

			if (o != null) 
			{
				string s = (string)o;
				if (s != null && s.Length > 0)
				{
					// The id is resolved against the restored nodes. For example, "x_2_1" selects
					// the first child of the second root node.
					Node node = this.GetNodeFromId(s);
					this.SelectedNode = node;
				}
			}
		}

		public override void DataBind()
		{
			// perform an xml parse of the data file if filel url has
			// the necessary information by calling uifile loads (an xml parser)

			// first call dataBind for the base class

			base.DataBind();

			// The base DataBind has already run. Loading from a file comes before binding a data
			// source, so nodes bound from DataSource are added after the file's nodes.
			if (fileUrl != null && fileUrl.Length > 0)
			{
				// In a designer the file is not read, and DataBind returns before DataSource is
				// bound.
				if (this.Page.Site != null && this.Page.Site.DesignMode)
					return;

				if (xslFile != null && xslFile.Length > 0)
				{
					// This path clears all existing nodes before the transformed data is loaded.
					TransformXmlFileIn(fileUrl, xslFile);
				}
				else
				{
					// ItemsOnly reads data only, StylesOnly reads styles only, and StylesAndItems
					// reads both.
					if (fileFlags == FileFlags.ItemsOnly)
						ReadXmlFile(fileUrl,true, false);
					if (fileFlags == FileFlags.StylesOnly)
						ReadXmlFile(fileUrl,false, true);
					if (fileFlags == FileFlags.StylesAndItems)
						ReadXmlFile(fileUrl,true, true);
				}
			}
			// read and load the data
			if (DataSource != null)
			{
				// if data is of type dataSet
				if (DataSource is System.Data.DataSet)
				{
					// A DataSet needs DataMember to name one of its tables; otherwise a
					// DataException is thrown.
					if (DataMember == null || DataMember.Length == 0)
					{
						throw new System.Data.DataException(SR.GetString("LE_V2_Exception_3"));
					}
					System.Data.DataSet tempDataSet = (System.Data.DataSet)DataSource;
					// The named table's DefaultView is bound together with expandList, so nodes
					// the client expanded can be marked expanded during binding.
					System.Data.DataView tempDataView = tempDataSet.Tables[DataMember].DefaultView;
					// how to implement binding from Data set to the Node structure -- easy trick.
					// just call the binding for the easy Ienumerable interface by replacing
					// source object with DataView object which implements IEnumerable
					dataBinding.DataBind(tempDataView, DataMember, rp.Nodes, expandList);
				}// check to see if datasource is enumerable
				else if (DataSource is System.Collections.IEnumerable)
				{
					System.Collections.IEnumerable iEnumerable = (System.Collections.IEnumerable) DataSource;
					// Any other enumerable is bound without an expand list. A source that is
					// neither a DataSet nor enumerable binds nothing.
					dataBinding.DataBind(iEnumerable, DataMember, rp.Nodes);
				}
				if (this.bDeferPostDataProcessing)
				{
					// Post data that was put off because no nodes existed is applied now. The
					// deferral flag is still true at this point, so ProcessPostData also raises
					// the queued events.
					ProcessPostData(this.xmlPostDataNode);
				}
				// The deferral flag is cleared only when DataSource is set. A bind from a file
				// alone leaves it as it was.
				this.bDeferPostDataProcessing = false;
			}
		}
		
		/// <summary>
		/// Sets the name of the member to bind to
		/// </summary>
		[DefaultValue(null),
			LocalizedDescription("LD_UltraWebTree_P_DataMember"),
			LocalizedCategory("LC_Data"),
			Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(UITypeEditor)),
			System.ComponentModel.Browsable(false)]
		public string DataMember
		{
			get { return dataMember; }
			// Null becomes an empty string, so the DataSet check in DataBind treats both the same
			// way.
			set { dataMember = value == null ? "" : value; }
		}

		/// <summary>
		/// Sets the implementation of the data source that supplies binding type data
		/// </summary>
		[ DefaultValue(null),
			System.ComponentModel.Browsable(false),
			LocalizedCategory("LC_Data"),
			LocalizedDescription("LD_UltraWebTree_P_DataSource")]
		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		#region Serialization Methods

		/// <summary>
		/// Populate the UltraWebTree from an XML file
		/// </summary>
		public void ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			string pathName = "";

			// File names are resolved against the application's physical root from the server
			// variables. If filename is already rooted, Path.Combine returns it unchanged.
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			pathName = System.IO.Path.Combine(rootDir, filename);
			try
			{
				XmlTextReader xmlReader = new XmlTextReader(pathName);
				ReadXmlText(xmlReader, bReadData, bReadStyles);
				((XmlReader)xmlReader).Close();
			}
			catch(Exception e)
			{
				// Outside a designer, a failure surfaces as a plain Exception that carries only
				// the original message. In a designer the failure is swallowed so the design
				// surface still renders.
				if (this.Page.Site == null || this.Page.Site.DesignMode == false)
					throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Populate the UltraWebTree from an XML string
		/// </summary>
		public void ReadXmlString(string xmlString, bool bReadData, bool bReadStyles)
		{
			// Throws the parser's XmlException when the string is not well-formed XML.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(xmlString);
			this.ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}

		/// <summary>
		/// Populate the UltraWebTree from an XML text stream
		/// </summary>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			// Returns the node count reported by ReadXmlDoc. The reader is not closed here; the
			// caller owns it.
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlReader);
			int nodesRead = this.ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
			return nodesRead;
		}

		/// <summary>
		/// Populate the UltraWebTree from an XML Document
		/// </summary>
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			// A new reader object fills rp and the project properties, then returns how many nodes
			// it read.
			XmlRead xmlRead1 = new XmlRead();
			int nodesRead = xmlRead1.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, rp.projectProps, rp);
			return nodesRead;
		}

		/// <summary>
		/// Reads in an XML File and then transforms the data given an XSLT file
		/// </summary>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// Clears the nodes first, then transforms the data file with the stylesheet. Both
			// paths are combined with the application root.
			this.Nodes.Clear();
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			XmlRead xmlRead1 = new XmlRead();
			xmlRead1.TransformXmlDocIn(System.IO.Path.Combine(rootDir, xslFile), System.IO.Path.Combine(rootDir, dataUrl), rp.projectProps, rp);
		}

		/// <summary>
		/// Save the UltraWebTree to an XML File
		/// </summary>
		public void WriteXmlFile(string fileName, bool bWriteData, bool bWriteStyles)
		{
			// The process's current directory is switched to the application root so that a
			// relative fileName is created there, then switched back after writing.
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			string curDir = System.IO.Directory.GetCurrentDirectory();
			System.IO.Directory.SetCurrentDirectory(rootDir);
			XmlTextWriter xmlWriter = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
			this.WriteXmlText(xmlWriter, bWriteData, bWriteStyles);
			System.IO.Directory.SetCurrentDirectory(curDir);
			((XmlWriter)xmlWriter).Close();
		}

		/// <summary>
		/// Save the UltraWebTree to an XML String
		/// </summary>
		public string WriteXmlString(bool bWriteData, bool bWriteStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();
			this.WriteXmlDoc(xmlDoc, bWriteData, bWriteStyles);
			// Builds a new document and returns its outer XML as a string.
			return xmlDoc.OuterXml;
		}

		
		/// <summary>
		/// Save the UltraWebTree to an XML Text Stream
		/// </summary>
		public void WriteXmlText(XmlTextWriter xmlWriter, bool bWriteData, bool bWriteStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();
			WriteXmlDoc(xmlDoc, bWriteData, bWriteStyles);
			// Writes into the caller's writer and does not flush or close it.
			xmlDoc.WriteTo(xmlWriter);
		}

		/// <summary>
		/// Save the UltraWebTree to an XML Document
		/// </summary>
		public void WriteXmlDoc(XmlDocument xmlDoc, bool bWriteData, bool bWriteStyles)
		{
			// Makes sure rp.Name is set before writing. Here only colons are removed from
			// UniqueID, and "Unknown" is used when there is no page.
			if (rp.Name == null || rp.Name.Length == 0)
			{
				if (this.Page != null)
				{
					rp.Name = this.UniqueID.Replace( ":", "" );
				}
				else
				{
					rp.Name = "Unknown";
				}
			}

			XmlWrite xmlWrite1 = new XmlWrite();
			xmlWrite1.WriteXmlDoc(bWriteData, bWriteStyles, xmlDoc, rp.projectProps, rp);
		}

		#endregion Serialization Methods
		#region Event Definitions

		/// <summary>
		/// OnDemandLoad event is generated when node expand button is pressed. When the LoadOnDemand mode is 'Manual', you'll need to load
		/// the child nodes by creating a new Node and adding it to the clicked node. When LoadOnDemand mode is 'Automatic' then the
		/// tree automatically renders the xml data stream referenced by the OnDemand url. Unless specified the OnDemand url equals to the default data source specified
		/// by the control (see SourceUrl)
		/// </summary>
		public event DemandLoadEventHandler DemandLoad
		{
			// Each event stores its handlers in a private delegate field. PreRenderTree checks
			// those fields, so attaching a handler can switch on post-backs for that action.
			add
				{
					demandLoadEvent += value;
				}
			remove
				{
					demandLoadEvent -= value;
				}
		}

		/// <summary>
		/// NodeClicked event is generated when a node is clicked.
		/// </summary>
		public event NodeClickedEventHandler NodeClicked
		{
			add
			{
				nodeClickedEvent += value;
			}
			remove
			{
				nodeClickedEvent -= value;
			}
		}
		/// <summary>
		/// NodeExpand event is generated when node is expanded.
		/// </summary>
		public event NodeExpandedEventHandler NodeExpanded
		{
			add
				{
					nodeExpandedEvent += value;
				}
			remove
				{
					nodeExpandedEvent -= value;
				}
		}
		/// <summary>
		/// NodeCollapse event is generated when node is collapsed.
		/// </summary>
		public event NodeCollapsedEventHandler NodeCollapsed
		{
			add
				{
					nodeCollapsedEvent += value;
				}
			remove
				{
					nodeCollapsedEvent -= value;
				}
		}
		/// <summary>
		/// NodeChanged event is generated when a node text is changed in the edit mode.
		/// </summary>
		public event NodeChangedEventHandler NodeChanged
		{
			add
				{
					nodeChangedEvent += value;
				}
			remove
				{
					nodeChangedEvent -= value;
				}
		}
		/// <summary>
		/// NodeBound event occurs after data is bound to the Xml Node object
		/// </summary>
		public event Infragistics.WebUI.UltraWebNavigator.NodeBoundEventHandler NodeBound
		{
			add
				{
					nodeBoundEvent += value;
				}
			remove
				{
					nodeBoundEvent -= value;
				}
		}

		public event NodeSelectionChangeEventHandler NodeSelectionChanged
		{
			add   { nodeSelectionChangedEvent += value; }
			remove{ nodeSelectionChangedEvent -= value; }
		}
		/// <summary>
		/// NodeDropped event is generated when a node is dropped
		/// </summary>
		public event NodeDroppedEventHandler NodeDropped
		{
			add   { nodeDroppedEvent += value; }
			remove{ nodeDroppedEvent -= value; }
		}
		/// <summary>
		/// NodeAdded event is generated when a node is Added through Nodes.Add() call
		/// </summary>
		public event NodeAddedEventHandler NodeAdded 
		{
			add   { nodeAddedEvent += value; }
			remove{ nodeAddedEvent -= value; }
		}
		/// <summary>
		/// NodeRemove event is generated when a node is removed through Nodes.Remove() call
		/// </summary>
		public event NodeRemovedEventHandler NodeRemoved
		{
			add   { nodeRemovedEvent += value; }
			remove{ nodeRemovedEvent -= value; }
		}
		/// <summary>
		/// NodeChecked event is generated a node is checked
		/// </summary>
		public event NodeCheckedEventHandler NodeChecked
		{
			add	  { nodeCheckedEvent += value; }
			remove{ nodeCheckedEvent -= value; }
		}
		#endregion Event Definitions
		#region event invokers

		/// <summary>
		/// Call this function to bring a particular node relative top location to virtual location "0"
		/// </summary>
		public void ScrollNodeIntoView(Node node)
		{
			// Only stores the node in rp for the renderer. A non-null scroll node also stops
			// PreRenderTree from writing the ScrollTopPos script.
			rp.scrollNode = node;
		}

		/// <summary>
		/// Finds the node from the server name
		/// </summary>
		/// <param name="address">the id if the node on the client</param>
		/// <returns>the node from the servers node collection</returns>
		public Node GetNodeFromId(string address)
		{
			// The id is split on underscores and the first segment is ignored; each later segment
			// is a one-based index into the current collection. For example, "x_2_3" gives root
			// node 2 and then its child 3. An id with no underscore returns null.
			string[] buffer = address.Split(new char[] {'_'});
			int count = buffer.Length;
			Nodes tempNodes = this.Nodes;
			Node returnNode = null;
			for (int i = 1; i < count; i++)
			{
				// Convert.ToInt16 throws on a segment that is not a number, so a malformed id
				// raises an exception rather than returning null.
				int index = Convert.ToInt16(buffer[i]) - 1;
				// A segment of "0" or below gives a negative index, and the lookup returns null.
				if (index < 0)
					return null;
				if (index > tempNodes.Count)
					return null;
				returnNode = tempNodes[index];
				if (returnNode == null)
					return null;
				tempNodes = returnNode.Nodes;
			}
			return returnNode;
		}

		/// <summary>
		/// Called when a client post back element targets the server(Node Click / Expand / Collapse)
		/// </summary>
		/// <param name="eventArgument"></param>
		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument has the form "nodeId:Command", optionally followed by more
			// colon-separated parts. Anything shorter, or a node that does not resolve, is
			// ignored.
			if (eventArgument == null)
			{
				return;
			}
			string [] buffer = eventArgument.Split(new char[] {':'});
			if (buffer == null)
			{
				return;
			}
			if (buffer.Length < 2)
			{
				return;
			}
			Node node = GetNodeFromId(buffer[0]);
			if (node == null)
				return;

			// "Edit" does nothing here; text edits arrive through the posted client state instead.
			if (buffer[1] == "Edit")
				return;
			else if (buffer[1] == "Clicked")
			{
				// A click selects the node before NodeClicked is raised, so handlers see the new
				// SelectedNode.
				this.SelectedNode = node;
				this.OnNodeClicked(node);
				return;
			}
			else if (buffer[1] == "Expand")
			{
				// With SingleBranchExpand, the whole tree is collapsed and the ancestors are
				// expanded again before the target itself is expanded. This leaves only one open
				// branch.
				if (this.SingleBranchExpand == true)
				{
					this.CollapseAll();
					Node topNode = node.Parent;
					while (topNode != null)
					{
						topNode.Expanded = true;
						topNode = topNode.Parent;
					}
				}
				node.Expanded = true;
				OnNodeExpand(node);
				return;
			}
			else if (buffer[1] == "Collapse")
			{
				// If the selected node is inside the branch being collapsed, the selection moves
				// to the collapsing node and NodeClicked is raised for it. The node is then
				// collapsed.
				Node sNode = this.SelectedNode;
				if (sNode != null)
				{
					sNode = ((Node) sNode.Owner);
					while (sNode != null)
					{
						if (sNode == node)
						{
							this.SelectedNode = node;
							this.OnNodeClicked(node);
						}
						sNode = ((Node) sNode.Owner);
					}
				}
				node.Expanded = false;
				OnNodeCollapse(node);
				return;
			}
			else if (buffer[1] == "Checked")
			{
				// The Checked value from before the change is passed along, so handlers can
				// compare old and new.
				bool oldChecked = node.Checked;
				node.Checked = true;
				OnNodeChecked(node, oldChecked);
				return;
			}
			else if (buffer[1] == "Unchecked")
			{
				bool oldChecked = node.Checked;
				node.Checked = false;
				OnNodeChecked(node, oldChecked);
				return;
			}
			else if (buffer[1] == "DemandLoad")
			{
				// Single-branch handling is the same as for Expand, except that the target is
				// expanded inside this block.
				if (this.SingleBranchExpand == true &&  node != null)
				{
					this.CollapseAll();
					node.Expanded = true;
					Node topNode = node.Parent;
					while (topNode != null)
					{
						topNode.Expanded = true;
						topNode = topNode.Parent;
					}
				}

				// Only Manual mode raises DemandLoad here. In Automatic mode the expand list
				// gathered in LoadPostData feeds DataBind instead.
				if (this.rp.LoadOnDemand == LoadOnDemand.Manual)
				{
					OnDemandLoad(node);
					return;
				}
			}
			else if (buffer[1] == "Dropped")
			{
				// The third part is the drag source name and the fourth is URL-decoded node data.
				// For example, "x_2:Dropped:src:a%20b" gives node data "a b".
				string sourceName = buffer[2];
				string nodeData   = System.Web.HttpUtility.UrlDecode(buffer[3]);
				OnNodeDropped(node, sourceName, nodeData);
			}
		}
		
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{
			// The client state arrives in a form field named with UniqueID. An empty or missing
			// value means no state, and false is returned so no change event follows.
			this._value = values[this.UniqueID];
			if (_value == null || _value.Length == 0) 
			{
				return false;
			}
			XmlDocument doc = new XmlDocument();
			// With no resolver, external entities and DTDs in the posted XML are not fetched.
			doc.XmlResolver = null;
			try
			{
				// The value is URL-decoded with the system default encoding and trimmed before
				// parsing. A parse failure surfaces as a plain Exception with the parser's
				// message.
				doc.LoadXml(HttpUtility.UrlDecode(this._value, System.Text.Encoding.Default).Trim());
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			if (!doc.HasChildNodes)
				return false;
			xmlPostDataNode = doc;
			// In Automatic mode the expanded node ids are collected before any binding, so a later
			// DataBind can use them.
			if (this.LoadOnDemand == LoadOnDemand.Automatic)
			{
				this.ProcessLoadOnDemandData(xmlPostDataNode);
			}
			this.bDeferPostDataProcessing = false;
			// With view state on, or with nodes already declared in markup, the state is applied
			// now. Otherwise the work is put off until DataBind or RaisePostDataChangedEvent
			// builds the nodes.
			if (this.EnableViewState)
			{
				ProcessPostData(xmlPostDataNode);
			}
			else
			{
				if (this.Nodes.Count > 0)
				{
					ProcessPostData(xmlPostDataNode);
				}
				else
				{
					this.bDeferPostDataProcessing = true;
				}
			}
			// Returning true makes the page call RaisePostDataChangedEvent later, which raises the
			// queued events.
			return true;
		}

		private void ProcessLoadOnDemandData(XmlNode doc)
		{
			XmlNode child1 = doc.FirstChild;
			this.expandList = new ArrayList();
			// Expects the document's first child to be a WebTree element. Tree-level attributes
			// are applied to the control before the node list is scanned.
			if (child1.Name.Equals("WebTree"))
			{
				ClientStateXmlParser.ProcessXmlData(this, child1, this, true, this.eventList);
				child1 = child1.FirstChild;
				while (child1 != null)
				{
					if (child1.Name.Equals("Nodes"))
					{
						for (XmlNode nodeNode = child1.FirstChild; nodeNode != null; nodeNode = nodeNode.NextSibling)
						{
							this.GetNodeFromId(nodeNode.Name);
							foreach (XmlAttribute attribute in nodeNode.Attributes)
							{
								// Any node element that carries an Expanded attribute, whatever
								// its value, adds its element name, which is the node id, to the
								// expand list.
								if (attribute.Name == "Expanded")
								{
									string tempNodeId = nodeNode.Name;
									this.expandList.Add(tempNodeId);
								}
							}
						}
					}
					child1 = child1.NextSibling;
				}
			}
		}

		private void ProcessPostData(XmlNode doc)
		{
			XmlNode child1 = doc.FirstChild;
			// A new event queue is started for each run. Adds, removes, drops, selection and
			// attribute-driven events are queued in document order.
			this.eventList = new ArrayList();
			if (child1.Name.Equals("WebTree"))
			{
				Node n = null;
				ClientStateXmlParser.ProcessXmlData(this, child1, this, true, this.eventList);
				child1 = child1.FirstChild;
				while (child1 != null)
				{
					if (child1.Name.Equals("Nodes"))
					{
						XmlNode nodeNode = child1.FirstChild;
						while (nodeNode != null)
						{
							n = null;
							if (nodeNode.Attributes["Add"] != null)
							{
								// A node that was both added and removed on the client is skipped
								// entirely, with no node created and no event queued.
								if (nodeNode.Attributes["Remove"] != null)
								{
									nodeNode = nodeNode.NextSibling;
									continue;
								}
								n = new Node();
								int index = Convert.ToInt32( nodeNode.Attributes["Add"].Value );
								string tempNodeId = nodeNode.Name;
								// The parent id is the element name without its last segment; for
								// example, "x_1_4" gives parent "x_1". A name such as "x_4" gives
								// parent "x", which resolves to null, so the new node goes into
								// the root collection.
								int lastInd = tempNodeId.LastIndexOf('_');
								tempNodeId = tempNodeId.Substring(0, lastInd);
								string rem = nodeNode.Name.Substring(lastInd);
								Node parNode = this.GetNodeFromId(tempNodeId);
								// An Add value of -1 appends the node. Any other value inserts it
								// at that zero-based position.
								if (index == -1)
								{
									if (parNode == null)
									{
										this.Nodes.Add(n);
									}
									else
									{
										parNode.Nodes.Add(n);
									}
								}
								else
								{
									if (parNode == null)
									{
										this.Nodes.Insert(index, n);
									}
									else
									{
										parNode.Nodes.Insert(index, n);
									}
								}
								Pair addP = new Pair(EventType.AddNode, n);
								this.eventList.Add(addP);
							}
							else if (nodeNode.Attributes["Remove"] != null)
							{
								// The node is removed from its parent's collection, or from the
								// root when it has no parent. The event is queued even when the id
								// did not resolve, in which case its node is null.
								n = this.GetNodeFromId(nodeNode.Name);
								if (n != null)
								{
									if (n.Parent == null)
									{
										this.Nodes.Remove(n);
									}
									else
									{
										n.Parent.Nodes.Remove(n);
									}
								}
								Pair remP = new Pair(EventType.RemoveNode, n);
								this.eventList.Add(remP);
								// n is cleared so that no attributes are applied to a node that
								// was just removed.
								n = null;
							}
							else if (nodeNode.Attributes["Drop"] != null)
							{
								n = this.GetNodeFromId(nodeNode.Name);
								if (n != null)
								{
									// A dropped node records its optional nodeData attribute in a
									// Triplet, next to the node.
									XmlAttribute sourceNameAtt = nodeNode.Attributes["nodeData"];
									string nd = null;
									if (sourceNameAtt != null)
									{
										nd = sourceNameAtt.Value; 
									}
									Triplet dropP = new Triplet(EventType.DropNode, n, nd);
									this.eventList.Add(dropP);
								}
							}
							else
							{
								// An element with no Add, Remove or Drop marker names an existing
								// node whose attributes are to be updated.
								n = this.GetNodeFromId(nodeNode.Name);
							}
							if (n != null)
							{
								// The client's attribute changes are applied to the node, and any
								// events they imply are added to the same queue.
								ClientStateXmlParser.ProcessXmlData(this, nodeNode, n, true, this.eventList);
							}
							nodeNode = nodeNode.NextSibling;
						}
					}
					child1 = child1.NextSibling;
				}
				
				child1 = doc.FirstChild;
				// The root's SelectedNode attribute is handled last, so its selection event comes
				// after all node events.
				XmlAttribute selAttrib = child1.Attributes["SelectedNode"];
				if (selAttrib != null)
				{
					Node selNode = null;
					selNode = GetNodeFromId(selAttrib.Value);
					if (selNode != null)
					{
						this.SelectedNode = selNode;
						Pair selP = new Pair(EventType.SelectionChange, selNode);
						this.eventList.Add(selP);
					}
				}
			}
			// When this run was deferred and is now reached from DataBind, the events are raised
			// at once, because the page's own call to RaisePostDataChangedEvent has already
			// passed.
			if (this.bDeferPostDataProcessing)
			{
				this.bDeferPostDataProcessing = false;
				this.RaisePostDataChangedEvent();
			}
		}


		public virtual void RaisePostDataChangedEvent()
		{
			// In Manual mode, state that was put off and is still pending is applied here, before
			// the queue is read.
			if (this.LoadOnDemand == LoadOnDemand.Manual && this.bDeferPostDataProcessing && this.xmlPostDataNode != null)
			{
				this.bDeferPostDataProcessing = false;
				this.ProcessPostData(this.xmlPostDataNode);
			}

			if (eventList != null)
			{
				// Events are raised in the order they were queued. Pairs carry a type and a node,
				// and Triplets also carry extra data.
				foreach (object nodeEvent in eventList)
				{
					EventType et = EventType.None;
					Node node = null;
					object ud = null;
					if (nodeEvent is Pair)
					{
						Pair nodePair = (Pair)nodeEvent;
						et = (EventType)nodePair.First;
						node = (Node)nodePair.Second;
						ud = null;
					}
					else if (nodeEvent is Triplet)
					{
						Triplet nodeTrip = (Triplet)nodeEvent;
						et   = (EventType)nodeTrip.First;
						node = (Node)nodeTrip.Second;
						ud   = nodeTrip.Third;
					}

					switch (et)
					{
						case EventType.AddNode:
							this.OnNodeAdded(node);
							break;
						case EventType.RemoveNode:
							this.OnNodeRemoved(node);
							break;
						case EventType.SelectionChange:
							this.OnNodeSelectionChanged(node);
							break;
						case EventType.ExpandNode:
							this.OnNodeExpand(node);
							break;
						case EventType.CollapseNode:
							this.OnNodeCollapse(node);
							break;
						case EventType.EditNode:
							this.OnNodeChanged(node, (string)ud);
							break;
						case EventType.CheckNode:
							// Raises NodeChecked with the node's Checked value as it stands after
							// the client state was applied.
							bool oldChecked = node.Checked;
							this.OnNodeChecked(node, oldChecked);
							break;
						// Queued drops raise nothing here. NodeDropped is raised only through the
						// Dropped command in RaisePostBackEvent.
						case EventType.DropNode:
							break;
					} // switch
				} // foreach
			} // eventllist
		}
		
		/// <summary>
		/// Called when a DemandLoad event on the client has occurs.
		/// </summary>
		/// <param name="node"></param>
		public virtual void OnDemandLoad(Node node)
		{
			// Every On method raises its event with this control as sender, only when a handler is
			// attached. They are virtual, so an override that skips the base call stops the
			// handlers.
			if (this.demandLoadEvent != null) 
			{
				this.demandLoadEvent(this, new WebTreeNodeEventArgs(node));
			}
		}

		/// <summary>
		/// Called when a node is clicked. Attach your handler to this function as
		///  private void obj_NodeClicked(object sender, System.EventArgs e){ }
		/// </summary>
		public virtual void OnNodeClicked(Node node)
		{
			if (this.nodeClickedEvent != null) 
			{
				this.nodeClickedEvent(this, new WebTreeNodeEventArgs(node));
			}
		}
		
		/// <summary>
		/// Called when a node is expanded. Attach your handler to this function as
		/// private void _NodeExpanded(object sender, System.EventArgs e){ }
		/// </summary>
		public virtual void OnNodeExpand(Node node)
		{
			if (this.nodeExpandedEvent != null) 
			{
				this.nodeExpandedEvent(this, new WebTreeNodeEventArgs(node));
			}
		}
		
		/// <summary>
		/// Called when a node is collapsed. Attach your handler to this function as
		/// private void _NodeCollapsed(object sender, System.EventArgs e){ }
		/// </summary>
		public virtual void OnNodeCollapse(Node node)
		{
			if (this.nodeCollapsedEvent != null) 
			{
				this.nodeCollapsedEvent(this, new WebTreeNodeEventArgs(node));
			}
		}
		
		/// <summary>
		/// Called when a node is Changed. when in edit mode the editbox
		/// is changed. Attach your handler to this function as
		/// private void _NodeChanged(object sender, System.EventArgs e){ }
		/// </summary>
		public virtual void OnNodeChanged(Node node, string oldText)
		{
			if (this.nodeChangedEvent != null) 
			{
				// The event arguments carry the node and its text from before the edit.
				this.nodeChangedEvent(this, new WebTreeNodeEventArgs(node, oldText));
			}
		}
		
		/// <summary>
		/// Called when a node checkbox is changed.
		/// mode the editbox is changed. Attach your handler to this function as
		/// private void _NodeChecked(object sender, System.EventArgs e){ }
		/// </summary>
		public virtual void OnNodeChecked(Node node, bool oldChecked)
		{
			if (this.nodeCheckedEvent != null) 
			{
				// Uses the checked-specific argument type so that the previous Checked value
				// reaches handlers.
				this.nodeCheckedEvent(this, new WebTreeNodeCheckedEventArgs(node, oldChecked));
			}
		}
		
		
		/// <summary>
		/// Called right after the node is bound to the XMl Node Object
		/// Attach your handler to this function
		/// </summary>
		public virtual void OnNodeBound(Node node)
		{
			if (this.nodeBoundEvent != null) 
			{
				this.nodeBoundEvent(this, new WebTreeNodeEventArgs(node,null));
			}
		}

		/// <summary>
		/// Called when the selection for a Node changes.
		/// </summary>
		public virtual void OnNodeSelectionChanged(Node node)
		{
			if (this.nodeSelectionChangedEvent != null) 
			{
				this.nodeSelectionChangedEvent(this, new WebTreeNodeEventArgs(node, null));
			}
		}

		/// <summary>
		/// Called when a node is dropped. Attach your handler to this FUnction
		/// as private void OnNodeDropped(object sender, System.EventArgs e){}
		/// </summary>
		public virtual void OnNodeDropped(Node node, string sourceName, string nodeData)
		{
			if (this.nodeDroppedEvent != null) 
			{
				// Passes the drag source name and the decoded data along with the node that
				// received the drop.
				this.nodeDroppedEvent(this, new WebTreeNodeDroppedEventArgs(node, sourceName, nodeData));
			}
		}
		
		/// <summary>
		/// Called right after the node is added to the node Collection.
		/// Attach your handler to this function as
		/// private void OnNodeAdded(object sender, System.EventArgs e){}
		/// </summary>
		public virtual void OnNodeAdded(Node node)
		{
			if (this.nodeAddedEvent != null) 
			{
				this.nodeAddedEvent(this, new WebTreeNodeEventArgs(node,null));
			}
		}

		/// <summary>
		/// The node can be null when a removal id did not resolve in ProcessPostData.
		/// </summary>
		public virtual void OnNodeRemoved(Node node)
		{
			if (this.nodeRemovedEvent != null) 
			{
				this.nodeRemovedEvent(this, new WebTreeNodeEventArgs(node,null));
			}
		}
		#endregion
		#endregion Public interface
	}
}
