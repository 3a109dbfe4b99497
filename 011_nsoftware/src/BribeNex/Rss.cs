using nsoftware.BribeNex;
using nsoftware.core;
using nsoftware.core.j2cs;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Net;

namespace nsoftware.BribeNex {
	/// <summary>
	/// The RSS control is used to create RSS 2.0 XML documents and send them to desired destinations via HTTP POST or PUT.
	/// </summary>
	[LicenseProviderAttribute(typeof(nsoftware.BribeNex.RssExtraValues))]
	[DefaultEventAttribute("OnTransfer")]
	public class Rss : System.Web.UI.Control,  nsoftware.core.ipw61a9 {
    
		#region Public Properties
    
		/// <summary>
		/// A list of acceptable MIME types for the request.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("A list of acceptable MIME types for the request.")]
		[BrowsableAttribute(true)]
		public string Accept {
			// Getters call obj without a try block, so any core exception from a read escapes
			// unwrapped. Only setters and methods convert ipw61cs into BribeNexRssException.
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.bj());
				return retval;
			}
			// Setters wrap the core exception type in BribeNexRssException, so callers only need to
			// catch that type for rejected values.
			set {
				try {
					obj.am(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The authorization scheme to be used when server authorization is to be performed.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The authorization scheme to be used when server authorization is to be performed.")]
		[BrowsableAttribute(true)]
		public RssAuthSchemes AuthScheme {
			get {
				RssAuthSchemes retval = (RssAuthSchemes) obj.a9();
				return retval;
			}
			set {
				try {
					obj.ag((int) value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Location of the current RSS channel in a hierarchy.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Location of the current RSS channel in a hierarchy.")]
		[BrowsableAttribute(true)]
		public string ChannelCategory {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.g());
				return retval;
			}
			set {
				try {
					obj.v(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// URL indicating the definition of the current RSS channel's category.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("URL indicating the definition of the current RSS channel's category.")]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ChannelCategoryDomain {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.d());
				return retval;
			}
			set {
				try {
					obj.m(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Copyright information for the current RSS channel (500 char max).
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Copyright information for the current RSS channel (500 char max).")]
		[BrowsableAttribute(true)]
		public string ChannelCopyright {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.u());
				return retval;
			}
			set {
				try {
					obj.u(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Text description of the current RSS feed (Required - 500 char max).
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Text description of the current RSS feed (Required - 500 char max).")]
		[BrowsableAttribute(true)]
		public string ChannelDescription {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.b());
				return retval;
			}
			set {
				try {
					obj.x(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// URL of the documentation for the format used in the current RSS channel.
		/// </summary>
		[DefaultValueAttribute("http://backend.userland.com/rss2")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("URL of the documentation for the format used in the current RSS channel.")]
		[BrowsableAttribute(true)]
		public string ChannelDocs {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.w());
				return retval;
			}
			set {
				try {
					obj.t(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Language code for current RSS channel.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Language code for current RSS channel.")]
		[BrowsableAttribute(true)]
		public string ChannelLanguage {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.k());
				return retval;
			}
			set {
				try {
					obj.ac(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The date of the current RSS channel's most recent content change.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The date of the current RSS channel's most recent content change.")]
		[BrowsableAttribute(true)]
		public string ChannelLastBuildDate {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.m());
				return retval;
			}
			set {
				try {
					obj.h(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// URL of the website that corresponds with the RSS feed (Required - 500 char max).
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("URL of the website that corresponds with the RSS feed (Required - 500 char max).")]
		[BrowsableAttribute(true)]
		public string ChannelLink {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.aa());
				return retval;
			}
			set {
				try {
					obj.ab(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Email address of the current RSS channel's editor.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Email address of the current RSS channel's editor.")]
		[BrowsableAttribute(true)]
		public string ChannelManagingEditor {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ab());
				return retval;
			}
			set {
				try {
					obj.l(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    

		/// <summary>
		/// The date of the current RSS channel's most recent publication.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The date of the current RSS channel's most recent publication.")]
		[BrowsableAttribute(true)]
		public string ChannelPubDate {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.n());
				return retval;
			}
			set {
				try {
					obj.j(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The title of the current RSS Feed (Required - 40 char max).
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The title of the current RSS Feed (Required - 40 char max).")]
		[BrowsableAttribute(true)]
		public string ChannelTitle {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.r());
				return retval;
			}
			set {
				try {
					obj.s(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Email address of the current RSS channel's webmaster.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Email address of the current RSS channel's webmaster.")]
		[BrowsableAttribute(true)]
		public string ChannelWebMaster {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.af());
				return retval;
			}
			set {
				try {
					obj.r(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Shows whether the component is connected.
		/// </summary>
		[DefaultValueAttribute(false)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Shows whether the component is connected.")]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected {
			get {
				bool retval = obj.bs();
				return retval;
			}
			// The connection flag lives on the core's base type, hence the cast. Setting it asks
			// the core object to connect or disconnect rather than just storing a flag.
			set {
				try {
					((nsoftware.core.ipw61cc)obj).e(value);
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}

		/// <summary>
		/// Name or IP address of firewall (optional).
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("Firewall")]
		[DescriptionAttribute("Name or IP address of firewall (optional).")]
		[BrowsableAttribute(true)]
		public string FirewallHost {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cl());
				return retval;
			}
			set {
				try {
					obj.bg(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// A password if authentication is to be used when connecting through the firewall.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("Firewall")]
		[DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")]
		[BrowsableAttribute(true)]
		public string FirewallPassword {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cv());
				return retval;
			}
			set {
				try {
					obj.bb(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Port of the firewall to connect to.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("Firewall")]
		[DescriptionAttribute("Port of the firewall to connect to.")]
		[BrowsableAttribute(true)]
		public int FirewallPort {
			get {
				int retval = obj.cq();
				return retval;
			}
			set {
				try {
					obj.ar(value);
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Determines the type of firewall to connect through.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("Firewall")]
		[DescriptionAttribute("Determines the type of firewall to connect through.")]
		[BrowsableAttribute(true)]
		public RssFirewallTypes FirewallType {
			get {
				RssFirewallTypes retval = (RssFirewallTypes) obj.cm();
				return retval;
			}
			set {
				try {
					// as is a C# keyword, so the core method name needs the @ escape.
					obj.@as((int) value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// A user name if authentication is to be used connecting through a firewall.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("Firewall")]
		[DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")]
		[BrowsableAttribute(true)]
		public string FirewallUser {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cc());
				return retval;
			}
			set {
				try {
					obj.bc(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Determines what happens when the server issues a redirect.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Determines what happens when the server issues a redirect.")]
		[BrowsableAttribute(true)]
		public RssFollowRedirects FollowRedirects {
			get {
				RssFollowRedirects retval = (RssFollowRedirects) obj.a6();
				return retval;
			}
			set {
				try {
					obj.z((int) value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The current status of the component.
		/// </summary>
		[DefaultValueAttribute(true)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The current status of the component.")]
		[BrowsableAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			// Read-only. Its value comes only from the core object's state during and after
			// transfers.
			get {
				bool retval = obj.am();
				return retval;
			}
		}
    
		/// <summary>
		/// URL associated with the channel's associated image.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("URL associated with the channel's associated image.")]
		[BrowsableAttribute(true)]
		public string ImageLink {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ad());
				return retval;
			}
			set {
				try {
					obj.n(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The title of the channel's associated image.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The title of the channel's associated image.")]
		[BrowsableAttribute(true)]
		public string ImageTitle {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.j());
				return retval;
			}
			set {
				try {
					obj.g(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// URL location of the channel's associated image.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("URL location of the channel's associated image.")]
		[BrowsableAttribute(true)]
		public string ImageURL {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ag());
				return retval;
			}
			set {
				try {
					obj.z(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Each Item* indexer is created once in the constructor over the shared obj. Assigning a
		/// different indexer replaces it, and assigning null makes index access throw
		/// NullReferenceException.
		/// </summary>
		private ItemAuthorIndexer _ItemAuthor;
		public ItemAuthorIndexer ItemAuthor {
			get { ItemAuthorIndexer retval = _ItemAuthor; return retval; }
			set { _ItemAuthor = value;  }
		}

		private ItemCategoryIndexer _ItemCategory;
		public ItemCategoryIndexer ItemCategory {
			get { ItemCategoryIndexer retval = _ItemCategory; return retval; }
			set { _ItemCategory = value;  }
		}

		private ItemCategoryDomainIndexer _ItemCategoryDomain;
		public ItemCategoryDomainIndexer ItemCategoryDomain {
			get { ItemCategoryDomainIndexer retval = _ItemCategoryDomain; return retval; }
			set { _ItemCategoryDomain = value;  }
		}

		private ItemCommentsIndexer _ItemComments;
		public ItemCommentsIndexer ItemComments {
			get { ItemCommentsIndexer retval = _ItemComments; return retval; }
			set { _ItemComments = value;  }
		}
    
		/// <summary>
		/// The number of items in the current RSS channel.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The number of items in the current RSS channel.")]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount {
			// ItemCount is writable. A value the core object rejects surfaces as
			// BribeNexRssException.
			get {
				int retval = obj.h();
				return retval;
			}
			set {
				try {
					obj.e(value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}

		private ItemDescriptionIndexer _ItemDescription;
		public ItemDescriptionIndexer ItemDescription {
			get { ItemDescriptionIndexer retval = _ItemDescription; return retval; }
			set { _ItemDescription = value;  }
		}

		private ItemGuidIndexer _ItemGuid;
		public ItemGuidIndexer ItemGuid {
			get { ItemGuidIndexer retval = _ItemGuid; return retval; }
			set { _ItemGuid = value;  }
		}

		private ItemLinkIndexer _ItemLink;
		public ItemLinkIndexer ItemLink {
			get { ItemLinkIndexer retval = _ItemLink; return retval; }
			set { _ItemLink = value;  }
		}

		private ItemPubDateIndexer _ItemPubDate;
		public ItemPubDateIndexer ItemPubDate {
			get { ItemPubDateIndexer retval = _ItemPubDate; return retval; }
			set { _ItemPubDate = value;  }
		}

		private ItemSourceIndexer _ItemSource;
		public ItemSourceIndexer ItemSource {
			get { ItemSourceIndexer retval = _ItemSource; return retval; }
			set { _ItemSource = value;  }
		}

		private ItemSourceURLIndexer _ItemSourceURL;
		public ItemSourceURLIndexer ItemSourceURL {
			get { ItemSourceURLIndexer retval = _ItemSourceURL; return retval; }
			set { _ItemSourceURL = value;  }
		}

		private ItemTitleIndexer _ItemTitle;
		public ItemTitleIndexer ItemTitle {
			get { ItemTitleIndexer retval = _ItemTitle; return retval; }
			set { _ItemTitle = value;  }
		}
    
		/// <summary>
		/// The number of currently-defined namespaces in this RSS channel.
		/// </summary>
		[DefaultValueAttribute(0)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The number of currently-defined namespaces in this RSS channel.")]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NamespaceCount {
			// NamespaceCount counts the entries reachable through NamespacePrefixes and
			// Namespaces. AddNamespace changes it as well.
			get {
				int retval = obj.l();
				return retval;
			}
			set {
				try {
					obj.r(value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}

		private NamespacePrefixesIndexer _NamespacePrefixes;
		public NamespacePrefixesIndexer NamespacePrefixes {
			get { NamespacePrefixesIndexer retval = _NamespacePrefixes; return retval; }
			set { _NamespacePrefixes = value;  }
		}

		private NamespacesIndexer _Namespaces;
		public NamespacesIndexer Namespaces {
			get { NamespacesIndexer retval = _Namespaces; return retval; }
			set { _Namespaces = value;  }
		}
    
		/// <summary>
		/// A password if authentication is to be used.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("A password if authentication is to be used.")]
		[BrowsableAttribute(true)]
		public string Password {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.bl());
				return retval;
			}
			set {
				try {
					obj.ax(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The complete text of the RSS XML file.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The complete text of the RSS XML file.")]
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string RSSData {
			// Read-only text of the feed, produced by the core object from the current channel and
			// item properties.
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.v());
				return retval;
			}		
		}
    
		/// <summary>
		/// The RSS protocol version of the current RSS feed.
		/// </summary>
		[DefaultValueAttribute(3)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The RSS protocol version of the current RSS feed.")]
		[BrowsableAttribute(true)]
		public RssRSSVersions RSSVersion {
			// The core object stores an int. Casting back can yield a value with no named
			// RssRSSVersions member if the core holds one.
			get {
				RssRSSVersions retval = (RssRSSVersions) obj.t();
				return retval;
			}
			set {
				try {
					obj.s((int) value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The description for the current RSS channel's TextInput object.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The description for the current RSS channel's TextInput object.")]
		[BrowsableAttribute(true)]
		public string TextInputDescription {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.z());
				return retval;
			}
			set {
				try {
					obj.y(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// Processor URL for the text of the current RSS channel's TextInput object.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("Processor URL for the text of the current RSS channel's TextInput object.")]
		[BrowsableAttribute(true)]
		public string TextInputLink {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ae());
				return retval;
			}
			set {
				try {
					obj.d(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The name of the current RSS channel's TextInput object.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The name of the current RSS channel's TextInput object.")]
		[BrowsableAttribute(true)]
		public string TextInputName {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.s());
				return retval;
			}
			set {
				try {
					obj.ad(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// The title of the current RSS channel's TextInput object.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("The title of the current RSS channel's TextInput object.")]
		[BrowsableAttribute(true)]
		public string TextInputTitle {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.y());
				return retval;
			}
			set {
				try {
					obj.i(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// A timeout for the component.
		/// </summary>
		[DefaultValueAttribute(60)]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("A timeout for the component.")]
		[BrowsableAttribute(true)]
		public int Timeout {
			get {
				int retval = obj.cy();
				return retval;
			}
			set {
				try {
					obj.al(value);
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
    
		/// <summary>
		/// A user name if authentication is to be used.
		/// </summary>
		[DefaultValueAttribute("")]
		[CategoryAttribute("RSS")]
		[DescriptionAttribute("A user name if authentication is to be used.")]
		[BrowsableAttribute(true)]
		public string User {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.a1());
				return retval;
			}
			set {
				try {
					obj.av(nsoftware.core.j2cs.ipw61aa.a(value));
					
				}
				catch (nsoftware.core.ipw61cs ex) {
					throw new BribeNexRssException(ex);
				}
			}
		}
		#endregion
    
		#region Public Methods
    
		/// <summary>
		/// Sets or retrieves a configuration setting.
		///
		/// </summary>
		/// <remarks>
		/// This method is provided to allow the programmer a generic interface for setting component-specific parameters.
		///
		/// </remarks>
		/// <param name="configurationString">A configuration string.</param>
		///
		/// <returns>The value of the configuration setting, if the method is used to retrieve a value.
		/// </returns>
		public string Config(string configurationString) {
			// One generic entry point for settings that have no property of their own. The same
			// call can set or read, and the core object decides which from the string.
			try {
				return nsoftware.core.j2cs.ipw61aa.a(obj.bi(nsoftware.core.j2cs.ipw61aa.a(configurationString)));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Adds an item to the current feed.
		/// </summary>
		/// <param name="title">The title of the item being added.</param>
		/// <param name="description">The description of the item being added.</param>
		/// <param name="link">The URL associated with the item being added.</param>
		public void AddItem(string title, string description, string link) {
			try {
				obj.a(nsoftware.core.j2cs.ipw61aa.a(title), nsoftware.core.j2cs.ipw61aa.a(description), nsoftware.core.j2cs.ipw61aa.a(link));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Adds a namespace element to the feed.
		/// </summary>
		/// <param name="prefix">The namespace's prefix attribute.</param>
		/// <param name="namespaceURI">The namespace's URI attribute.</param>
		public void AddNamespace(string prefix, string namespaceURI) {
			try {
				obj.d(nsoftware.core.j2cs.ipw61aa.a(prefix), nsoftware.core.j2cs.ipw61aa.a(namespaceURI));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Retrieves a remote feed and processes it, making its data available through control properties.
		/// </summary>
		/// <param name="URL">The URL of the document.</param>
		public void GetFeed(string URL) {
			try {
				// Replaces the current channel and item properties with the parsed remote feed.
				obj.e(nsoftware.core.j2cs.ipw61aa.a(URL));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Returns the value of the given control property.
		/// </summary>
		/// <param name="propertyName">A property name.</param>
		///
		/// <returns>The string value of the supplied property.
		/// </returns>
		public string GetProperty(string propertyName) {
			try {
				return nsoftware.core.j2cs.ipw61aa.a(obj.w(nsoftware.core.j2cs.ipw61aa.a(propertyName)));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Retrieves a document (file) and delivers the document text as a parameter of the "OnTransfer"
		/// event.
		/// </summary>
		/// <param name="URL">The URL of the document.</param>
		public void GetURL(string URL) {
			try {
				// Unlike GetFeed, the document text arrives through OnTransfer chunks rather than
				// being parsed into properties.
				obj.o(nsoftware.core.j2cs.ipw61aa.a(URL));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Uploads the current RSS feed to the given URL.
		/// </summary>
		/// <param name="URL">The URL to post the feed to.</param>
		public void Put(string URL) {
			try {
				// Uploads whatever the current properties produce as the feed. Properties should
				// be set before calling.
				obj.p(nsoftware.core.j2cs.ipw61aa.a(URL));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Reads a locally stored document (file) and parses it.
		/// </summary>
		/// <param name="fileName">The full path name of the document.</param>
		public void ReadFile(string fileName) {
			try {
				obj.k(nsoftware.core.j2cs.ipw61aa.a(fileName));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Resets all component data.
		/// </summary>
		public void Reset() {
			try {
				// Clears all component data, including item and namespace entries.
				obj.ac();
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Sets the value of the given control property.
		/// </summary>
		/// <param name="propertyName">A property name.</param>
		/// <param name="propertyValue">The value to set.</param>
		public void SetProperty(string propertyName, string propertyValue) {
			try {
				obj.c(nsoftware.core.j2cs.ipw61aa.a(propertyName), nsoftware.core.j2cs.ipw61aa.a(propertyValue));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}
    
		/// <summary>
		/// Writes the RSS document to a file.
		/// </summary>
		/// <param name="filename">The full path name under which the file is to be stored.</param>
		public void WriteFile(string filename) {
			try {
				obj.aa(nsoftware.core.j2cs.ipw61aa.a(filename));
			}
			catch (nsoftware.core.ipw61cs ex) {
				throw new BribeNexRssException(ex);
			}
		}

		#endregion
    
		#region Event Handling


		/// <summary>
		/// Fired immediately after a connection completes (or fails).
		/// </summary>
		[DescriptionAttribute("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		public delegate void OnConnectedHandler(object sender, RssConnectedEventArgs e);

		/// <summary>
		/// Fired to indicate changes in connection state.
		/// </summary>
		[DescriptionAttribute("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		public delegate void OnConnectionStatusHandler(object sender, RssConnectionStatusEventArgs e);

		/// <summary>
		/// Fired when a connection is closed.
		/// </summary>
		[DescriptionAttribute("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		public delegate void OnDisconnectedHandler(object sender, RssDisconnectedEventArgs e);

		/// <summary>
		/// Fired when a document finishes transferring.
		/// </summary>
		[DescriptionAttribute("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnEndTransferHandler(object sender, RssEndTransferEventArgs e);

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[DescriptionAttribute("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, RssErrorEventArgs e);

		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		[DescriptionAttribute("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnHeaderHandler(object sender, RssHeaderEventArgs e);

		/// <summary>
		/// Fired when a redirection is received from the server.
		/// </summary>
		[DescriptionAttribute("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect;
		public delegate void OnRedirectHandler(object sender, RssRedirectEventArgs e);

		/// <summary>
		/// Fired for every cookie set by the server.
		/// </summary>
		[DescriptionAttribute("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;
		public delegate void OnSetCookieHandler(object sender, RssSetCookieEventArgs e);

		/// <summary>
		/// Fired when a document starts transferring (after the headers).
		/// </summary>
		[DescriptionAttribute("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStartTransferHandler(object sender, RssStartTransferEventArgs e);

		/// <summary>
		/// Fired when the HTTP status line is received from the server.
		/// </summary>
		[DescriptionAttribute("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;
		public delegate void OnStatusHandler(object sender, RssStatusEventArgs e);

		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		[DescriptionAttribute("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnTransferHandler(object sender, RssTransferEventArgs e);
    
		/// <summary>
		/// Bridges the core object's connected callback to OnConnected. Handlers run on the thread
		/// that raised the callback, and any exception a handler throws is swallowed. This keeps a
		/// faulty handler from aborting the operation in progress inside obj, but it also means
		/// handler errors are never reported.
		/// </summary>
		void nsoftware.core.ipw61a9.a(int statusCode, nsoftware.core.j2cs.ipw61aa description)
		{
			// The event args are only built when someone is subscribed, so an unsubscribed event
			// costs no conversions.
			if (OnConnected != null) {
				RssConnectedEventArgs e = new RssConnectedEventArgs();
				e.@_StatusCode = statusCode;
				e.@_Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnConnected(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		/// <summary>
		/// This is the same bridging pattern as above, for connection-state changes. Handler
		/// exceptions are discarded.
		/// </summary>
		void nsoftware.core.ipw61a9.a(nsoftware.core.j2cs.ipw61aa connectionEvent, int statusCode, nsoftware.core.j2cs.ipw61aa description)
		{
			if (OnConnectionStatus != null) {
				RssConnectionStatusEventArgs e = new RssConnectionStatusEventArgs();
				e.@_ConnectionEvent = nsoftware.core.j2cs.ipw61aa.a(connectionEvent);
				e.@_StatusCode = statusCode;
				e.@_Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnConnectionStatus(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		void nsoftware.core.ipw61a9.b(int statusCode, nsoftware.core.j2cs.ipw61aa description)
		{
			if (OnDisconnected != null) {
				RssDisconnectedEventArgs e = new RssDisconnectedEventArgs();
				e.@_StatusCode = statusCode;
				e.@_Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnDisconnected(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		void nsoftware.core.ipw61a9.b()
		{
			if (OnEndTransfer != null) {
				RssEndTransferEventArgs e = new RssEndTransferEventArgs();
				try {
					OnEndTransfer(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		/// <summary>
		/// Reports delivery errors through the event instead of throwing. Exceptions from the
		/// handler are swallowed like the others.
		/// </summary>
		void nsoftware.core.ipw61a9.c(int errorCode, nsoftware.core.j2cs.ipw61aa description)
		{
			if (OnError != null) {
				RssErrorEventArgs e = new RssErrorEventArgs();
				e.@_ErrorCode = errorCode;
				e.@_Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnError(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		void nsoftware.core.ipw61a9.a(nsoftware.core.j2cs.ipw61aa @field, nsoftware.core.j2cs.ipw61aa value)
		{
			if (OnHeader != null) {
				RssHeaderEventArgs e = new RssHeaderEventArgs();
				e.@_Field = nsoftware.core.j2cs.ipw61aa.a(@field);
				e.@_Value = nsoftware.core.j2cs.ipw61aa.a(value);
				try {
					OnHeader(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		/// <summary>
		/// accept is a one-element array acting as an in/out flag. The core object reads accept[0]
		/// back after this returns, and that decides whether the redirect is followed.
		/// </summary>
		void nsoftware.core.ipw61a9.a(nsoftware.core.j2cs.ipw61aa location, bool[] accept)
		{
			if (OnRedirect != null) {
				RssRedirectEventArgs e = new RssRedirectEventArgs();
				e.@_Location = nsoftware.core.j2cs.ipw61aa.a(location);
				// This assumes accept has at least one element; an empty array throws
				// IndexOutOfRangeException here.
				e.@_Accept = accept[0];
				try {
					OnRedirect(this, e);
				}
				catch {
					
				}
				// The handler's decision is copied back even if the handler threw, so a value it
				// set before failing still takes effect. With no subscriber, accept[0] keeps the
				// value the core object passed in.
				accept[0] = e.@_Accept;
				
			}
			return;
    		
		}
    
		/// <summary>
		/// Raised once per cookie. All string parts are converted from the core string type before
		/// the handler sees them.
		/// </summary>
		void nsoftware.core.ipw61a9.a(nsoftware.core.j2cs.ipw61aa name, nsoftware.core.j2cs.ipw61aa value, nsoftware.core.j2cs.ipw61aa expires, nsoftware.core.j2cs.ipw61aa domain, nsoftware.core.j2cs.ipw61aa path, bool secure)
		{
			if (OnSetCookie != null) {
				RssSetCookieEventArgs e = new RssSetCookieEventArgs();
				e.@_Name = nsoftware.core.j2cs.ipw61aa.a(name);
				e.@_Value = nsoftware.core.j2cs.ipw61aa.a(value);
				e.@_Expires = nsoftware.core.j2cs.ipw61aa.a(expires);
				e.@_Domain = nsoftware.core.j2cs.ipw61aa.a(domain);
				e.@_Path = nsoftware.core.j2cs.ipw61aa.a(path);
				e.@_Secure = secure;
				try {
					OnSetCookie(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		void nsoftware.core.ipw61a9.a()
		{
			if (OnStartTransfer != null) {
				RssStartTransferEventArgs e = new RssStartTransferEventArgs();
				try {
					OnStartTransfer(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		void nsoftware.core.ipw61a9.b(nsoftware.core.j2cs.ipw61aa HTTPVersion, int statusCode, nsoftware.core.j2cs.ipw61aa description)
		{
			if (OnStatus != null) {
				RssStatusEventArgs e = new RssStatusEventArgs();
				e.@_HTTPVersion = nsoftware.core.j2cs.ipw61aa.a(HTTPVersion);
				e.@_StatusCode = statusCode;
				e.@_Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnStatus(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		/// <summary>
		/// Forwards each transferred chunk. bytesTransferred is a running count, not this chunk's
		/// size. The byte array is handed to the handler as received, with no text decoding here.
		/// </summary>
		void nsoftware.core.ipw61a9.a(long bytesTransferred, byte[] text)
		{
			if (OnTransfer != null) {
				RssTransferEventArgs e = new RssTransferEventArgs();
				e.@_BytesTransferred = bytesTransferred;
				e.@_TextB = text;
				try {
					OnTransfer(this, e);
				}
				catch {
					
				}
				
			}
			return;
    		
		}
    
		#endregion
    
		#region Indexers
    
		/// <summary>
		/// The constructor takes Object and casts it, so passing anything other than the core
		/// instance throws InvalidCastException. The indexer's index is passed straight to the core
		/// object; any range check happens there and surfaces as BribeNexRssException.
		/// </summary>
		public class ItemAuthorIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemAuthorIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item author field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.k(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.e(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemCategoryIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemCategoryIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item category field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.j(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.q(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemCategoryDomainIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemCategoryDomainIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item category domain field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.q(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.a(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemCommentsIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemCommentsIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item comments field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.y(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.f(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemDescriptionIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemDescriptionIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item description field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.m(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.g(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemGuidIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemGuidIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item guid field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.o(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.i(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemLinkIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemLinkIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item link field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.p(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.n(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemPubDateIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemPubDateIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item pub date field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.t(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.j(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemSourceIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemSourceIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item source field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.f(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.o(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemSourceURLIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemSourceURLIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item source url field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.h(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.c(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class ItemTitleIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal ItemTitleIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The value of the item title field.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.x(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.h(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		/// <summary>
		/// Index i here pairs with index i in NamespacesIndexer; together they form one prefix/URI
		/// namespace entry.
		/// </summary>
		public class NamespacePrefixesIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal NamespacePrefixesIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The prefix of the namespace.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.i(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.p(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}

		public class NamespacesIndexer {
			private nsoftware.core.ipw61ep obj;
			
			internal NamespacesIndexer(Object obj) {
				this.obj = (nsoftware.core.ipw61ep) obj;
			}
			
			/// <summary>
			/// The URI of the namespace.
			/// </summary>
			public string this[int index] {
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.g(index));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
				set {
					try {
						obj.l(index, nsoftware.core.j2cs.ipw61aa.a(value));
					} catch (nsoftware.core.ipw61cs ex) {
						throw new BribeNexRssException(ex);
					}
				}
			}
		
		}
		#endregion

		#region Velocity Methods
		private static object GetHttpContextBase() {
			object context = HttpContext.Current;
			return context;
		}

		/// <summary>
		/// HttpContext.Current is null outside an ASP.NET request, for example in the designer or
		/// on a background thread. Any exception while reading it is also turned into null.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Treats a request as local when its client address equals the first address the host name
		/// resolves to, or starts with "127.0.0.". The comparison is a plain string match, so other
		/// loopback forms such as "::1" or other 127.x addresses do not count. Any exception,
		/// including a failed DNS lookup, yields false.
		/// </summary>
		private static bool FromLocalHostBase() {
			object context = GetHttpContext();
			if (context != null) {
				try {
					HttpContext httpContext = (HttpContext)context;
					string localhost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (httpContext.Request.UserHostAddress.Equals(localhost)) return true;
					if (httpContext.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
				} catch (Exception) {}
			}
			return false;
		}

		/// <summary>
		/// A second guard, so nothing thrown by the local-host check can escape into the
		/// constructor.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			} catch {}
			return false;
		}

		private static readonly object licenseManagerLock = new object();
		#endregion

		#region ASP.NET Control Methods
		/// <summary>
		/// Output is produced only when there is no HttpContext, meaning design time. At runtime in
		/// a page the control renders nothing. Template slots: {0} is this control's ToString, {1}
		/// is ID, {2} is the banner text.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (HttpContext.Current == null) {
				output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		/// <summary>
		/// A format string for string.Format. Literal braces added to it would have to be doubled.
		/// </summary>
		private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
				              "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
				              "              <tr><td>{2}</td></tr>\r\n" +
				              "            </table>";
		#endregion

		#region Init / Dispose
		/// <summary>
		/// Rss Component
		/// </summary>
		public Rss() : this((System.ComponentModel.IContainer) null, null) {
		}
		
		/// <summary>
		/// Rss Component
		/// </summary>
		/// <param name="container">IContainer</param>
		public Rss(System.ComponentModel.IContainer container) : this(container, null) {
		}

		/// <summary>
		/// Rss Component
		/// </summary>
		/// <param name="initstr">String member</param>
		public Rss(string initstr) : this((System.ComponentModel.IContainer) null, initstr) {
		}
		
		/// <summary>
		/// Rss Component
		/// </summary>
		/// <param name="container">IContainer</param>
		/// <param name="initstr">String member</param>
		public Rss(System.ComponentModel.IContainer container, string initstr) {
			// Construction order matters: obj must exist before the indexers, because each indexer
			// captures obj at construction. Replacing obj later would leave them pointing at the
			// old instance.
			string inits = initstr;
			if (container != null)	container.Add(this);
			try {
				obj = new nsoftware.core.ipw61ep(this, this);
				ItemAuthor = new ItemAuthorIndexer(obj);
				ItemCategory = new ItemCategoryIndexer(obj);
				ItemCategoryDomain = new ItemCategoryDomainIndexer(obj);
				ItemComments = new ItemCommentsIndexer(obj);
				ItemDescription = new ItemDescriptionIndexer(obj);
				ItemGuid = new ItemGuidIndexer(obj);
				ItemLink = new ItemLinkIndexer(obj);
				ItemPubDate = new ItemPubDateIndexer(obj);
				ItemSource = new ItemSourceIndexer(obj);
				ItemSourceURL = new ItemSourceURLIndexer(obj);
				ItemTitle = new ItemTitleIndexer(obj);
				NamespacePrefixes = new NamespacePrefixesIndexer(obj);
				Namespaces = new NamespacesIndexer(obj);
				// These calls push the same defaults the DefaultValueAttribute values advertise,
				// so designer "reset" and runtime state agree. The core object reuses method names
				// across properties with different argument types. For example, obj.z(int) sets
				// FollowRedirects while obj.z(string) sets ImageURL. Changing a cast or literal
				// type therefore silently retargets a different property.
				obj.am(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.ag(0);
				obj.v(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.u(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.x(nsoftware.core.j2cs.ipw61aa.a(""));
				// ChannelDocs default; it must stay in step with the DefaultValueAttribute on
				// ChannelDocs.
				obj.t(nsoftware.core.j2cs.ipw61aa.a("http://backend.userland.com/rss2"));
				obj.ac(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.h(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.ab(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.l(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.j(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.s(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.r(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.bg(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.bb(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(nsoftware.core.j2cs.ipw61aa.a(""));
				// z with an int argument is FollowRedirects (0), not ImageURL; see line 1858 for
				// the string overload.
				obj.z(0);
				obj.n(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.g(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.z(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.ax(nsoftware.core.j2cs.ipw61aa.a(""));
				// s with an int argument sets RSSVersion to 3, matching its DefaultValueAttribute;
				// the string overload at line 1848 is ChannelTitle.
				obj.s(3);
				obj.y(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.d(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.ad(nsoftware.core.j2cs.ipw61aa.a(""));
				obj.i(nsoftware.core.j2cs.ipw61aa.a(""));
				// Timeout default of 60, matching the attribute on Timeout.
				obj.al(60);
				obj.av(nsoftware.core.j2cs.ipw61aa.a(""));
			} catch (nsoftware.core.ipw61cs) { }
			// A non-null initstr takes a separate path and skips the LicenseManager checks below
			// entirely. The value 59 is passed through unchanged.
			var extraValues = inits;
			if (extraValues != null) nsoftware.core.ipw61e5.a(59, typeof(Rss), extraValues);
			else {
			// When the current request comes from the local machine, the constructor returns
			// before any validation, so lob stays null for this instance.
			if (FromLocalHost()) {
				return;
			}
			// In a web request at runtime, validation runs under a temporarily swapped
			// LicenseContext. The lock on typeof(LicenseManager) serializes this across all
			// controls doing the same. LockContext stops other code from replacing the context
			// while Validate runs.
			if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				lock (typeof(LicenseManager)) {
					LicenseContext prevContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Rss), this);
					} catch	(Exception) {
						int licResult = 0;
						nsoftware.core.ipw61e5.a(59, typeof(Rss), ref licResult);
					} finally {
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = prevContext;
					}
				}
			}
			else {
				// Outside a web request, or at design time, Validate throws on failure. The
				// returned License is kept in lob so MyDispose can release it.
				lob = LicenseManager.Validate(typeof(Rss), this);
			}
			}
    		
		}
    
		/// <summary>
		/// lob is nulled after disposal so a repeated call does not dispose it twice. obj.Dispose,
		/// however, runs on every call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}
		
		/// <summary>
		/// The finally block guarantees the Control base class is disposed even if releasing the
		/// license or obj throws.
		/// </summary>
		public override void Dispose() {
			try {
				MyDispose();
			}
			finally {
				base.Dispose();
			}
		}
		
		/// <summary>
		/// The single core instance that holds all feed state. Every property, method and indexer
		/// on this control reads and writes through it.
		/// </summary>
		internal nsoftware.core.ipw61ep obj;
		private System.ComponentModel.License lob;
		[EditorAttribute(typeof(AboutRssTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			get { return ""; }
			set { }
		}
    
		#endregion
    }
}
