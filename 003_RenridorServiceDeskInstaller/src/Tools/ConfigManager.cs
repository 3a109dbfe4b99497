/*
 * Rewrites settings in an installed web interface's XML files in place. ModifyWebConfig sets four
 * appSettings values in web.config, and ModifyWebInfoFile points the project's .webinfo URL at the
 * chosen server and virtual directory. Both methods load the file from the folder given to the
 * constructor and save it back over the original.
 */
using System.Xml;

namespace Renridor.ServiceDesk.Installer.Tools
{
	public class ConfigManager
	{
		string _webInterfaceFolderPath;
		string _webServer;
		string _virtualDirectory;


		public ConfigManager(string WebInterfaceFolderPath, string WebServer, string VirtualDirectory)
		{
			_webInterfaceFolderPath = WebInterfaceFolderPath;
			_webServer = WebServer;
			_virtualDirectory = VirtualDirectory;
		}


		/// <summary>
		/// Each loop sets the value of every add entry whose key matches. A key missing from the
		/// file stays absent and is not created.
		/// </summary>
		public void ModifyWebConfig(string sConnectionString, string reportServerUrl, string sExportReportsPath, string sSummaryReportsPath)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(_webInterfaceFolderPath + System.IO.Path.DirectorySeparatorChar + "web.config");

			// get the xml nodes to update
			XmlNodeList nodes;
			nodes = xDoc.SelectNodes("/configuration/appSettings/add");
			// 'Set the new credentials
			foreach(XmlNode node in nodes)
				if (node.Attributes["key"].Value == "connectionString")
					node.Attributes["value"].Value = sConnectionString;

			// Update web.config file with report server url
			foreach(XmlNode node in nodes)
				if (node.Attributes["key"].Value == "ReportServerPath")
					node.Attributes["value"].Value = reportServerUrl;

			// Update web.config file with report export path
			foreach(XmlNode node in nodes)
				if (node.Attributes["key"].Value == "ReportsExportPath")
					node.Attributes["value"].Value = sExportReportsPath;

			// Update web.config file with report summary path
			foreach(XmlNode node in nodes)
				if (node.Attributes["key"].Value == "ReportsSummaryPath")
					node.Attributes["value"].Value = sSummaryReportsPath;


			xDoc.Save(_webInterfaceFolderPath + System.IO.Path.DirectorySeparatorChar + "web.config");
		}


		public void ModifyWebInfoFile()
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(_webInterfaceFolderPath + @"\WebInterface.csproj.webinfo");

			XmlNode node = xDoc.SelectSingleNode("VisualStudioUNCWeb/Web");
			string URLPath = "http://" + _webServer + "/" + _virtualDirectory + "/WebInterface.csproj";
			node.Attributes["URLPath"].Value = URLPath;

			xDoc.Save(_webInterfaceFolderPath + @"\WebInterface.csproj.webinfo");
		}




	}
}
