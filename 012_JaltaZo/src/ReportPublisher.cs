using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;

namespace JaltaZo
{
	/// <summary>
	/// Publishes report definitions (*.rdl) and shared data sources (*.rds) to the report server
	/// through its SOAP web service, and creates and deletes its folders and reports. Paths on the
	/// server are written from the root, e.g. "/RenridorHelpDesk/ExportReports".
	/// </summary>
	public class ReportPublisher
	{
		private ReportingService _service;

		/// <summary>
		/// The report server's address, e.g. "http://localhost/reportserver"; the web service is
		/// ReportService.asmx below it.
		/// </summary>
		public ReportPublisher(string reportServerUrl)
		{
			_service = new ReportingService();
			_service.Url = reportServerUrl.TrimEnd('/') + "/ReportService.asmx";
			_service.Credentials = CredentialCache.DefaultCredentials;
		}

		/// <summary>
		/// True when the server answers a listing of its root folder.
		/// </summary>
		public bool ConnectedToReportServer()
		{
			try
			{
				_service.ListChildren("/", false);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The report definition files of a local folder; none when the folder does not exist.
		/// </summary>
		public string[] CollectReports(string localFolder)
		{
			return CollectFiles(localFolder, "*.rdl");
		}

		/// <summary>
		/// The shared data source files of a local folder; none when the folder does not exist.
		/// </summary>
		public string[] CollectDataSources(string localFolder)
		{
			return CollectFiles(localFolder, "*.rds");
		}

		public void CreateFolder(string parentPath, string name)
		{
			_service.CreateFolder(name, parentPath);
		}

		/// <summary>
		/// Writes the connection string into the data source file, in its ConnectString element.
		/// </summary>
		public void ModifyDataSourceConfigString(string dataSourceFile, string connectionString)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(dataSourceFile);
			XmlNode connectString = doc.SelectSingleNode("//ConnectString");
			if(connectString == null)
			{
				throw new XmlException("No ConnectString element in " + dataSourceFile);
			}
			connectString.InnerText = connectionString;
			doc.Save(dataSourceFile);
		}

		/// <summary>
		/// Publishes a data source file under its file name, replacing one of that name.
		/// </summary>
		public void PublishDataSource(string dataSourceFile, string targetFolder)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(dataSourceFile);
			DataSourceDefinition definition = new DataSourceDefinition();
			definition.Extension = ReadText(doc, "//Extension", "SQL");
			definition.ConnectString = ReadText(doc, "//ConnectString", string.Empty);
			if(ReadText(doc, "//IntegratedSecurity", "false").ToLower() == "true")
			{
				definition.CredentialRetrieval = CredentialRetrievalEnum.Integrated;
			}
			else
			{
				definition.CredentialRetrieval = CredentialRetrievalEnum.None;
			}
			_service.CreateDataSource(Path.GetFileNameWithoutExtension(dataSourceFile), targetFolder, true, definition);
		}

		/// <summary>
		/// Publishes a report definition file under its file name.
		/// </summary>
		public void PublishReport(string reportFile, string targetFolder)
		{
			byte[] definition;
			using(FileStream stream = File.OpenRead(reportFile))
			{
				definition = new byte[stream.Length];
				stream.Read(definition, 0, definition.Length);
			}
			PublishReport(Path.GetFileNameWithoutExtension(reportFile), targetFolder, ref definition);
		}

		/// <summary>
		/// Publishes a report definition, replacing a report of the same name in the folder.
		/// </summary>
		public void PublishReport(string reportName, string targetFolder, ref byte[] definition)
		{
			_service.CreateReport(reportName, targetFolder, true, definition);
		}

		/// <summary>
		/// Gives the user the role on the item, keeping the policies the item already has.
		/// </summary>
		public void SetSecurityOptions(string itemPath, string userName, string roleName)
		{
			ArrayList policies = new ArrayList();
			Policy[] current = _service.GetPolicies(itemPath);
			if(current != null)
			{
				foreach(Policy policy in current)
				{
					if(string.Compare(policy.GroupUserName, userName, true) != 0)
					{
						policies.Add(policy);
					}
				}
			}
			Policy userPolicy = new Policy();
			userPolicy.GroupUserName = userName;
			Role role = new Role();
			role.Name = roleName;
			userPolicy.Roles = new Role[] {role};
			policies.Add(userPolicy);
			_service.SetPolicies(itemPath, (Policy[])policies.ToArray(typeof(Policy)));
		}

		/// <summary>
		/// The names of the reports in a folder of the server.
		/// </summary>
		public ICollection GetReportsFromReportServerPath(string path)
		{
			ArrayList reports = new ArrayList();
			CatalogItem[] items = _service.ListChildren(path, false);
			if(items != null)
			{
				foreach(CatalogItem item in items)
				{
					if(item.Type == ItemTypeEnum.Report)
					{
						reports.Add(item.Name);
					}
				}
			}
			return reports;
		}

		public void DeleteReports(string folder, ArrayList reportNames)
		{
			foreach(string reportName in reportNames)
			{
				_service.DeleteItem(folder.TrimEnd('/') + "/" + reportName);
			}
		}

		/// <summary>
		/// Deletes the folder with everything in it.
		/// </summary>
		public void DeleteFolder(string path)
		{
			_service.DeleteItem(path);
		}

		private static string[] CollectFiles(string localFolder, string pattern)
		{
			if(!Directory.Exists(localFolder))
			{
				return new string[0];
			}
			return Directory.GetFiles(localFolder, pattern);
		}

		private static string ReadText(XmlDocument doc, string xpath, string defaultValue)
		{
			XmlNode node = doc.SelectSingleNode(xpath);
			if(node == null)
			{
				return defaultValue;
			}
			return node.InnerText.Trim();
		}
	}
}
