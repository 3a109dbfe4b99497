using System;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// UltraWebMenu is designed to render menus by assigning a "client-side" script for the UltraWebMenu.aspx/ig_webmenu.js,
	/// if browser capabilities includes DHTML and/or Client Side script (browser version and platform) then it uses client-side 
	/// script. On older browsers it uses server-side scripting to generate HTML; the menus are then displayed throughout the page.
	/// </summary>	
	[
	ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>"),
	ParseChildren(true),
	System.ComponentModel.LicenseProvider(typeof(UltraLicenseProvider)),
	UltraWebNavLicense("UltraWebNavigator"),
	System.ComponentModel.DefaultProperty("Items"),
	Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebMenu"),
	System.ComponentModel.DefaultEvent("MenuItemClicked"),
	System.ComponentModel.Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner,Infragistics.WebUI.UltraWebMenu.v5.1.Design, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")
	]
	public class UltraWebMenu : System.Web.UI.WebControls.WebControl, System.Web.UI.IPostBackEventHandler, System.Web.UI.IPostBackDataHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents, ISupportPresetSerialization
	{	

		#region Infragistics Source Cleanup (Region)
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument 
		{
			get
			{
				// The mask document is cached after its first successful load; a missing resource
				// returns null and is tried again on the next call.
				if (filterDoc != null)
					return filterDoc;

				System.Xml.XmlDocument doc = null;
				System.IO.Stream stream = null;
				System.Xml.XmlTextReader filterXML = null;

				try
				{
					stream = typeof(UltraWebMenu).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebMenuPresetMask.xml");

					if (stream == null)
						return null;

					filterXML = new System.Xml.XmlTextReader(stream);

					if (filterXML != null)
					{
						doc = new System.Xml.XmlDocument();
						doc.Load(filterXML); 						
					}

					// Any load error leaves filterDoc null, so callers get null rather than an
					// exception.
					filterDoc = doc;
				}
				catch(System.Exception)
				{
					//Don't do anything with this exception
				}
				finally
				{
					if (filterXML != null)
						filterXML.Close();

					filterXML=null;

					if (stream != null)
						stream.Close();

					stream=null;
				}

				return filterDoc;
			}
		}
		#endregion	//Infragistics Source Cleanup (Region)

		#region Infragistics Source Cleanup (Region)

		private System.Xml.XmlDocument filterDoc=null;

		#region SavePreset/LoadPreset
		/// <summary>
		/// Call to save the preset to the specified file path.
		/// </summary>
		/// <param name="filePath">Represents the full path on disk to save the preset to.</param>
		/// <param name="name">Is an optional argument representing the name of the preset.</param>
		/// <param name="desc">Is an optional argument representing the description of the preset.</param>
		/// <param name="presetType">Specifies what type of properties on the control to save with the preset.</param>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Call to save the preset to the specified file path.
		/// </summary>
		/// <param name="xtw">Represents the text writer to save the preset to.</param>
		/// <param name="name">Is an optional argument representing the name of the preset.</param>
		/// <param name="desc">Is an optional argument representing the description of the preset.</param>
		/// <param name="presetType">Specifies what type of properties on the control to save with the preset.</param>
		public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Call to save the preset to the specified file path.
		/// </summary>
		/// <param name="stream">Represents the stream to write the preset xml to.</param>
		/// <param name="name">Is an optional argument representing the name of the preset.</param>
		/// <param name="desc">Is an optional argument representing the description of the preset.</param>
		/// <param name="presetType">Specifies what type of properties on the control to save with the preset.</param>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		/// <summary>
		/// Call to load the control from a preset from a given file path.
		/// </summary>
		/// <param name="filePath">Represents the full path on disk to load the preset from.</param>
		/// <param name="reset">Indicates if the control should be reset before loading the preset.</param>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Call to load the control from a preset from a given file path.
		/// </summary>
		/// <param name="xtw">Represents the preset stream.</param>
		/// <param name="reset">Indicates if the control should be reset before loading the preset.</param>
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Call to load the control from a preset from a given file path.
		/// </summary>
		/// <param name="xtw">Represents the preset TextReader</param>
		/// <param name="reset">Indicates if the control should be reset before loading the preset.</param>
		public void LoadPreset(TextReader xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		#endregion //SavePreset/LoadPreset
		#endregion //Infragistics Source Cleanup (Region)

		#region Infragistics Source Cleanup (Region)

		private Infragistics.WebUI.Shared.UltraLicense license = null;

		internal RenderProps rp = null;

		private Infragistics.WebUI.Shared.Cursors cursor = Cursors.Default;

		private FileFlags fileFlags = FileFlags.StylesAndItems;

		private string fileUrl = null;

		private string xslFile;

		private DataBinding dataBinding;
		
		#endregion //Infragistics Source Cleanup (Region)		

		/// <summary>
		/// <b>Constructor</b> for creating a new UltraWebMenu.
		/// </summary>
		public UltraWebMenu()
		{
			// Image defaults are set before the license check so they hold even when validation
			// throws NullReferenceException and the license stays null.
			rp = new RenderProps();						
			rp.ImageDirectory = "/ig_common/images";
			rp.ExpandImage = "ig_menuTri.gif";

			try
			{								
				license = LicenseManager.Validate(typeof(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu), this) as UltraLicense;							
			}
			catch ( System.NullReferenceException )
			{								
			}

			// The collections must exist before any property access, since almost every property
			// forwards to rp.
			rp.Items = new Items();
			rp.styles = new Styles();
			rp.Levels = new Levels();			
			rp.projectProps = new ProjectProps();

			// Default ComponentTarget to HorizontalMenu.			
			rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;

			dataBinding = new DataBinding(this);
			// PreRenderMenu runs on PreRender, so registered scripts reflect properties set during
			// page load and event handling.
			this.PreRender+=new EventHandler(PreRenderMenu);
			this.Init+=new EventHandler(Control_Init);
		}									

		#region IGetClientSideEvents

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents() 
		{
			return this.MenuClientSideEvents;
		}
		#endregion //IGetClientSideEvents

		#region Infragistics Source Cleanup (Region)
		private void Control_Init(object sender, EventArgs e)
		{
			// Items are told their owning control at Init, so items added in markup can reach it.
			Items.setControl ( this );
		}
		#endregion //Infragistics Source Cleanup (Region)

		#region Infragistics Source Cleanup (Region)
        protected override System.Web.UI.WebControls.Style CreateControlStyle()
        {            
			return rp.Style;            
        }

		public override void Dispose()
		{
			if ( license != null )
			{
				license.Dispose();
				license = null;
			}
			base.Dispose();
		}
		#endregion

		#region IUltraLicensedComponent Members

		Infragistics.WebUI.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}

		#endregion

		#region About

		/// <summary>
		///  DO NOT USE - this property is being left here to insure 
		///  backward compatability for the design time editor"
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never), 
		Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), 
		DesignOnly(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),		
		ParenthesizePropertyName(true), LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraWebMenu_P_Aboutgetreturn") ]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About

		#region Section508Compliant
		/// <summary>
		/// Gets or sets a value indicating whether the content will be 508 compliant
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Section508Compliant"),
		DefaultValue(false)
		]
		public bool Section508Compliant
		{
			get { return rp.Section508Compliant; }
			set { rp.Section508Compliant = value; }
		}
		#endregion //Section508Compliant

		#region MaxDataBindDepth

		/// <summary>
		/// Gets or sets the number of levels of nested data that will be data bound.
		/// <para class="body">
		/// <i>Default value</i> is '-1'
		/// </para>
		/// <para class="body">
		/// <i>Data Type</i> is a 'System.Int32'.
		/// </para>
		/// <para class="body">
		/// <i>Minimum value</i> is '-1' which represents no minimum.
		/// </para>
		/// <para class="body">
		/// <i>Maximum value</i> is 'None'.
		/// </para>
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_MaxDataBindDepth"),
		DefaultValue(-1)
		]
		public int MaxDataBindDepth
		{
			get
			{
				return rp.MaxDataBindDepth;
			}
			set
			{
				rp.MaxDataBindDepth = value;
			}
		}
		#endregion //MaxDataBindDepth

		#region TargetUrl

		/// <summary>
		/// TargetUrl represents the URL to load after the Navigation is complete. This can be any valid HTML or .ASPX file.
		/// </summary>
		[
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetUrl")
		]
		public string TargetUrl
		{
			get {return rp.TargetUrl;}
			set {rp.TargetUrl = value;}
		}

		#endregion //TargetUrl

		/// <summary>
		/// TargetFrame represents the HTML frame to load after navigation is complete. This can be any valid frame name from the TargetUrl.
		///		For example: <code>TargetFrame="Main"</code>
		/// </summary>
		[		
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_TargetFrame")
		]
		public string TargetFrame
		{ 
			get {return rp.TargetFrame;}
			set {rp.TargetFrame =value;}
		}		

		#region TopSelectedStyle

		/// <summary>
		/// This describes the style applied to top level menu items that are expanded. Although you have the ability to
		/// set attributes on the Style object, it is recommended that you use a UltraWebMenu I.E. CSS file to produce the Styles
		/// needed for your menus. If you do not use a CSS you will need to set all of the following Style attributes:	
		/// <code>BackColor, BorderColor, BorderWidth, Font-Name, Font-Size, ForeColor, Font-Bold, Font-Italic, Height, Width</code>	
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_TopSelectedStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		]		
		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{			
				return rp.MenuProps.TopSelectedStyle;
			}
		}
		#endregion //TopSelectedStyle

		#region SeparatorStyle

		/// <summary>
		/// This describes the style applied to separators in the menus.
		/// </summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_SeparatorStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		]
		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return rp.MenuProps.SeparatorStyle;
			}
		}
		#endregion //SeparatorStyle

		#region DisabledStyle

		/// <summary>Defines the style for disabled menu items in NetscapeDomMenu (DHTML) menus.</summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_DisabledStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get {return rp.MenuProps.DisabledStyle;}			
		}

		#endregion //DisabledStyle

		#region IslandStyle

		/// <summary>Defines the style for menu islands (top-level menus) in Netscape DHTML menus.</summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_IslandStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		] 
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get { return rp.MenuProps.IslandStyle; }			
		}
		#endregion //IslandStyle

		#region ItemStyle

		/// <summary>Defines the style for the menu items in WebMenus.</summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_ItemStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		]
		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get { return rp.MenuProps.ItemStyle; } 			
		}
		#endregion //ItemStyle

		#region HoverItemStyle

		/// <summary>Defines the style for the menu items when the are "hovered" over in WebMenus.</summary>
		[
		LocalizedCategory("LC_Styles"),		
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedDescription("LD_HoverItemStyle"),
		Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics.WebUI.Design.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),		
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)		
		]		
		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get { return rp.MenuProps.HoverItemStyle; } 			
		}

		#endregion //HoverItemStyle

		#region ShouldSerializeDesignerStyles

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverItemStyle()
		{
			return ( !this.HoverItemStyle.IsEmpty() );
		}

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemStyle()
		{
			return ( !this.ItemStyle.IsEmpty() );
		}

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIslandStyle()
		{
			return ( !this.IslandStyle.IsEmpty() );
		}

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledStyle()
		{
			return ( !this.DisabledStyle.IsEmpty() );
		}

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeparatorStyle()
		{
			return ( !this.SeparatorStyle.IsEmpty() );
		}

		/// <summary>
		/// This a property to indicate if we should persis the PresentationObject during design time. 
		/// This is a design-time helper method since the designer seems to lose track of the browser type 
		/// and might create an Object Tag instead. 
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopSelectedStyle()
		{
			return ( !this.TopSelectedStyle.IsEmpty());	
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItems()
		{
			return this.Items.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLevels()
		{
			return this.Levels.Count > 0;
		}
		#endregion //ShouldSerializeDesignerStyles

		#region HideDropDowns

		/// <summary>
		/// Whether to hide drop down menu items, if they don't have items (true) or show the expand control.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_HideDropDowns"),
		DefaultValue(true),
		]		
		public bool HideDropDowns
		{
			get { return rp.MenuProps.hideDropDowns; }			
			set { rp.MenuProps.hideDropDowns = value; }
		}

		#endregion //HideDropDowns

		#region LeftHandDisplay

		/// <summary>Specifies whether menu arrows are shown on the right side or the left side of the menu items.</summary>
		[
		LocalizedDescription("LD_LeftHandDisplay"),
		DefaultValue(false),
		LocalizedCategory("LC_Behavior")
		]
		public bool LeftHandDisplay
		{
			get{return rp.MenuProps.leftHandDisplay;}
			set{rp.MenuProps.leftHandDisplay= value;}
		}

		#endregion //LeftHandDisplay

		#region BorderCollapse

		/// <summary>Describes the 'border-collapse' CSS property.</summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_BorderCollapse"),
		DefaultValue(false)
		]
		public bool BorderCollapse
		{
			set{ rp.MenuProps.borderCollapse = value;}
			get{ return rp.MenuProps.borderCollapse;}
		}

		#endregion //BorderCollapse	
	
		#region XPSpacerImage

		/// <summary>
		/// Name of the vertical spacer image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_XPSpacerImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("ig_menuXPSpacer1.gif")
		]
		public string XPSpacerImage
		{
			get
			{
				return rp.MenuProps.XpSpacerImage;
			}
			set
			{
				rp.MenuProps.XpSpacerImage=value;
			}
		}
		#endregion //XPSpacerImage

		#region XPSpacerWidth

		/// <summary>
		/// Width of the vertical spacer image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_XPSpacerWidth"),
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "25px")		
		]
		public System.Web.UI.WebControls.Unit XPSpacerWidth
		{
			get
			{
				return rp.MenuProps.XpSpacerWidth;
			}
			set
			{
				rp.MenuProps.XpSpacerWidth = value;
			}
		}

		#endregion //XPSpacerWidth

		#region CompactRendering

		/// <summary>
		/// Indicates whether the menu is rendered in compact form.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CompactRendering"),
		DefaultValue(true),
		]
		public bool CompactRendering
		{
			get
			{
				return rp.CompactRendering;
			}
			set
			{
				rp.CompactRendering=value;
			}
		}
		#endregion //CompactRendering

		#region ExpandEffects

		/// <summary>
		/// Menu-specific settings to be applied in Internet Explorer.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_ExpandEffects"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ExpandEffects ExpandEffects
		{
			get{return rp.ExpandEffects;}
			set{rp.ExpandEffects = value;}
		}
		#endregion //ExpandEffects

		#region CheckBoxes

		/// <summary>Determines whether the check box behavior is enabled for menu items.</summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_CheckBoxes"),
		DefaultValue(false)
		]
		public bool CheckBoxes
		{
			set{rp.CheckBoxes =value;}
			get{return rp.CheckBoxes;}
		}

		#endregion //CheckBoxes

		#region WebMenuStyle

		/// <summary>
		/// 	Style of WebMenus to render
		/// </summary>
		[		
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_WebMenuStyle"),
		DefaultValue(WebMenuStyle.WebStandard)
		]
		public WebMenuStyle WebMenuStyle
		{
			get { return rp.MenuProps.WebMenuStyle;	}
			set { rp.MenuProps.WebMenuStyle = value; }
		}

		#endregion //WebMenuStyle

		#region TopAligment

		/// <summary>
		/// Gets or sets the textAligment for the menu.
		/// <para class="body">
		/// <i>Default value</i> is 'TextAlignment.Left'
		/// </para>
		/// <para class="body">
		/// <i>Data Type</i> is a 'TextAlignment'.
		/// </para>
		/// </summary>
		[		
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_TopAligment"),
		DefaultValue(TextAlignment.Left)
		]
		public TextAlignment TopAligment
		{
			get
			{
				return rp.TopAlignment;
			}
			set
			{
				rp.TopAlignment= value;
			}
		}

		#endregion //TopAligment

		#region CheckedImage
		/// <summary>
		/// Path to image representing a checked menu item.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_CheckedImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string CheckedImage
		{
			get { return rp.CheckedImage; }
			set { rp.CheckedImage = value; }
		}
		#endregion //CheckedImage

		#region ItemPaddingTop
		/// <summary>
		/// The top position of the items.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingTop"),
		DefaultValue(2)		
		]
		public int ItemPaddingTop
		{
			get
			{
				return rp.ItemPaddingTop;
			}
			set
			{
				rp.ItemPaddingTop=value;
			}
		}
		#endregion //ItemPaddingTop

		#region ItemSpacingTop
		/// <summary>
		/// Gets or sets the spacing between items.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(1)
		]
		public int ItemSpacingTop
		{
			get
			{
				return rp.ItemSpacingTop;
			}
			set
			{
				rp.ItemSpacingTop=value;
			}
		}
		#endregion //ItemSpacingTop

		#region ItemPaddingSubMenus
		/// <summary>
		/// Gets or sets the padding of items on submenus.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(2)
		]
		public int ItemPaddingSubMenus
		{
			get
			{
				return rp.ItemPaddingSubMenus;
			}
			set
			{
				rp.ItemPaddingSubMenus=value;
			}
		}
		#endregion //ItemPaddingSubMenus

		#region ItemSpacingSubMenus
		/// <summary>
		/// Gets or sets the spacing between items.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue(0)
		]
		public int ItemSpacingSubMenus
		{
			get
			{
				return rp.ItemSpacingSubMenus;
			}
			set
			{
				rp.ItemSpacingSubMenus=value;
			}
		}
		#endregion //ItemSpacingSubMenus

		#region UncheckedImage
		/// <summary>
		/// Path to image representing a unchecked menu item.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string UncheckedImage
		{
			get { return rp.UncheckedImage; }
			set { rp.UncheckedImage = value; }
		}
		#endregion //UncheckedImage

		#region DisabledClass

		/// <summary>
		/// Sets the cascading style class applied to disabled item elements.
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebMenu_P_DisabledClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string DisabledClass
		{
			get
			{
				return rp.DisabledClass;
			}

			set
			{
				rp.DisabledClass=value;
			}
		}
		#endregion //DisabledClass

		#region TopSelectedClass

		/// <summary>
		/// Gets or sets the default CssClass for the top level selected menu items. The selected menu item represents the top level menu item which has beend 'hovered' over.
		/// <para class="body">
		/// <i>Default value</i> is ''
		/// </para>
		/// <para class="body">
		/// <i>Data Type</i> is a 'string'.
		/// </para>
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string TopSelectedClass
		{
			get
			{			
				return rp.MenuProps.topSelectedClass;
			}

			set
			{
				rp.MenuProps.topSelectedClass=value;
			}
		}

		#endregion //TopSelectedClass

		#region MenuClientSideEvents

		/// <summary>
		/// Get/Set the events that can be to an items.
		/// <code>Available events are: FocusChanged, InitializeLayout, ItemCheckedChanged, ItemClicked, ItemExpanding and ItemHover.</code>
		/// </summary>
		[
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents")
		]
		public MenuClientSideEvents MenuClientSideEvents
		{
			get {return rp.MenuClientSideEvents;}
			set {rp.MenuClientSideEvents= value;}
		}
		#endregion //MenuClientSideEvents

		#region WebMenuTarget

		/// <summary>
		/// Represents the target for WebMenu. (HorizontalMenu, PopupMenu, VerticalMenu).
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget"),
		DefaultValue(typeof(WebMenuTarget), "HorizontalMenu")
		]
		public WebMenuTarget WebMenuTarget
		{
			get
			{
				// Any ComponentTarget that is not a menu target reads back as HorizontalMenu.
				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
				{
					return WebMenuTarget.HorizontalMenu;
				}

				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.VerticalMenu)
				{
					return WebMenuTarget.VerticalMenu;
				}

				if ( rp.ProjectProps.ComponentTarget == ComponentTarget.PopupMenu)
				{
					return WebMenuTarget.PopupMenu;
				}
				
				return WebMenuTarget.HorizontalMenu;
			}
			set
			{
				// A value outside the three menu targets leaves ComponentTarget unchanged.
				if ( value == WebMenuTarget.HorizontalMenu)
				{
					rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
				}

				if ( value == WebMenuTarget.VerticalMenu)
				{
					rp.ProjectProps.ComponentTarget = ComponentTarget.VerticalMenu;
				}

				if ( value == WebMenuTarget.PopupMenu)
				{
					rp.ProjectProps.ComponentTarget = ComponentTarget.PopupMenu;
				}
			}
		}
		#endregion //WebMenuTarget
															
		#region Items

		/// <summary>Gets the collection of root-level items.</summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_P_Items"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),		
		Browsable(false)
		]
		public Items Items
		{
			get { return rp.Items; }
		}
		#endregion //Items

		#region Levels

		///<summary>
		///Collection of Level objects.
		///</summary>
		[
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),		
		Browsable(false)		
		]
		public Levels Levels
		{
			get { return rp.Levels; }
		}

		#endregion

		#region Cursor
		/// <summary>
		/// Summary description for Cursor.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebTree_P_Cursor"),
		DefaultValue("Default")
		]
		public Infragistics.WebUI.Shared.Cursors Cursor
		{
			get
			{
				return cursor;
			}
			set
			{
				cursor = value;
			}
		}
		#endregion //Cursor

		#region RenderAnchors

		/// <summary>
		/// Tells the Web Menu whether to create anchor tags around the menu items or not.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors"),
		DefaultValue(false)
		]
		public bool RenderAnchors 
		{
			get
			{
				return rp.RenderAnchors;
			}
			set
			{
				rp.RenderAnchors=value;
			}
		}
		#endregion //RenderAnchors

		#region Padding

		/// <summary>
		/// Determines the space between the content of a control and its border.
		/// <p></p>
		/// Available properties include: <i>All, Bottom, Left, Right and Top</i>.<p></p>
		/// Padding is an optional attribute and can be measured in px, pt, or in (inches).
		/// <p></p>
		/// You can also specify it in a percentage relative to the parent control.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_Padding"),
		DefaultValue((string)null)
		]
		public Padding Padding
		{
			get
			{
				return rp.Style.Padding;
			}
		}

		#endregion //Padding

		#region Margin
		/// <summary>
		/// Determines the space between the border of the control and its parent. 
		/// <p></p>
		/// <table border="1" class="Summary">
		/// <tr><td class="Code">All</td><td><p>Property to set the margins on all sides of the control.</p></td></tr>
		/// <tr><td class="Code">Bottom</td><td><p>Property to set the margins at the bottom of the control.</p></td></tr>
		/// <tr><td class="Code">Left</td><td><p>Property to set the margins at the left of the control.</p></td></tr>
		/// <tr><td class="Code">Right</td><td><p>Property to set the margins at the right of the control.</p></td></tr>
		/// <tr><td class="Code">Top</td><td><p>Property to set the margins at the top of the control.</p></td></tr>
		/// </table>
		/// <p></p>
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_Margin"),
		DefaultValue((string)null)
		]
		public Margin Margin
		{
			get
			{
				return rp.Style.Margin;
			}
		}
		#endregion //Margin
		
		#region SubMenuImage

		/// <summary>
		/// Gets or sets the arrow graphic on parent menu items. 
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_SubMenuImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public string SubMenuImage
		{
			get
			{
				return rp.SubMenuImage;
			}
			set
			{
				rp.SubMenuImage=value;
			}
		}
		#endregion //SubMenuImage

		#region ScrollImageTop
		/// <summary>
		/// Represents the image file to user for the ScrollTop Client side image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageTop"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string ScrollImageTop
		{
			get
			{
				return rp.ScrollImageTop;
			}
			set
			{
				rp.ScrollImageTop=value;
			}
		}
		
		#endregion //ScrollImageTop

		#region ScrollImageBottom
		/// <summary>
		/// Represents the image file to user for the ScrollBottom Client side image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageBottom"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string ScrollImageBottom
		{
			get
			{
				return rp.ScrollImageBottom;
			}
			set
			{
				rp.ScrollImageBottom=value;
			}
		}
		
		#endregion //ScrollImageBottom

		#region ScrollImageTopDisabled
		/// <summary>
		/// Represents the image file to user for the ScrollTopDisabled Client side image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageTopDisabled"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string ScrollImageTopDisabled
		{
			get
			{
				return rp.ScrollImageTopDisabled;
			}
			set
			{
				rp.ScrollImageTopDisabled=value;
			}
		}

		#endregion //ScrollImageTopDisabled

		#region ScrollImageBottomDisabled
		/// <summary>
		/// Represents the image file to user for the ScrollBottomDisabled Client side image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_ScrollImageBottomDisabled"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string ScrollImageBottomDisabled
		{
			get
			{
				return rp.ScrollImageBottomDisabled;
			}
			set
			{
				rp.ScrollImageBottomDisabled=value;
			}
		}
		#endregion //ScrollImageBottomDisabled

		#region ImageDirectory

		/// <summary>
		/// Gets or sets the default directory for all of the
		/// control image files. This will be used unless it is overridden by the
		/// DefaultImage property of a control or one of its style sets.		
		/// </summary>
        [
        LocalizedCategory("LC_Images"),
        LocalizedDescription("LD_ImageDirectory"),
        DefaultValue("/ig_common/images/")
        ]
        public string ImageDirectory
		{
			get
			{
				return rp.ImageDirectory;
			}
			set
			{
				rp.ImageDirectory=value;
			}
		}
		#endregion //ImageDirectory

		#region BackImageUrl

		/// <summary>
		/// This member specifies the background image for the menu(s). 
		/// This image is rendered from the top left of the menu either once or a multiple number of times 
		/// depending on the size of the menu and image dimension. 
		/// Use PreviewRendering, menu Design Grids or the Properties Window to see the effect.
		/// </summary>
		[
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_BackImageUrl"),
		DefaultValue("")
		]
		public string BackImageUrl
		{
			get { return rp.Style.BackgroundImage; }
			set { rp.Style.BackgroundImage = value; }
		}
		#endregion //BackImageUrl

		#region DefaultItemClass
		/// <summary>
		/// This is ued to set the default css class on items.
		/// </summary>
		[
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Browsable(false),
		DefaultValue(""),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public string DefaultItemClass
		{
			get
			{
				return rp.DefaultItemClass;
			}
			set
			{
				rp.DefaultItemClass=value;
			}
		}
		#endregion //DefaultItemClass

		#region DefaultImage
		/// <summary>
		/// Represents the image file to user for the ScrollBottomDisabled Client side image.
		/// </summary>
		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_DefaultImage"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string DefaultImage
		{
			get
			{
				return rp.DefaultImage;
			}
			set
			{
				rp.DefaultImage=value;
			}
		}
		#endregion //DefaultImage

		#region CssClass
		/// <summary>
		/// This is ued to set the default css class on menu.
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue("")
		]
		public string CssClass
		{
			get
			{
				return rp.CssClass;
			}
			set
			{
				rp.CssClass=value;
			}
		}
		#endregion //CssClass

		#region HoverClass
		/// <summary>
		/// This is ued to set the default css class on hovered menu items.
		/// </summary>
		[
		LocalizedCategory("LC_CSS Classes"),
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue(""),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public string HoverClass
		{
			get { return rp.HoverClass; }
			set { rp.HoverClass = value; }
		}
		#endregion //HoverClass

		#region SeparatorClass
		/// <summary>
		/// This is ued to set the default css class on separators menu.
		/// </summary>
		[
		Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue(""),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),		
		LocalizedCategory("LC_CSS Classes")
		]		
		public string SeparatorClass
		{
			get
			{
				return rp.SeparatorClass;
			}
			set
			{
				rp.SeparatorClass=value;
			}
		}
		#endregion //SeparatorClass

        #region DefaultIslandClass
        /// <summary>
		/// This is ued to set the default css class on islands.
		/// </summary>
        [
        Editor(typeof(ClassUIEditor), typeof(System.Drawing.Design.UITypeEditor)),
        DefaultValue(""),
        Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never), 
        LocalizedCategory("LC_CSS Classes"),
        NotifyParentProperty(true)
        ]        		
        public string DefaultIslandClass
		{
			get
			{
				return rp.DefaultIslandClass;
			}
			set
			{
				rp.DefaultIslandClass=value;
			}
		}
		#endregion //DefaultIslandClass

		#region Styles

		/// <summary>
		/// Styles allows the developer to dynamically add additional Style classes "cascading style sheet".
		/// <p></p>
		/// To add in the VS.NET designers, enable Styles in the Property Window and right click on 'Members'.
		/// Then click on the 'Add New Style' menu item. 
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraWebMenu_P_Styles"),
		PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		DefaultValue("")
		]
		public Styles Styles
		{
			get
			{
				return rp.styles;
			}
		}
		#endregion //Styles

		#region FileUrl

		/// <summary>
		/// This is the path to the Menu Data File (i.e. MenuData.xml). This is an optional property
		/// and is only used when you to either clear, add items to the menu or export 'Items';
		/// this is done using the 'Export Data' button, on the context menu 'Add New Item ...' or from 
		/// the 'Members' collection editor, which brings up the 'Export To File' dialog.
		/// <p></p>
		/// The XslFile is the also used to transform the menu data using xsl prior to generating the Menu. 
		/// </summary>
		[
		Browsable(true),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_M_FileUrl")
		]
		public string FileUrl
		{
			get {return fileUrl;}
			set 
			{
				fileUrl = value;
				// Stored trimmed, so whitespace around a path set in markup does not break the
				// file lookup in DataBind.
				if ( fileUrl != null)
					fileUrl = fileUrl.Trim();
			}
		}
		#endregion //FileUrl

		#region FileFlags

		/// <summary>
		/// Whether to read and/or save data and/or options when the 'FileUrl' is set.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_P_FileFlags"),
		DefaultValue(typeof(FileFlags), "StylesAndItems")
		]
		public FileFlags FileFlags
		{
			set{fileFlags = value;}
			get{return fileFlags;}
		}
		#endregion //FileFlags

		#region XSLFile

		/// <summary>
		/// This is an optional property and is only used when you to either clear, add items to the 
		/// menu or export 'Items'; this is done using the 'Export Data' button, on the context menu 
		/// 'Add New Item ...' or from the 'Members' collection editor, which brings up the 'Export To File' dialog.
		/// <p></p>
		/// It is also used to transform the menu data using external xsl prior to generating the Menu.
		/// </summary>
		[
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_File URLs"),
		LocalizedDescription("LD_UltraWebMenu_P_XSLFile"),
		DefaultValue("")
		]
		public string XSLFile
		{
			get { return xslFile; }
			set { xslFile = value; }
		}
		#endregion //XSLFile

		#region JavaScriptFilename

		/// <summary>
		/// This is the path to the 'ig_webmenu.js' client mode script file for Menu, by default it is set to the VSDesigner;
		/// you should change this before your production use.
		/// </summary>
		[
		LocalizedCategory("LC_JavaScript_Files"),
		LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename"),
		DefaultValue("/ig_common/20051/scripts/ig_webmenu.js")
		]
		public string JavaScriptFilename
		{
			get
			{
				return rp.MenuProps.JavaScriptFileName;
			}
			set
			{
				// This one legacy path is replaced by the current default script path; any other
				// value is stored as given.
				if ( value == "/ig_scripts2/ig_webmenu2.js" )
				{
					rp.MenuProps.JavaScriptFileName = JavaScriptFileNameDefault;
				}
				else
				{
					rp.MenuProps.JavaScriptFileName=value;
				}
			}
		}
		
		#endregion //JavaScriptFilename

		#region JavaScriptFileNameCommon
		/// <summary>
		/// This is the path to the 'ig_shared.js' client mode script file. This is the name of the
		/// .js file that contains client-side functions commonly used by all NetAdvantage .NET controls.
		/// This property must be set to a name because older browsers that don't support script tags do not 
		/// support conditional comments and will try to download this file leading to 404 errors if the 
		/// property is not set.
		/// </summary>
        [
		LocalizedCategory("LC_JavaScript_Files"),
        LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFileNameCommon"),
        DefaultValue("/ig_common/20051/scripts/ig_shared.js"),
		Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))		
		]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return rp.JavaScriptFileNameCommon;
			}
			set
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}
		#endregion //JavaScriptFileNameCommon

		#region BrowserTarget
		/// <summary>
		/// Gets or sets the target browser.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget"),
		DefaultValue(typeof(BrowserTarget), "Auto")
		]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return rp.ProjectProps.BrowserTarget;
			}
			set
			{
				rp.ProjectProps.BrowserTarget=value;
			}
		}
		#endregion //BrowserTarget

		#region AutoPostBack

		/// <summary>
		/// General --> AutoPostBack  Upon check/uncheck of a menu item will cause a PostBack.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack"),
		DefaultValue(false)
		]
		public bool AutoPostBack
		{
			get
			{
				return rp.AutoPostBack;
			}
			set
			{
				rp.AutoPostBack = value;
			}
		}
		#endregion //AutoPostBack

		/// <summary>
		/// Initialize styles to the default style
		/// </summary>
		public void InitializeDefaultStyles()
		{
			rp.InitializeDefaultMenuStyles();
		}
		
		void  ClearAll()
		{
			// Clear out the Nodes
			rp.Items.Clear();
		}

		/// <summary>
		/// Remove all items, styles and levels, then clear the Style of the control. 
		/// </summary>
		public  void Reset()
		{
			// Cause the Styles to be cleared.
			((System.Web.UI.WebControls.Style)rp.Style).Reset();
			
			// Reset the Data
			this.Items.Clear();
			this.Styles.Clear();
			this.Levels.Clear();
		}

		#region SetStylePresets
		/// <summary>
		/// Method for the first preset.
		/// </summary>
		[System.Obsolete("Deprecated in NetAdvantage 2004 Volume 3: Use the LoadPreset method instead to access the XML preset."),
        System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void SetStylePresets(WebMenuStylePresets preset, bool resetStyles)
		{
		
			// First call to remove existing so that
			// an unlimited number of levels can be replaced.
			if ( resetStyles )
				Design.PresetMethods.ResetMenuStyles(rp);

			// Presets are applied through rp, so it needs a back reference to the control first.
			rp.webMenu = this;

			// Each preset value matches at most one branch. Values not listed leave the styles as
			// they were after the optional reset.
			if ( preset == WebMenuStylePresets.WebStandard )
			{
				Design.PresetMethods.DoWebStandardMenu(rp);
			}

			if ( preset == WebMenuStylePresets.JetBlack )
			{
				Design.PresetMethods.DoJetBlackMenu(rp);
			}
			if ( preset == WebMenuStylePresets.Office2003Silver )
			{
				Design.PresetMethods.DoOffice2003Silver(rp);
			}
			if ( preset == WebMenuStylePresets.Office2003Blue )
			{
				Design.PresetMethods.DoOffice2003Blue(rp);
			}
			if ( preset == WebMenuStylePresets.Office2003Olive )
			{
				Design.PresetMethods.DoOffice2003Olive(rp);
			}
			if ( preset == WebMenuStylePresets.Win2000 )
			{
				Design.PresetMethods.DoWinClientMenu(rp);
			}
			if ( preset == WebMenuStylePresets.WinXPSilver )
			{
				Design.PresetMethods.DoXPClientMenuSilver(rp);
			}
			if ( preset == WebMenuStylePresets.WinXPBlue )
			{
				Design.PresetMethods.DoXPClientMenuBlue(rp);
			}
			if ( preset == WebMenuStylePresets.WinXPOlive )
			{
				Design.PresetMethods.DoXPClientMenuOlive(rp);
			}
			if ( preset == WebMenuStylePresets.MSDN )
			{
				Design.PresetMethods.DoMSDNMenu(rp);
			}
		}
		#endregion //SetStylePresets

		#region MenuItemClicked Event

		/// <summary>
		/// MenuItemClicked event is for use with server-side clicking of the menu item. This is not necessary if have a JavaScript OnClick Event.
		/// </summary>
		public event MenuItemClickedEventHandler MenuItemClicked;

		#endregion //MenuItemClicked Event

		#region MenuItemChecked Event

		/// <summary>
		/// Used to inform the application of a change to the checked status of a menu item. 
		/// This is valid only for menus that have the 'HiddenController' RendererOption value set to true;
		/// if not set to true it leaves an invalid WebForm_PostBackOptions for the ig_webmenu.js.
		/// </summary>
		public event MenuItemCheckedEventHandler MenuItemChecked;

		#endregion //MenuItemChecked Event

		#region MenuItemBound Event

        /// <summary>
        /// Event that is fired when an item is bound to a datasource and rendered.
        /// </summary>
        public event MenuItemBoundEventHandler MenuItemBound;
    
        #endregion //MenuItemBound Event
    
        #region OnMenuItemClick Event

		/// <summary>
		/// Invokes the MenuItemClicked event.
		/// </summary>
		/// <param name="oNode">The Item which was clicked.</param>		
		internal void OnMenuItemClick(Item oNode)
		{			
			if (MenuItemClicked != null)
				MenuItemClicked(this, new WebMenuItemEventArgs(oNode));
		}
		#endregion //OnMenuItemClick Event

		#region OnMenuItemChecked Event

		/// <summary>
		/// Invokes the MenuItemChecked event.
		/// </summary>
		/// <param name="item">The Item with the checked state changed.</param>
		/// <param name="oldChecked">The previous checked state.</param>
		public virtual void OnMenuItemChecked(Item item, bool oldChecked)
		{
			if (MenuItemChecked != null)
				MenuItemChecked(this, new WebMenuItemCheckedEventArgs(item, oldChecked));
		}

		#endregion //OnMenuItemChecked Event

		#region OnMenuItemBound Event

		/// <summary>
		/// Invokes the MenuItemBound event.
		/// </summary>
		/// <param name="Item">The item which was bound.</param>
		internal void OnMenuItemBound(Item Item)
		{
			if (MenuItemBound != null) 
				MenuItemBound(this, new WebMenuItemEventArgs(Item));
		}
		#endregion //OnMenuItemBound Event

		#region FindNode
		/// <summary>
		/// given the coded node address, find the actual node, or null.
		/// </summary>
		/// <param name="address">Node address</param>
		/// <returns></returns>
		protected Item NodeFromAddress(string address)
		{
			// Addresses look like "x_2_3". The first segment is ignored and each later segment is
			// a one-based child index, so "x_2_3" picks the third child of the second root item.
			// An address with no underscore walks no levels and returns null.
			string[] list = address.Split('_');
			int i, len ;
			Items menuItems;
			Item node=null;
			int cnt;

			len = list.Length;
			menuItems = this.Items;				

			for(i = 1; i < len; i++)
			{
				// ParseItemIndex returns -1 on bad input, so the -1 shift makes both bad text and
				// "0" fall under zero and be rejected.
				cnt = ParseItemIndex(list[i]) - 1;
				if( cnt < 0 || cnt >= menuItems.Count )
					return null;
				node = menuItems[cnt];
				if (node == null)
					return null;
				menuItems = node.Items;					
			}	

			return node;
		}

		/// <summary>
		/// Accepts only 1 to 5 ASCII digits. That caps the value at 99999, so Int32.Parse cannot
		/// overflow or throw. Returns -1 for null, empty, longer or non-digit text.
		/// </summary>
		private static int ParseItemIndex(string s)
		{
			if ( s == null || s.Length == 0 || s.Length > 5 )
				return -1;
			for ( int i = 0; i < s.Length; i++ )
			{
				if ( s[i] < '0' || s[i] > '9' )
					return -1;
			}
			return Int32.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
		}
		#endregion //FindNode

		#region GetItemFromId

		/// <summary>
		/// Method that return an item based on string format "71_1_1".
		/// This is a helper method intended to be used when you need the item 
		/// whose clicked. This will populate your Item Object.
		/// </summary>
		/// <param name="address">Uses the ArgumentID to get back the item.</param>
		/// <returns></returns>
		public Item GetItemFromId(string address)
		{						
			// Same walk as NodeFromAddress; "71_1_1" gives the first child of the first root item,
			// whatever the leading segment is.
			string[] list = address.Split('_');
			int i, len ;
			Items menuItems;
			Item node=null;
			int cnt;

			len = list.Length;
			menuItems = this.Items;				

			for(i = 1; i < len; i++)
			{
				cnt = ParseItemIndex(list[i]) - 1;
				if( cnt < 0 || cnt >= menuItems.Count )				
					return null;
				
				node = menuItems[cnt];
				if (node == null)
				{					
					return null;				
				}
				menuItems = node.Items;					
			}				

			return node;
		}

		#endregion //GetItemFromId

		#region RaisePostBackEvent

		/// <summary>
		/// RaisePostBackEvent
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{			
			// The argument must be "address:action" with exactly one colon, otherwise it is
			// ignored. Actions are MenuClick, Check and Uncheck; an unknown address or action does
			// nothing.
			if (eventArgument == null)			
				return;
			
			String sData = eventArgument;
			String[] keyPair = sData.Split(':');

			if (keyPair == null)			
				return;
			
			if (keyPair.Length != 2)			
				return;			
			
			// Update State Item	
			Item oNode = NodeFromAddress(keyPair[0]);
			
			if ( oNode != null &&  keyPair[1] == "MenuClick")
			{											
				//	MenuItemClicked
				OnMenuItemClick(oNode);
			}// Update State: Item	
			
			else if ( oNode != null &&  keyPair[1] == "Check")
			{											
				// The old checked state is captured before the change so handlers receive it, even
				// when it already matched.
				bool OldChecked = oNode.Checked;
				oNode.Checked = true;
				OnMenuItemChecked(oNode,OldChecked);
			}

			// This check stands apart from the else-if chain, but Uncheck cannot match alongside
			// the earlier actions, so at most one branch runs.
			if ( oNode != null &&  keyPair[1] == "Uncheck")
			{											
				bool OldChecked = oNode.Checked;
				oNode.Checked = false;
				OnMenuItemChecked(oNode,OldChecked);
			}
		}// Function: RaisePostBackEvent
		#endregion //RaisePostBackEvent

		#region LoadPostData

		/// <summary>
		/// LoadPostData from the postback
		/// </summary>
		/// <param name="postDataKey"></param>
		/// <param name="values"></param>
		/// <returns></returns>
		public bool LoadPostData(string postDataKey, NameValueCollection values)
		{
			// Reads the field named by UniqueID rather than postDataKey. Returning true only for a
			// non-empty value means RaisePostDataChangedEvent runs only when there is something to
			// parse.
			_value = values[this.UniqueID];

			if (_value != null && _value.Length > 0 )
				return true;

			return false;
		}// Function: LoadPostData
		#endregion // LoadPostData

		#region RaisePostDataChangedEvent

		/// <summary>
		/// RaisePostDataChangedEvent.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{			
			// Parses the posted value as blocks ending in "<%;". Each block is
			// "address:Chck...=v", for example "x_2_1:Chck=1" checks the first child of the second
			// root item. Text after the last "<%;" is never read. A block with no colon, or fewer
			// than four characters after it, is skipped. Assumes LoadPostData has set _value to a
			// non-null string.
			int nStart=0;
			int nEnd = _value.IndexOf("<%;",0);
			Item oCurNode=null;

			while(nEnd >= 0 )
			{				
				String sData = _value.Substring(nStart,nEnd-nStart);						
				
				int nColon = sData.IndexOf(":");
				if ( nColon < 0 || sData.Length < nColon + 5 )
				{
					// Skip past the three-character "<%;" terminator so the next search starts in
					// the following block.
					nStart = nEnd + 3;
					nEnd = _value.IndexOf("<%;",nStart);
					continue;
				}
						
				// The four characters after the colon hold the block kind; only "Chck" changes
				// state.
				String sId = sData.Substring ( nColon+1 , 4);
				
				String sCheck = null;

				bool bCheck=false;

				if ( sId == "Chck")
				{					
				    // The value after the first '=' must be exactly "1" to check the item; any
				    // other value, and a missing '=', uncheck it.
				    sCheck = sData.Substring( sData.IndexOf("=")+1);
					if ( sCheck == "1" )
					{
						bCheck= true;
					}
					else
					{
						bCheck = false;
					}
				}//end Check

				

				// Update State Item
				String fslist = sData.Substring(0,nColon);
				
				
				// The first segment of the address is skipped; each later segment is a one-based
				// index into the item collection of the previous level.
				String [] list =fslist.Split('_');

				int len = list.Length;
				Items menuItems = this.Items;

				for ( int i = 1; i< len; i++)
				{
					String s = list[i];

					int cnt = ParseItemIndex(s);
					// An index that is out of range or not made of digits ends the walk with no
					// item, so a bad address changes nothing.
					if ( cnt < 1 || cnt > menuItems.Count )
					{
						oCurNode = null;
						break;
					}
					oCurNode = menuItems[cnt-1];					

					if ( oCurNode != null )
					{
						menuItems = oCurNode.Items;
					}
				}// end for loop


				if ( oCurNode != null &&  sId == "Chck")
				{
					oCurNode.Checked = bCheck;
				}

				
				// Start at the next block any see if we can get another item...
				nStart = nEnd + 3;
				nEnd = _value.IndexOf("<%;",nStart);
			}
		}//end RaisePostDataChangedEvent
		#endregion //RaisePostDataChangedEvent

		#region DataBind

		/// <summary>
		/// DataBind using underlying DataSource. 
		/// Supports only the read side of data binding.
		/// </summary>
		public override void DataBind()
		{
			base.DataBind();
		
			// File data is loaded before DataSource binding, so bound items are added after the
			// items read from the file.
			if ( fileUrl != null && fileUrl.Length > 0 )
			{
				// Lets get out of here if we are in DesignMode, so that design time failure for
				// parsing xml data doesn't cause design failure for control itself.. 
				if ( Page.Site != null && Page.Site.DesignMode )
				{
					return;				
				}

				// When an XSL file is set, the transform replaces the flag-driven read, and
				// FileFlags is not used.
				if ( xslFile != null && xslFile.Length > 0 )
				{
					TransformXmlFileIn(fileUrl, xslFile);
				}// end if xslUrl != null
				else
				{
					// Preserve old property values.
					BrowserTarget origTarget = this.BrowserTarget;

					// fileFlags indicate what to read, default to styles and items
					if ( fileFlags == FileFlags.ItemsOnly)
					{
						// FileFlags.None still reads styles; only ItemsOnly skips them. The flags
						// map to (data, styles) as ItemsOnly (true, false), None (false, true) and
						// StylesAndItems (true, true).
						ReadXmlFile(fileUrl, true, false);
					}

					if ( fileFlags == FileFlags.None )
					{
						ReadXmlFile(fileUrl, false, true);
					}

					if ( fileFlags == FileFlags.StylesAndItems )
					{
						ReadXmlFile(fileUrl, true, true);
					}

					// Restore old property values.
					BrowserTarget = origTarget;
				}// end if ! xslFile
			}

			if ( dataSource != null )
			{
				
				if ( dataSource is DataSet )
				{
					// A DataSet needs DataMember to name the table to bind. An empty name throws
					// here rather than binding an arbitrary table.
					if (dataMember == null || dataMember.Length == 0)
					{
						throw new DataException(SR.GetString ("LE_V2_Exception_3"));
					}

					DataSet ds = (DataSet)dataSource;
					DataView source = ds.Tables[dataMember].DefaultView;							

					dataBinding.DataBind(source, dataMember, rp.Items);
				}
				else if ( dataSource is System.Collections.IEnumerable  )
				{
					// Any other enumerable is bound directly. A non-enumerable DataSource is
					// ignored without error.
					System.Collections.IEnumerable ien = (System.Collections.IEnumerable) dataSource;
					dataBinding.DataBind(ien, dataMember, rp.Items);
				}
			}

		}// End DataBind

		#endregion //DataBind

		#region DataMember

		/// <summary>
		/// Sets the name of the list or table in the data source for which the UltraMenu is
		/// displaying data.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_P_DataMember"),
		DefaultValue(null),
		Browsable(false),
		Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Windows.Forms.Design.DLL", typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DataMember 
		{
			get { return dataMember; }
			// Null is stored as "", so DataMember only returns null before it has been set.
			set { dataMember = (value == null? "" : value); }
		}

		#endregion //DataMember

		#region DataSource

		/// <summary>
		/// Sets the source of the data that populates the control.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebMenu_P_DataSource"),
		DefaultValue(null),
		Browsable(false)
		]
		public object DataSource 
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		#endregion //DataSource
	
		#region ReadXmlFile

		/// <summary>
		/// ReadXmlFile() is called by Menu control only if one or both of the ReadData or 
		/// ReadOptions properties are true. Override this function for your own custom file reading.
		/// The first Browser Menu xml elements "BrowserMenu.Data" and "BrowserMenu.Options" 
		/// are used to provide default values for the other Menu.
		/// <para>
		/// Note that SaveXmlFile() only save to xml if the ReadData or ReadOptions properties are true.
		/// If neither of those two properties are true, you will not see the Items and Options nodes
		/// in the saved file.
		/// </para> 
		/// </summary>
		/// <param name="filename">Xml File Name</param>
		/// <param name="bReadData">Is True if item data is to be read.</param>
		/// <param name="bReadStyles">Is True if options data is to be read.</param>
		/// <returns>
		/// Level 1 Node Count or -1 on error.
		/// </returns>
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			string pathname = "";

			// The relative filename is resolved against the application's physical path without
			// changing the process-wide current directory, which is shared by every request on
			// the process.
			string pathToApp = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			pathname = Path.Combine(pathToApp, filename);
			int nNodeCount = -1;

			try
			{
				XmlTextReader tdr = new XmlTextReader(pathname);
				// With no resolver, external entities and DTD references in the file are not
				// fetched.
				tdr.XmlResolver = null;
				nNodeCount = ReadXmlText(tdr, bReadData, bReadStyles);
				tdr.Close();
			}
			catch ( Exception ex )
			{
				// Lets not handle this exception at design time... We really don't care for the Designer
				if ( Page.Site == null || !Page.Site.DesignMode )
				{
					// Outside the designer, read errors are rethrown.
					throw ex;
				}
			}

			// Returns -1 when the read failed in the designer, otherwise the level-1 node count
			// that XmlRead reports.
			return nNodeCount;
		}// end ReadXmlFile

		public int ReadXmlText( XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(xmlReader); 

			return ReadXmlDoc(xmlDoc, bReadData, bReadStyles);
		}//end ReadXmlText

		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead xmlr = new XmlRead();
			return xmlr.ReadXmlDoc(bReadData, bReadStyles,  xmlDoc, rp.projectProps, rp );   
		}//end ReadXmlDoc

		#endregion //ReadXmlFile

		#region TransformXmlFileIn

		/// <summary>
		///  Reads menu data from dataUrl XML according to xslFile format.
		/// </summary>
		/// <param name="dataUrl"> XML file containing menu data. </param>
		/// <param name="xslFile"> XSLT file to convert XML to menu data format. </param>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			// Existing items are cleared before the transform, so the transformed file replaces
			// the whole menu rather than adding to it.
			this.Items.Clear();

			string pathToApp = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			XmlRead xmlr = new XmlRead();
			xmlr.TransformXmlDocIn(Path.Combine(pathToApp, xslFile), Path.Combine(pathToApp, dataUrl), rp.projectProps,rp);
		}//end TransformXmlFileIn

		#endregion TransformXmlFileIn

		#region Find
		/// <summary>
		/// Finds the first item in the menu whose <see cref="Infragistics.WebUI.UltraWebNavigator.Item.Text">text</see> matches the specified text.
		/// </summary>
		/// <param name="text">The text (<see cref="Infragistics.WebUI.UltraWebNavigator.Item.Text"/>) of the item being sought.</param>
		/// <param name="caseSensitive">Specifies whether or not the search is to be done in a case-sensitive manner.</param>
		/// <returns>On success, returns the <see cref="Item"/> which matches the specifed text, otherwise returns null.</returns>
		public Item Find(string text, bool caseSensitive)
		{
			foreach(Item oNode in this)
			{
				if(compare(text, oNode.Text, caseSensitive))
					return oNode;
			}
			return null;
		}

		/// <summary>
		/// Finds the first item in the menu whose <see cref="Infragistics.WebUI.UltraWebNavigator.Item.Tag"/> matches the specified object.
		/// </summary>
		/// <param name="dataTag">The object which is contained in the Item.DataItem of the item being sought.</param>
		/// <returns>Returns the <see cref="Item"/> containing the specifed object in its <see cref="Infragistics.WebUI.UltraWebNavigator.Item.DataItem"/> property, if such
		/// an item is found, otherwise returns null.</returns>
		public Item Find(object dataTag)
		{
			foreach(Item oNode in this)
			{
				// dataTag must not be null; Equals is called on it for every item.
				if(dataTag.Equals(oNode.Tag))
					return oNode;
			}
			return null;
		}

		/// <summary>
		/// Finds the next item in the menu whose <see cref="Item.Text">text</see> matches the specified text and which comes after the specifed item.
		/// </summary>
		/// <param name="startAfterItem">The item in the tree after which to perform the search.</param>
		/// <param name="text">The text (<see cref="Item.Text"/>) of the item being sought.</param>
		/// <param name="caseSensitive">Specifies whether or not the search is to be done in a case-sensitive manner.</param>
		/// <returns>On success, returns the <see cref="Item"/> which matches the specifed text, otherwise returns null.</returns>
		/// <remarks>
		/// The search is performed beginning at the specifed item and continues to the last root-level
		/// item in the tree. 
		/// </remarks>
		public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
		{
			// The search begins after startAfterItem, in the enumerator's order.
			IEnumerator enumerator = new ItemEnumerator(this, startAfterItem);
			bool moveResult = enumerator.MoveNext();

			while(moveResult)
			{
				Item oNode = (Item)enumerator.Current;
				if(oNode != null && compare(text, oNode.Text, caseSensitive))
					return oNode;
				moveResult = enumerator.MoveNext();
			}

			return null;
		}	
	
		private bool compare(string a, string b, bool bCase)
		{
			bool bSame = false;
			// A case-insensitive compare uses the current culture, so results can change with the
			// request culture.
			bSame = String.Compare(a, b, !bCase, System.Globalization.CultureInfo.CurrentCulture) == 0;
			return bSame;
		}
		/// <summary>
		/// Finds the next item in the menu whose <see cref="Infragistics.WebUI.UltraWebNavigator.Item.Tag"/> matches the specified object and which comes after the specifed item.
		/// </summary>
		/// <param name="startAfterItem">The item in the tree after which to perform the search.</param>
		/// <param name="dataTag">The object which is contained in the Item.DataItem of the item being sought.</param>
		/// <returns>Returns the <see cref="Item"/> containing the specifed object in its <see cref="Infragistics.WebUI.UltraWebNavigator.Item.DataItem"/> property, if such
		/// an item is found, otherwise returns null.</returns>
		/// <remarks>
		/// The search is performed beginning at the specifed item and continues to the last root-level
		/// item in the tree. 
		/// </remarks>
		public Item FindNext(Item startAfterItem, object dataTag)
		{
			IEnumerator enumerator = new ItemEnumerator(this, startAfterItem);
			bool moveResult = enumerator.MoveNext();

			while(moveResult)
			{
				Item oNode = (Item)enumerator.Current;
				if(oNode != null && dataTag.Equals(oNode.Tag))
					return oNode;
				moveResult = enumerator.MoveNext();
			}

			return null;
		}
		#endregion //Find
		
		#region GetEnumerator

		/// <summary>
		/// Returns a tree node enumerator object.
		/// </summary>
		/// <returns>An IEnumerator object for iterating through the nodes in the tree.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new ItemEnumerator(this);
		}

		#endregion //GetEnumerator

		#region getRenderer

		private NavRendererBase getRenderer()
		{			
			// In the designer the DHTML renderer is always used; at run time the browser checks
			// below decide.
			if ( this.Site != null && this.Site.DesignMode )
			{
				renderer = new RenderDhtmlMenu(rp);
				return renderer;
			}
			
			if ( BrowserTarget == BrowserTarget.DownLevel )
			{
				// Down-level rendering forces the browser name "Nav4" into the render properties.
				rp.Browser = "Nav4";
				renderer = new RenderDownLevelMenu ( rp );
			}
			else if ( BrowserTarget == BrowserTarget.UpLevel)
			{			
				renderer = new RenderDhtmlMenu(  rp );
			}
			else
			{
				string name = Page.Request.Browser.Browser;
				string sVer = Page.Request.Browser.Version;
			
				// Only the major version is used; "6.0" gives 6. A version that fails to parse
				// leaves 0, which picks down-level output.
				string [] parts = sVer.Split('.');
				int nVer = 0;
				try 
				{
					if ( parts.Length > 0 )
					{
						nVer= Convert.ToInt32(parts[0]);
					}
				}
				catch ( Exception )
				{
				}

				if ( name == "IE")
				{
					// Only IE and Netscape above major version 4 get DHTML; every other browser
					// name gets plain HTML.
					if ( nVer > 4 )

					{				
						renderer = new RenderDhtmlMenu(  rp );
					}
					else
					{
						renderer = new RenderDownLevelMenu ( rp );
					}
				}	
				else if ( name == "Netscape")
				{
					if ( nVer > 4 )
					{								
						renderer = new RenderDhtmlMenu(  rp );
					}
					else
					{
						renderer = new RenderDownLevelMenu ( rp );
					}
				}
				else
				{
					renderer = new RenderDownLevelMenu ( rp );
				}
			}// end if Auto

			return renderer;
		}// end getRenderer

		#endregion //getRenderer

		#region PreRenderMenu

		/// <summary>
		/// PreRenderMenu here to find out if we need to fire Control level events.
		/// </summary>
		public void PreRenderMenu(object sender, EventArgs e)		
		{
			// Colons and underscores are removed so the name can serve in script identifiers. As a
			// result, distinct UniqueIDs such as "a_b" and "ab" map to the same name and share
			// script block keys.
			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace(":","");
			rp.Name = rp.Name.Replace("_","");
			rp.UniqueID=this.UniqueID;
		
			rp.webMenu = this;	// Provides pass through of Client-System to renderer.
			rp.owner = this;

			// The renderer chosen here is reused by Render unless design mode forces it to be
			// rebuilt.
			if ( renderer == null)
				renderer = getRenderer();
			
			// AutoPostBack turns on both server events; otherwise each is enabled only when a
			// handler is attached.
			if ( AutoPostBack )
			{				
				rp.FireMenuItemClickedEvent = true;
				rp.FireMenuItemCheckedEvent = true;
			}
			else
			{
				if ( MenuItemClicked != null )
					rp.FireMenuItemClickedEvent = true;
				else
					rp.FireMenuItemClickedEvent = false;

				if ( MenuItemChecked != null )
					rp.FireMenuItemCheckedEvent = true;
				else
					rp.FireMenuItemCheckedEvent = false;
			}// end else

			String pathToApp = Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			rp.MenuProps.javaArraysFileName = pathToApp;
			rp.MenuProps.javaArraysFileName +=@"HM_Arrays.js";

			// Register for Menu Click
			Page.RegisterRequiresRaiseEvent((IPostBackEventHandler)this);
			// The returned reference is discarded; the call is kept so the page emits its postback
			// script.
			Page.GetPostBackEventReference(this);			
			
			// Register the common scripts that need to be output once per page.
			Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource( Page, rp.JavaScriptFileNameCommon );

			// We'll now render script tags for all of the scripts but if the scripts exist on the server
			// resolve them and then add them as external script files. This reduces the size of the
			// generated page and makes targeting multiple .Net browsers much easier due its ability to
			// create conditional script tags base on the browser level and/or platform.
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
				JavaScriptFileNameDefault, string.Empty,
				this.JavaScriptFilename, "ig_webmenu.js", 
				this, "IGWebMenuScript");

			// Register the client side script for the control.
			string scriptJS = renderer.RenderGeneralJavaScript();

			//Added for Down Level support
			int a = scriptJS.IndexOf("HM_Loader.js");
			
			// Down-level script and DHTML script use different keys. Every menu of one kind shares
			// a key, so only the first menu's general script on a page is emitted.
			if ( a != -1 )
			{				
				this.Page.RegisterClientScriptBlock("IGServerMenuDownLevel", scriptJS );
			}
			else
			{			
				this.Page.RegisterClientScriptBlock("IGServerMenuJS", scriptJS );
			}

			string scriptCSS = renderer.RenderStyleClasses();
			// Style and specific script blocks are keyed by the menu name, so each menu on the
			// page gets its own.
			this.Page.RegisterClientScriptBlock("IGSMenu_" + rp.Name, scriptCSS );

			string m1; 
			m1 = renderer.RenderSpecificJavaScript();			
			this.Page.RegisterClientScriptBlock(rp.Name + "JavaScript", m1 );
		}
		#endregion //PreRenderMenu

		#region Render

		/// <summary>
		/// Render string for server controls.
		/// </summary>
		/// <param name="output">HtmlTextWriter</param>
		protected override void Render(System.Web.UI.HtmlTextWriter output )
		{
			if ( this.Site != null && this.Site.DesignMode )
			{
				rp.DesignMode = true;
			}

			rp.Name = this.UniqueID;
			rp.Name = rp.Name.Replace(":","");
			rp.Name = rp.Name.Replace("_","");

			rp.UniqueID=this.UniqueID;
		
			rp.webMenu = this;	// Provides pass through of Client-System to renderer.
			rp.owner = this;

			// Design mode always rebuilds the renderer so designer output stays in step with
			// edits.
			if ( renderer == null || rp.DesignMode )
				renderer = getRenderer();							

			rp.Style.Cursor = Cursor;
	
			rp.Enabled = base.Enabled;
			rp.Visible = this.Visible;
			rp.enableViewState = this.EnableViewState;
			
			//added to make the menu abiding to absolutely positioned nature,by retrieving the absolute position 
			//styles set by the user or by the visual element VE.
			rp.Left = base.Attributes.CssStyle["LEFT"];
			rp.Top=  base.Attributes.CssStyle["TOP"];
			rp.Position = base.Attributes.CssStyle["POSITION"];			
			//end of absolute position code

			renderer.Render(output);
		}// End of control_Render
		#endregion //Render

		#region LoadViewState

		/// <summary>
		/// Load Stateful Properties from Server
		/// </summary>
		/// <param name="savedState">unmarshalled ViewState from Response</param>
		protected override void LoadViewState(object savedState)
		{
			Object baseState = null;
			object[] myState = null;

			// View state is either null or a two-element array of base state followed by render
			// state, matching SaveViewState. Any other length throws.
			if ( savedState != null )
			{
				myState = (object[])savedState;

				if ( myState.Length != 2 )
				{
					throw new ArgumentException("Invalid ViewState");
				}

				baseState = myState[0];
			}

			base.LoadViewState(baseState);

			if ( myState != null && myState[1] != null )
			{
				((IStateManager)rp).LoadViewState(myState[1]);
			}

			// After the state is restored, the items need their parent links and owning control
			// set again before they are used.
			dataBinding.rp = rp;
			rp.Items.setReferences(null);
			rp.Items.setControl ( this );
		}
		#endregion //LoadViewState

		#region TrackViewState

		/// <summary>
		/// Keep track of stateful changes to properties
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)rp).TrackViewState();
		}

		#endregion //TrackViewState

		#region SaveViewState

		/// <summary>
		/// Save Stateful Properties on Server
		/// </summary>
		/// <returns>unmarshalled ViewState from the Response</returns>
		protected override object SaveViewState()
		{
			
			object baseState = base.SaveViewState();
			object myState = ((IStateManager)rp).SaveViewState();
			
			// Returns null when neither part has state, so nothing is stored; LoadViewState treats
			// null as no saved state.
			if ( baseState != null || myState != null )
			{
				object[] allStates = new object[2];
				allStates[0] = baseState;
				allStates[1] = myState;
    
				return allStates;
			}

			return null;

		}
		#endregion //SaveViewState

		#region Local Variables
		private string _value = "";
		private string dataMember=null;
		private object dataSource=null;
		private NavRendererBase renderer = null;

		[NonSerialized ()]
		private int[] levelCounters = new int[30]; //an array with enough space to keep a counter for each level

		#endregion //Local Variables

		#region Infragistics Source Cleanup (Region)

		internal static string SubMenuImageDefault = "ig_menuTri.gif";
		internal static string JavaScriptFileNameDefault = "/ig_common/20051/scripts/ig_webmenu.js";

		#endregion //Infragistics Source Cleanup (Region)

	}
}
