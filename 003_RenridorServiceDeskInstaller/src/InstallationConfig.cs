using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// The list of installed instances kept by the setup programs in helpdeskconfig.xml, with the
	/// settings an uninstall needs: web site, virtual directory and its folder, report server
	/// folders and reports, SQL server and database. A missing file is an empty list.
	/// </summary>
	public class InstallationConfig
	{
		private string _filePath;
		private ArrayList _installations = new ArrayList();

		public InstallationConfig(string filePath)
		{
			_filePath = filePath;
			// Only an existing file is read; Save writes the file whether or not it existed.
			if (File.Exists(filePath))
			{
				Load();
			}
		}

		/// <summary>
		/// A copy of the list, so instances may be removed while it is walked.
		/// </summary>
		public InstallationInstance[] Installations
		{
			get { return (InstallationInstance[])_installations.ToArray(typeof(InstallationInstance)); }
		}

		/// <summary>
		/// Adds the instance; one listed with the same ID (installed again) is replaced.
		/// </summary>
		public void AddInstallation(InstallationInstance installation)
		{
			// Removing first keeps one instance per ID; the new one goes to the end of the list.
			RemoveInstallation(installation);
			_installations.Add(installation);
		}

		public void RemoveInstallation(InstallationInstance installation)
		{
			// Matching is by ID, not by reference, and only the first match is removed.
			InstallationInstance listed = GetInstallation(installation.ID);
			if (listed != null)
			{
				_installations.Remove(listed);
			}
		}

		/// <summary>
		/// The instance of this ID (the last folder of its physical path), or null.
		/// </summary>
		public InstallationInstance GetInstallation(string instanceName)
		{
			foreach (InstallationInstance installation in _installations)
			{
				// Ordinal, case-sensitive comparison; a null name matches an instance whose ID is
				// null.
				if (installation.ID == instanceName)
				{
					return installation;
				}
			}
			return null;
		}

		public void Save()
		{
			// The whole file is rebuilt from the list each time, so anything else in it is lost.
			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			// Element names are the enum member names, so renaming a member changes the file
			// format and Load no longer finds older entries.
			XmlElement root = AddElement(document, InstallationConfigElementsEnum.installedServiceDeskInstances);
			foreach (InstallationInstance installation in _installations)
			{
				XmlElement instance = AddElement(root, InstallationConfigElementsEnum.instance);
				// Load does not read this attribute back.
				instance.SetAttribute(InstallationConfigElementsEnum.instanceId.ToString(), installation.ID);

				XmlElement webApplication = AddElement(instance, InstallationConfigElementsEnum.webApplication);
				AddElement(webApplication, InstallationConfigElementsEnum.webSite).InnerText = installation.WebApplication.WebSite;
				AddElement(webApplication, InstallationConfigElementsEnum.virtualDirectoryName).InnerText = installation.WebApplication.VirtualDirectoryName;
				AddElement(webApplication, InstallationConfigElementsEnum.virtualDirectoryPhysicalPath).InnerText = installation.WebApplication.VirtualDirectoryPhysicalPath;

				XmlElement reports = AddElement(instance, InstallationConfigElementsEnum.reports);
				AddElement(reports, InstallationConfigElementsEnum.reportServerUrl).InnerText = installation.Reports.ReportServerUrl;
				AddElement(reports, InstallationConfigElementsEnum.reportsPathOnReportServer).InnerText = installation.Reports.ReportsPathOnReportServer;
				AddReports(reports, InstallationConfigElementsEnum.summaryReports, installation.Reports.SummaryReports);
				AddReports(reports, InstallationConfigElementsEnum.exportReports, installation.Reports.ExportReports);

				XmlElement database = AddElement(instance, InstallationConfigElementsEnum.database);
				AddElement(database, InstallationConfigElementsEnum.sqlServer).InnerText = installation.Database.SqlServer;
				AddElement(database, InstallationConfigElementsEnum.databaseName).InnerText = installation.Database.DatabaseName;
			}
			document.Save(_filePath);
		}

		private void Load()
		{
			XmlDocument document = new XmlDocument();
			// No external resource, such as a DTD, is fetched while the file is read.
			document.XmlResolver = null;
			document.Load(_filePath);
			// GetElementsByTagName finds instance elements at any depth under the root, not only
			// direct children.
			foreach (XmlElement instance in document.DocumentElement.GetElementsByTagName(InstallationConfigElementsEnum.instance.ToString()))
			{
				InstallationInstance installation = new InstallationInstance();

				// A missing section gives a null element, which Text and ReadReports accept, so
				// its fields become null instead of throwing.
				XmlElement webApplication = Element(instance, InstallationConfigElementsEnum.webApplication);
				installation.WebApplication.WebSite = Text(webApplication, InstallationConfigElementsEnum.webSite);
				installation.WebApplication.VirtualDirectoryName = Text(webApplication, InstallationConfigElementsEnum.virtualDirectoryName);
				installation.WebApplication.VirtualDirectoryPhysicalPath = Text(webApplication, InstallationConfigElementsEnum.virtualDirectoryPhysicalPath);

				XmlElement reports = Element(instance, InstallationConfigElementsEnum.reports);
				installation.Reports.ReportServerUrl = Text(reports, InstallationConfigElementsEnum.reportServerUrl);
				installation.Reports.ReportsPathOnReportServer = Text(reports, InstallationConfigElementsEnum.reportsPathOnReportServer);
				ReadReports(Element(reports, InstallationConfigElementsEnum.summaryReports), installation.Reports.SummaryReports);
				ReadReports(Element(reports, InstallationConfigElementsEnum.exportReports), installation.Reports.ExportReports);

				XmlElement database = Element(instance, InstallationConfigElementsEnum.database);
				installation.Database.SqlServer = Text(database, InstallationConfigElementsEnum.sqlServer);
				installation.Database.DatabaseName = Text(database, InstallationConfigElementsEnum.databaseName);

				_installations.Add(installation);
			}
		}

		private static XmlElement AddElement(XmlNode parent, InstallationConfigElementsEnum name)
		{
			// An XmlDocument has no OwnerDocument, so the root element must be created from the
			// document itself.
			XmlDocument document = parent as XmlDocument;
			if (document == null)
			{
				document = parent.OwnerDocument;
			}
			return (XmlElement)parent.AppendChild(document.CreateElement(name.ToString()));
		}

		private static void AddReports(XmlElement parent, InstallationConfigElementsEnum name, ArrayList reportNames)
		{
			XmlElement reports = AddElement(parent, name);
			foreach (string reportName in reportNames)
			{
				AddElement(reports, InstallationConfigElementsEnum.report).InnerText = reportName;
			}
		}

		private static XmlElement Element(XmlElement parent, InstallationConfigElementsEnum name)
		{
			// Only the first direct child of that name is returned.
			return parent == null ? null : (XmlElement)parent.SelectSingleNode(name.ToString());
		}

		private static string Text(XmlElement parent, InstallationConfigElementsEnum name)
		{
			XmlElement element = Element(parent, name);
			// A missing element gives null; an empty one gives an empty string.
			return element == null ? null : element.InnerText;
		}

		private static void ReadReports(XmlElement reports, ArrayList reportNames)
		{
			// Names are added to the list given, never replacing what it already holds.
			if (reports != null)
			{
				foreach (XmlElement report in reports.SelectNodes(InstallationConfigElementsEnum.report.ToString()))
				{
					reportNames.Add(report.InnerText);
				}
			}
		}
	}
}
