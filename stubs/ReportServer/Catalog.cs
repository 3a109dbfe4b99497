// Stand-in for the report server's catalog (Reporting Services): folders, report definitions,
// shared data sources and their security policies, kept in a folder on disk. A folder "/A/B" is the
// directory A/B, a report "/A/B/R" the file A/B/R.rdl, a data source the file A/B/D.rds, and the
// policies of an item the file beside it with ".policies" added.
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ReportServerStandIn
{
	public class Catalog
	{
		public const string Folder = "Folder";
		public const string Report = "Report";
		public const string DataSource = "DataSource";

		private string _root;

		public Catalog(string root)
		{
			_root = Path.GetFullPath(root);
			Directory.CreateDirectory(_root);
		}

		/// <summary>
		/// The type of the item at the path, or null when there is none.
		/// </summary>
		public string ItemType(string path)
		{
			string disk = DiskPath(path);
			if(Directory.Exists(disk))
			{
				return Folder;
			}
			if(File.Exists(disk + ".rdl"))
			{
				return Report;
			}
			if(File.Exists(disk + ".rds"))
			{
				return DataSource;
			}
			return null;
		}

		/// <summary>
		/// Children of a folder as { name, path, type } triples, depth first when recursive.
		/// </summary>
		public ArrayList ListChildren(string folder, bool recursive)
		{
			RequireType(folder, Folder);
			ArrayList items = new ArrayList();
			AddChildren(Normalize(folder), recursive, items);
			return items;
		}

		public void CreateFolder(string name, string parent)
		{
			string path = ChildPath(parent, name);
			if(ItemType(path) != null)
			{
				throw new SoapFault("The item '" + path + "' already exists.");
			}
			Directory.CreateDirectory(DiskPath(path));
		}

		public void CreateReport(string name, string parent, bool overwrite, byte[] definition)
		{
			string path = ChildPath(parent, name);
			CheckReplace(path, Report, overwrite);
			ReportDefinition.Parse(definition);
			File.WriteAllBytes(DiskPath(path) + ".rdl", definition);
		}

		public void CreateDataSource(string name, string parent, bool overwrite, XmlElement definition)
		{
			string path = ChildPath(parent, name);
			CheckReplace(path, DataSource, overwrite);
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.ImportNode(definition, true));
			doc.Save(DiskPath(path) + ".rds");
		}

		public byte[] GetReportDefinition(string path)
		{
			RequireType(path, Report);
			return File.ReadAllBytes(DiskPath(path) + ".rdl");
		}

		/// <summary>
		/// The connection string of a shared data source.
		/// </summary>
		public string GetConnectString(string path)
		{
			RequireType(path, DataSource);
			XmlDocument doc = new XmlDocument();
			doc.Load(DiskPath(path) + ".rds");
			return Soap.ChildText(doc.DocumentElement, "ConnectString");
		}

		public void DeleteItem(string path)
		{
			path = Normalize(path);
			if(path == "/")
			{
				throw new SoapFault("The root folder cannot be deleted.");
			}
			string type = RequireType(path, null);
			string disk = DiskPath(path);
			if(type == Folder)
			{
				Directory.Delete(disk, true);
			}
			else
			{
				File.Delete(disk + (type == Report ? ".rdl" : ".rds"));
			}
			File.Delete(PolicyFile(path));
		}

		/// <summary>
		/// The policies set on the item, else those of the nearest folder above it that has some.
		/// </summary>
		public XmlElement GetPolicies(string path)
		{
			path = Normalize(path);
			RequireType(path, null);
			while(true)
			{
				if(File.Exists(PolicyFile(path)))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(PolicyFile(path));
					return doc.DocumentElement;
				}
				if(path == "/")
				{
					return null;
				}
				path = ParentPath(path);
			}
		}

		public void SetPolicies(string path, XmlElement policies)
		{
			RequireType(path, null);
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.ImportNode(policies, true));
			doc.Save(PolicyFile(Normalize(path)));
		}

		public static string ParentPath(string path)
		{
			path = Normalize(path);
			int slash = path.LastIndexOf('/');
			return slash <= 0 ? "/" : path.Substring(0, slash);
		}

		/// <summary>
		/// "/A/B/" and "A//B" become "/A/B"; the root is "/".
		/// </summary>
		public static string Normalize(string path)
		{
			if(path == null)
			{
				throw new SoapFault("An item path is missing.");
			}
			string result = "";
			foreach(string segment in path.Split('/'))
			{
				if(segment.Length == 0)
				{
					continue;
				}
				if(segment == "." || segment == ".." || segment.IndexOfAny("\\:*?\"<>|".ToCharArray()) >= 0)
				{
					throw new SoapFault("The path '" + path + "' is not valid.");
				}
				result += "/" + segment;
			}
			return result.Length == 0 ? "/" : result;
		}

		private string ChildPath(string parent, string name)
		{
			RequireType(parent, Folder);
			if(name == null || name.Trim().Length == 0 || name.IndexOf('/') >= 0)
			{
				throw new SoapFault("The name '" + name + "' is not valid.");
			}
			string parentPath = Normalize(parent);
			return Normalize((parentPath == "/" ? "" : parentPath) + "/" + name);
		}

		private void CheckReplace(string path, string type, bool overwrite)
		{
			string existing = ItemType(path);
			if(existing != null && (existing != type || !overwrite))
			{
				throw new SoapFault("The item '" + path + "' already exists.");
			}
		}

		private string RequireType(string path, string type)
		{
			string existing = ItemType(path);
			if(existing == null || (type != null && existing != type))
			{
				throw new SoapFault("The item '" + path + "' cannot be found.");
			}
			return existing;
		}

		private void AddChildren(string folder, bool recursive, ArrayList items)
		{
			string disk = DiskPath(folder);
			string prefix = folder == "/" ? "/" : folder + "/";
			string[] directories = Directory.GetDirectories(disk);
			Array.Sort(directories);
			foreach(string directory in directories)
			{
				string name = Path.GetFileName(directory);
				items.Add(new string[] {name, prefix + name, Folder});
				if(recursive)
				{
					AddChildren(prefix + name, true, items);
				}
			}
			string[] files = Directory.GetFiles(disk);
			Array.Sort(files);
			foreach(string file in files)
			{
				string extension = Path.GetExtension(file);
				string name = Path.GetFileNameWithoutExtension(file);
				if(extension == ".rdl")
				{
					items.Add(new string[] {name, prefix + name, Report});
				}
				else if(extension == ".rds")
				{
					items.Add(new string[] {name, prefix + name, DataSource});
				}
			}
		}

		private string PolicyFile(string path)
		{
			return path == "/" ? Path.Combine(_root, ".policies") : DiskPath(path) + ".policies";
		}

		private string DiskPath(string path)
		{
			path = Normalize(path);
			return path == "/" ? _root : Path.Combine(_root, path.Substring(1).Replace('/', Path.DirectorySeparatorChar));
		}
	}
}
