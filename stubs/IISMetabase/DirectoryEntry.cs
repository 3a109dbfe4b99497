// Stand-in for the IIS metabase reached through System.DirectoryServices ("IIS://server/W3SVC/..."
// paths): DirectoryEntry, its Children and Properties, kept in an XML file instead of IIS. Mono's
// System.DirectoryServices speaks LDAP only. Compiled into the setup library (003).
// The file is RENRIDOR_IIS_METABASE, else iis-metabase.xml beside the setup program. It starts with one
// site, "1", ServerComment "Default Web Site", bound to port RENRIDOR_WEB_PORT (default 8080), whose Root
// is the folder wwwroot beside the file. Each entry is an element named after its schema class with a
// "name" attribute; each property value is a child element named after the property, e.g.
//   <W3SVC><IIsWebServer name="1"><ServerComment>Default Web Site</ServerComment>...
//     <IIsWebVirtualDir name="Root"><Path>...</Path><IIsWebVirtualDir name="desk"><Path>/srv/desk</Path>...
// so that a web server (nginx with fastcgi-mono-server4) can serve each virtual directory from its Path.
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace System.DirectoryServices
{
	public class DirectoryEntry
	{
		private static XmlDocument _metabase;
		private static string _metabaseFile;
		private XmlElement _element;

		public DirectoryEntry(string path)
		{
			XmlElement element = Metabase.DocumentElement;
			string[] names = path.Substring(path.IndexOf("://") + 3).Split('/');
			// names[0] is the server, names[1] the service (the document element)
			for (int i = 2; i < names.Length && element != null; i++)
			{
				element = Child(element, names[i], null);
			}
			if (element == null)
				throw new InvalidOperationException("The system cannot find the path specified: " + path);
			_element = element;
		}

		public DirectoryEntry(string path, string username, string password) : this(path)
		{
		}

		internal DirectoryEntry(XmlElement element)
		{
			_element = element;
		}

		internal XmlElement Element
		{
			get { return _element; }
		}

		public string Name
		{
			get { return _element.GetAttribute("name"); }
		}

		public string SchemaClassName
		{
			get { return _element.Name; }
		}

		public DirectoryEntries Children
		{
			get { return new DirectoryEntries(this); }
		}

		public PropertyCollection Properties
		{
			get { return new PropertyCollection(_element); }
		}

		/// <summary>Runs an ADSI method of the entry; the stand-in records the call as a property.</summary>
		public object Invoke(string methodName, params object[] args)
		{
			PropertyValueCollection call = Properties[methodName];
			call.Clear();
			foreach (object arg in args)
				call.Add(arg);
			return null;
		}

		public void CommitChanges()
		{
			Metabase.Save(_metabaseFile);
		}

		public void RefreshCache()
		{
		}

		public void Close()
		{
		}

		internal static XmlElement Child(XmlElement parent, string name, string schemaClassName)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (child != null && child.HasAttribute("name") && string.Compare(child.GetAttribute("name"), name, true) == 0
					&& (schemaClassName == null || child.Name == schemaClassName))
					return child;
			}
			return null;
		}

		private static XmlDocument Metabase
		{
			get
			{
				if (_metabase == null)
				{
					_metabaseFile = Environment.GetEnvironmentVariable("RENRIDOR_IIS_METABASE");
					if (_metabaseFile == null || _metabaseFile.Length == 0)
						_metabaseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iis-metabase.xml");
					_metabase = new XmlDocument();
					if (File.Exists(_metabaseFile))
					{
						_metabase.Load(_metabaseFile);
					}
					else
					{
						string port = Environment.GetEnvironmentVariable("RENRIDOR_WEB_PORT");
						string root = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_metabaseFile)), "wwwroot");
						_metabase.LoadXml("<W3SVC><IIsWebServer name=\"1\"><ServerComment /><ServerBindings /><IIsWebVirtualDir name=\"Root\"><Path /></IIsWebVirtualDir></IIsWebServer></W3SVC>");
						_metabase.SelectSingleNode("//ServerComment").InnerText = "Default Web Site";
						_metabase.SelectSingleNode("//ServerBindings").InnerText = ":" + (port == null || port.Length == 0 ? "8080" : port) + ":";
						_metabase.SelectSingleNode("//Path").InnerText = root;
					}
				}
				return _metabase;
			}
		}
	}

	public class DirectoryEntries : IEnumerable
	{
		private DirectoryEntry _parent;

		internal DirectoryEntries(DirectoryEntry parent)
		{
			_parent = parent;
		}

		public DirectoryEntry Find(string name, string schemaClassName)
		{
			XmlElement child = DirectoryEntry.Child(_parent.Element, name, schemaClassName);
			if (child == null)
				throw new InvalidOperationException("The system cannot find the path specified: " + name);
			return new DirectoryEntry(child);
		}

		public DirectoryEntry Add(string name, string schemaClassName)
		{
			if (DirectoryEntry.Child(_parent.Element, name, null) != null)
				throw new InvalidOperationException("Cannot create a file when that file already exists: " + name);
			XmlElement child = _parent.Element.OwnerDocument.CreateElement(schemaClassName);
			child.SetAttribute("name", name);
			_parent.Element.AppendChild(child);
			return new DirectoryEntry(child);
		}

		public void Remove(DirectoryEntry entry)
		{
			_parent.Element.RemoveChild(entry.Element);
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList children = new ArrayList();
			foreach (XmlNode node in _parent.Element.ChildNodes)
			{
				if (node is XmlElement && ((XmlElement)node).HasAttribute("name"))
					children.Add(new DirectoryEntry((XmlElement)node));
			}
			return children.GetEnumerator();
		}
	}

	public class PropertyCollection
	{
		private XmlElement _element;

		internal PropertyCollection(XmlElement element)
		{
			_element = element;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get { return new PropertyValueCollection(_element, propertyName); }
		}
	}

	/// <summary>The values of one property, one child element each.</summary>
	public class PropertyValueCollection
	{
		private XmlElement _element;
		private string _name;

		internal PropertyValueCollection(XmlElement element, string name)
		{
			_element = element;
			_name = name;
		}

		private ArrayList Nodes
		{
			get
			{
				ArrayList nodes = new ArrayList();
				foreach (XmlNode node in _element.ChildNodes)
				{
					if (node is XmlElement && !((XmlElement)node).HasAttribute("name") && node.Name == _name)
						nodes.Add(node);
				}
				return nodes;
			}
		}

		public object this[int index]
		{
			get { return ((XmlNode)Nodes[index]).InnerText; }
		}

		/// <summary>The first value, or null; setting it replaces all values.</summary>
		public object Value
		{
			get
			{
				ArrayList nodes = Nodes;
				return nodes.Count == 0 ? null : ((XmlNode)nodes[0]).InnerText;
			}
			set
			{
				Clear();
				Add(value);
			}
		}

		public int Add(object value)
		{
			_element.AppendChild(NewValue(value));
			return Nodes.Count - 1;
		}

		public void Insert(int index, object value)
		{
			ArrayList nodes = Nodes;
			if (index < nodes.Count)
				_element.InsertBefore(NewValue(value), (XmlNode)nodes[index]);
			else
				_element.AppendChild(NewValue(value));
		}

		public void Clear()
		{
			foreach (XmlNode node in Nodes)
				_element.RemoveChild(node);
		}

		private XmlElement NewValue(object value)
		{
			XmlElement node = _element.OwnerDocument.CreateElement(_name);
			node.InnerText = Convert.ToString(value);
			return node;
		}
	}
}
