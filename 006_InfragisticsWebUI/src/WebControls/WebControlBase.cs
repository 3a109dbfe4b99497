namespace Infragistics.WebUI.WebControls
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Runtime;
	using System.ComponentModel;
	using System.Xml;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Util.Serialization;
	using Infragistics.WebUI.Util;

	


	public abstract class WebControlBase : System.Web.UI.WebControls.WebControl,IProvideImageDirectoryResolution, ISupportPresetSerialization
	{

		const string	ImageDirectoryDefault = "/ig_common/images/";

		protected WebControlBase()	{ }
		protected WebControlBase(System.Web.UI.HtmlTextWriterTag tag) : base(tag) { }
		
		/// <summary>
		/// a URL value that specifies the location of the images to be used by this control. The default value is '/ig_common/images/'. A letter '/' will be appended at the end if not specified in the string.
		/// The is used to resolve paths. For example if a 'flyout.gif' was the image used to render the Control at run time and the value of this property was 'IG_CommonImages' then the url after resolution would look like '+ Application.Path + "/IG_CommonImages/flyout.gif . '
        /// </summary>
        [LocalizedCategory("LC_Images")]
        [DefaultValue(ImageDirectoryDefault)]
        [LocalizedDescription("LD_WebControlBase_ImageDirectory")]
		public virtual string ImageDirectory
		{
			get
			{ 
				Object	folder = ViewState["ImageDirectory"];
				
				// Falls back to the default only when nothing was stored. An explicitly stored
				// null or blank string comes back as-is, not as the default.
				return ( folder != null ) ? (string)folder : ImageDirectoryDefault; 
			}
			set 
			{   
				string valueAdj = value;

				// null and empty ok
				if ( value == null || value.Trim().Length == 0 )
				{
					// Null or blank values are stored untouched, with no slash added. So the
					// getter can return an empty directory, and ResolveImageUrl then leaves
					// relative URLs unprefixed.
					ViewState["ImageDirectory"] = value;
					return;
				}

				// convert to forward slash
				valueAdj = valueAdj.Replace ('\\','/');

				// add the trailing slash - but only if not already there
				if (valueAdj != null && valueAdj.Length > 0 && ! valueAdj.EndsWith("/"))
					valueAdj += "/";

				// Example: "images\\menu" is stored as "images/menu/". "img/" is stored unchanged.
				ViewState["ImageDirectory"]	= valueAdj; 
			}
		}


		protected virtual string PresetMaskResourcePath
		{
			get
			{
				// The resource name is built from the runtime type, so each derived control looks
				// for its own mask. For example, a control Foo in namespace N looks for
				// "N.FooPresetMask.xml" in the assembly that defines Foo.
				return this.GetType().Namespace + "." + this.GetType().Name + "PresetMask.xml";
			}
		}
		

		[System.ComponentModel.DefaultValue(BrowserTarget.Auto)]
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebControlBase_BrowserTarget")]
		public virtual BrowserTarget BrowserTarget
		{ 
			get
			{ 
				Object o = ViewState["BrowserTarget"]; 
				if(o==null)
					return BrowserTarget.Auto;
				else
					return (BrowserTarget)o;
			} 
			set 
			{ ViewState["BrowserTarget"]=value; } 
		}


		System.Xml.XmlDocument			filterDoc = null ;
		/// <summary>
		/// The mask is loaded lazily and then cached. A missing resource returns null, and so does
		/// any load failure, because the catch swallows it. Neither result is cached, so the
		/// assembly is probed again on every access until a load succeeds.
		/// </summary>
		XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				// cached
				if ( filterDoc != null)
					return filterDoc;
				
				XmlDocument	temp = null;
				Stream str = null;
				XmlTextReader xtr = null;
				try
				{
					str = this.GetType().Assembly.GetManifestResourceStream ( this.PresetMaskResourcePath );

					// this is ok because not all controls need presets
					if( str == null )
						return null;

					xtr = new XmlTextReader (str);
					if ( xtr != null )
					{
						// build the document
						temp = new System.Xml.XmlDocument(); 
						temp.Load(xtr);
					}

					// cache
					filterDoc = temp;
				}
				catch { }
				finally
				{
					// The reader is closed before the underlying stream, and both are closed on
					// every path, including the early null return.
					if ( xtr != null )
						xtr.Close();
					xtr = null;
					if ( str != null)
						str.Close();
					str = null;
				}
				return filterDoc;
			}
		}

		string IProvideImageDirectoryResolution.ImageDirectory
		{
			get { return this.ImageDirectory; }
		}
		string IProvideImageDirectoryResolution.ImageDirectoryResolved
		{
			get { return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory (this.ImageDirectory, this); }
		}

		/// <summary>
		/// Relative URLs get the image directory as a prefix. URLs starting with '~' or '.' are
		/// passed through, since they are already app-relative or explicitly relative. Example:
		/// with directory "/ig_common/images/", "menu\\a.gif" becomes
		/// "/ig_common/images/menu/a.gif" before final resolution.
		/// </summary>
		string IProvideImageDirectoryResolution.ResolveImageUrl ( string url )
		{
			// these calcs are called from the helper class after checking for either rooted or fullypath
			// we also have to handle the root path added, but just the virtual path
			string u = url;

			string s = this.ImageDirectory;
			
			// adjust only relative url if directory not ""
			if (u != null && u.Length > 0 && s != null && s.Length > 0)
			{
				char	c1 = u[0];
				if ( c1 != '~' && c1 != '.')
				{
					// The setter already adds the trailing slash, but an overriding ImageDirectory
					// may not, so it is checked again here.
					if (s[s.Length-1] != '/')
						s += "/";
					u = url.Replace("\\","/");		// fwd slash only
					// A leading slash is dropped so the join does not produce a double slash, as
					// in "/images//a.gif".
					if (u[0] == '/')
						u = u.Substring(1);			// skip fwd slash
					u = s + u;
				}
			}
			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(u,this);
		}


        #region IsDesignMode
				
		/// <summary>
		/// -1 means not yet determined, 0 means run time, and 1 means design time.
		/// </summary>
		int				designMode = -1 ;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool IsDesignMode
		{
			get
			{
				// The result is cached only once it is known. While the control is not yet sited
				// and has no Page, designMode stays at -1 and the property reports false, but it
				// is re-evaluated on the next access.
				if (designMode < 0)
				{
					// 1 Call Site.DesignMode to determine whether the control is currently on a design surface
					Page	page = Page;
					bool isSite = (this.Site != null && this.Site.DesignMode);
					bool isPageSite = (page != null && page.Site != null && page.Site.DesignMode);
					if ( isSite || isPageSite)
					{
						designMode = 1;
					}
					// 2 not on a design surface but already placed on a page
					else if (page != null)
					{
						// Once a Page exists without a design-time site, run time is fixed for the
						// life of this instance.
						designMode = 0;
					}
				}

				return designMode > 0;
			}
		}

		#endregion IsDesignMode
		#region Client


		ClientMachine	clientMachine;
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ClientMachine Client
		{
			get
			{
				// dynamically allocate since ViewState not enabled yet at this point
				if (clientMachine == null)
				{
					// Created once and kept for the control's lifetime. If this is first touched
					// before IsDesignMode can settle, FillValues runs under that early answer and
					// is never retried.
					clientMachine = new ClientMachine();
					
					// the detect code causes problems with VS so dont call
					// if design mode
					if (IsDesignMode == false)
					{
						clientMachine.FillValues(this);
					}
				}
				return clientMachine;
			}
		}



		#endregion Client
		#region UpdateDesigner

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateDesigner(string propName)
		{
			if (this.IsDesignMode)
			{
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, propName);
			}
		}
				
				
		#endregion UpdateDesigner
		#region ToString

		public override String ToString()
		{
			return "";
		}
				
				
		#endregion ToString
		#region Reset

		/// <summary>
		/// This clears every ViewState-backed property, including ImageDirectory and BrowserTarget,
		/// so their getters fall back to their defaults. Derived controls that keep state elsewhere
		/// must override this to reset it.
		/// </summary>
		public virtual void Reset()
		{
			ViewState.Clear();
		}

		#endregion Reset
		#region SavePreset
		
		/// <summary>
		/// Saves presets to a file.
		/// All control properties are saved in the XML preset document making it easy for a usser to revoke back to an old preset.
		/// </summary>
		/// <param name="filePath">Specify a physical file as documented in the IPresetSerializable interface.</param>
		/// <param name="name">A required unique member name for the peset. Specify null if none present as in the case of the default preset type.</param>
		/// <param name="desc">Optional. Specify null if none present.</param>
		/// <param name="presetType"></param>
		[LocalizedDescription("LD_WebControlBase_M_SavePreset_1")]
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves presets to a TextWriter.
		/// All control properties are saved in the XML preset document making it easy for a user to revoke back to an old preset.
		/// </summary>
		/// <param name="xtw">Specify a physical file as documented in the IPresetSerializable interface.</param>
		/// <param name="name">A required unique member name for the peset. Specify null if none present as in the case of the default preset type.</param>
		/// <param name="desc">Optional. Specify null if none present.</param>
		/// <param name="presetType"></param>
		[LocalizedDescription("LD_WebControlBase_M_SavePreset_2")]
		public void SavePreset(TextWriter xtw, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, xtw, name, desc, presetType);
		}

		/// <summary>
		/// Saves presets to a Stream.
		/// All control properties are saved in the XML preset document making it easy for a user to revoke back to an old preset.
		/// </summary>
		/// <param name="stream">Specify a physical file as documented in the IPresetSerializable interface.</param>
		/// <param name="name">A required unique member name for the peset. Specify null if none present as in the case of the default preset type.</param>
		/// <param name="desc">Optional. Specify null if none present.</param>
		/// <param name="presetType"></param>
		[LocalizedDescription("LD_WebControlBase_M_SavePreset_3")]
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}
		
		#endregion SavePreset
		#region LoadPreset


		/// <summary>
		/// Loads the prest from an XML document. The XML document is read in and matching properties are found on the component and loaded
		/// with defaults of the type.
		/// </summary>
		/// <param name="filePath">Specify a physical file as documented in the IPresetSerializable interface.</param>
		/// <param name="reset">True resets component first. False will keep values and overlay the preset such that the preset values are added to the instance values.</param>
		[LocalizedDescription("LD_WebControlBase_M_LoadPreset_1")]
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// Loads the prest from an XML document. The XML document is read in and matching properties are found on the component and loaded
		/// with defaults of the type.
		///
		/// Overloads
		/// </summary>
		[LocalizedDescription("LD_WebControlBase_M_LoadPreset_2")]
		public void LoadPreset(Stream xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		/// <summary>
		/// Loads the prest from an XML document. The XML document is read in and matching properties are found on the component and loaded
		/// with defaults of the type.
		/// </summary>
		[LocalizedDescription("LD_WebControlBase_M_LoadPreset_3")]
		public void LoadPreset(TextReader xtw, bool reset)
		{
			Serializer.LoadPreset(this, xtw, reset);
		}

		
		#endregion LoadPreset
	}

	
}
