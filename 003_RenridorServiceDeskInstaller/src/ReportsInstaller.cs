/*
 * Publishes report data sources and report definitions to the report server at localhost during
 * install, and removes them again on uninstall or rollback. Install collects the sources from the
 * installer's Setup\Reports folder, creates the server folders, and points each data source at the
 * database connection string. It then publishes the reports, recording each published name in
 * _reportsData, grants the database user a role on the root folder, and writes those names to an
 * XML uninstall file keyed by the report server path. Uninstall reads that entry back through
 * nested parse methods that refill the same _reportsData lists, deletes the listed reports, and
 * drops the entry from the file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using JaltaZo;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Installer that reads its settings from the installer Context through ParseContext and keeps
	/// a per-path record of published reports, so that uninstall deletes only the reports this
	/// install published.
	/// </summary>
	[RunInstaller(true)]
	public class ReportsInstaller : InstallerBase
	{
		#region Private Fields
		private DatabaseData _databaseData;
		private ReportsData _reportsData;
		private InstallOptionsData _installOptionsData;
		/// <summary>
		/// XML file shared by install and uninstall: each entry maps one report server path to the
		/// summary and export report names published under it.
		/// </summary>
		string _reportsUninstallFile = Constants.SetupFilesAndFolders.InstallerPath + "ReportsUninstall.xml";
		#endregion

		/// <summary>
		/// Member names are written into the uninstall file as element and attribute names through
		/// ToString. The file's shape is installedReports &gt; reports[id] &gt; summaryReports and
		/// exportReports &gt; report. Renaming a member stops existing files from being read.
		/// </summary>
		private enum ReportUninstallEnum
		{
			installedReports, reports, id, summaryReports, exportReports, report
		}
		#region Private Fields
		private System.ComponentModel.Container components = null;
		#endregion

		public ReportsInstaller()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// A failure in InstallReports is rethrown, so the installer framework sees the install as
		/// failed.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try{
				InstallReports();
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		/// <summary>
		/// Uninstall errors are written to the parent installer's log and swallowed, so the rest of
		/// the uninstall continues.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall (savedState);
			try
			{
				UninstallReports();
			}
			catch(Exception ex)
			{
				((JalroRioInstaller)Parent).LogMessage(ex.Message);
				((JalroRioInstaller)Parent).LogMessage(ex.StackTrace);
			}
		}
		/// <summary>
		/// Rollback runs the same teardown as Uninstall, but here errors propagate instead of being
		/// logged.
		/// </summary>
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			try
			{
				UninstallReports();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#region Protected Methods
		/// <summary>
		/// Fills the three data objects from the installer Context; the report server path,
		/// database user and connection string used everywhere else come from here.
		/// </summary>
		protected override void ParseContext()
		{
			_databaseData = new DatabaseData();
			_databaseData.FromContext(Context);

			_reportsData = new ReportsData();
			_reportsData.FromContext(Context);

			_installOptionsData = new InstallOptionsData();
			_installOptionsData.FromContext(Context);

		}
		protected override void ValidateInstallerSettings()
		{
		}
		#endregion
		#region Private Methods
		private void UninstallReports()
		{
            // Progress is reported around DestroyReports whether or not the report server was
            // reachable.
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.UninstallingReports);
			DestroyReports();
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.ReportsUninstalled);
		}
		private void DestroyReports()
		{
			// Nothing is deleted when the report server cannot be reached, and in that case the
			// uninstall file entry is also kept.
			ReportPublisher reportPublisher = new ReportPublisher("http://localhost/reportserver");
			if(reportPublisher.ConnectedToReportServer())
			{
				try
				{
					// Fills _reportsData.SummaryReports and ExportReports from this path's
					// uninstall entry; a missing file throws here and the catch below skips all
					// deletions.
					LoadReportsToDeleteFromUninstallFile();

					string summaryReportPathOnReportServer = _reportsData.ReportsPathOnReportServer + "/SummaryReports";
					reportPublisher.DeleteReports(summaryReportPathOnReportServer, _reportsData.SummaryReports);

					// If no reports remain in SummaryReports after deleting the recorded ones, the
					// whole root folder is deleted. Otherwise only the recorded export reports are
					// deleted one by one, leaving the folders in place.
					if(reportPublisher.GetReportsFromReportServerPath(summaryReportPathOnReportServer).Count == 0)
					{
						reportPublisher.DeleteFolder(_reportsData.ReportsPathOnReportServer);
					}
					else
					{
						reportPublisher.DeleteReports(_reportsData.ReportsPathOnReportServer + "/ExportReports", _reportsData.ExportReports);						
					}
				}
				catch
				{
				}
				finally
				{
					// The entry is removed even when deletion failed, so a later uninstall will
					// not retry those reports from the file.
					try
					{
						RemoveReportsFromUninstallFile();			
					}
					catch
					{
					}
				}
			}
		}
		private void InstallReports()
		{
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.InstallingReports);
			// The InstallingReports progress step is reported before this check, so it appears
			// even when reports are skipped.
			if(!_installOptionsData.ReportsSupported)
			{
				return;
			}
			string installerPath = Constants.SetupFilesAndFolders.InstallerPath;
			string reportSourcesPath = installerPath + "Setup" + @"\" + "Reports" + Path.DirectorySeparatorChar ;

			ReportPublisher publisher = new ReportPublisher("http://localhost/reportserver");
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.CollectingReportSources);
			// Report definitions and data sources are collected separately from the ExportReports
			// and SummaryReports source folders.
			string[] reports = publisher.CollectReports(reportSourcesPath + "ExportReports");
			string[] summaryReports = publisher.CollectReports(reportSourcesPath + @"/SummaryReports");
			string[] datasources = publisher.CollectDataSources(reportSourcesPath + @"/" + "ExportReports");		
			string[] summaryDatasources = publisher.CollectDataSources(reportSourcesPath + @"/" + "SummaryReports");		
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.ReportSourcesCollected);

            ProgressManager.Get().ReportProgress(ProgressTypeEnum.CreatingReportFoldersOnReportServer);
			// Each folder is created in its own try so that a failure, such as the folder already
			// existing, does not stop the next one. The root must be created first because the two
			// subfolders are created under it.
			try
			{
				publisher.CreateFolder("/", _reportsData.ReportsPathOnReportServer);
			}
			catch(Exception)
			{
			}
			try
			{
				publisher.CreateFolder("/" + _reportsData.ReportsPathOnReportServer, "ExportReports");
			}
			catch(Exception)
			{
			}
			try
			{
				publisher.CreateFolder("/" + _reportsData.ReportsPathOnReportServer, "SummaryReports");
			}
			catch(Exception)
			{
			}
            ProgressManager.Get().ReportProgress(ProgressTypeEnum.ReportFoldersOnReportServerCreated);
			
			// When the server is not connected, nothing is published and no uninstall entry is
			// written.
			if(publisher.ConnectedToReportServer() )
			{
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.PublishingExportDataSource);
				foreach(string datasource in datasources)
				{
					// The data source's connection string is rewritten to the database user's
					// connection string before it is published.
					publisher.ModifyDataSourceConfigString(datasource, _databaseData.UserConnectionStringToDatabase);
					publisher.PublishDataSource(datasource, "/" + _reportsData.ReportsPathOnReportServer + "/ExportReports");
				}
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.ExportDataSourcePublished);

                ProgressManager.Get().ReportProgress(ProgressTypeEnum.PublishingSummaryDataSource);
				foreach(string datasource in summaryDatasources)
				{
					publisher.ModifyDataSourceConfigString(datasource, _databaseData.UserConnectionStringToDatabase);
					publisher.PublishDataSource(datasource, "/" + _reportsData.ReportsPathOnReportServer + "/SummaryReports");
				}
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.SummaryDataSourcePublished);

                ProgressManager.Get().ReportProgress(ProgressTypeEnum.PublishingExportReports);
				foreach(string report in reports)
				{
					// Each report is published in its own try, so one failing report is logged,
					// along with its inner exception, and the loop continues. Only names that
					// published successfully are recorded, without extension; for example,
					// "Tickets.rdl" becomes "Tickets".
					try
					{
						publisher.PublishReport(report, "/" + _reportsData.ReportsPathOnReportServer + "/ExportReports");
						_reportsData.ExportReports.Add(Path.GetFileNameWithoutExtension(report));
					}
					catch(Exception ex)
					{
						Context.LogMessage(ex.Message);
						Context.LogMessage(ex.StackTrace);
						if(ex.InnerException != null)
						{
							Context.LogMessage(ex.InnerException.Message);
							Context.LogMessage(ex.InnerException.StackTrace);
						}
					}
				}
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.ExportReportsPublished);

                ProgressManager.Get().ReportProgress(ProgressTypeEnum.PublishingSummaryReports);
				foreach(string report in summaryReports)
				{
					try
					{
						publisher.PublishReport(report, "/" + _reportsData.ReportsPathOnReportServer + "/SummaryReports");
						_reportsData.SummaryReports.Add(Path.GetFileNameWithoutExtension(report));
					}
					catch(Exception ex)
					{
						Context.LogMessage(ex.Message);
						Context.LogMessage(ex.StackTrace);
						if(ex.InnerException != null)
						{
							Context.LogMessage(ex.InnerException.Message);
							Context.LogMessage(ex.InnerException.StackTrace);
						}
					}
				}
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.SummaryReportsPublished);

                ProgressManager.Get().ReportProgress(ProgressTypeEnum.GivingUserPermissionsToReports);
				string userName = _databaseData.User;

				// Grants the database user the "Content Manager" role on the root report folder.
				publisher.SetSecurityOptions("/" + _reportsData.ReportsPathOnReportServer, userName, "Content Manager");
                ProgressManager.Get().ReportProgress(ProgressTypeEnum.UserPermissionsToReportsGived);

				// The uninstall entry is written last, after publishing and permissions, and holds
				// only the names recorded above.
				AddReportsToUninstallFile();
				ProgressManager.Get().ReportProgress(ProgressTypeEnum.ReportsInstalled);
			}
		}
		/// <summary>
		/// Replaces this path's existing entry, found by id through GetElementById, or appends a
		/// new one, then saves the whole file.
		/// </summary>
		private void AddReportsToUninstallFile()
		{
			XmlDocument doc = GetReportUninstallDoc();
			
			XmlElement reportsInstallInfo = GenerateReportsUninstalFileInfo(doc);
			XmlElement oldReportsInstallInfo = doc.GetElementById(_reportsData.ReportsPathOnReportServer);

			if(oldReportsInstallInfo != null)
			{
				doc.DocumentElement.ReplaceChild(reportsInstallInfo, oldReportsInstallInfo);
			}
			else
			{
				doc.DocumentElement.AppendChild(reportsInstallInfo);
			}

			doc.Save(_reportsUninstallFile);
		}
		/// <summary>
		/// Any load failure, such as a missing or malformed file, yields a new document with an
		/// empty installedReports root and an XML declaration. External resources are not resolved.
		/// </summary>
		private XmlDocument GetReportUninstallDoc()
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			try
			{
				xmlDoc.Load(_reportsUninstallFile);
			}
			catch
			{
				XmlElement root = xmlDoc.CreateElement(ReportUninstallEnum.installedReports.ToString());
				xmlDoc.AppendChild(root);

				XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0", null, null);
				xmlDoc.InsertBefore(dec, xmlDoc.DocumentElement);
			}
			return xmlDoc;
		}
		/// <summary>
		/// Unlike GetReportUninstallDoc, this load throws when the file is missing; DestroyReports
		/// catches that. Every child of the root is cast to XmlElement. When several entries share
		/// the id, the last one is removed, and the file is saved only if a match was found.
		/// </summary>
		private void RemoveReportsFromUninstallFile()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(_reportsUninstallFile);

			XmlElement reportsInstalInfo = null;

			foreach(XmlNode reportsNode in doc.DocumentElement.ChildNodes)
			{
				XmlElement reportInfoElement = (XmlElement)reportsNode;
				string reportsID = reportInfoElement.GetAttribute(ReportUninstallEnum.id.ToString());
				if(reportsID == _reportsData.ReportsPathOnReportServer)
				{
					reportsInstalInfo = reportInfoElement;
				}
			}
			if(reportsInstalInfo != null)
			{
				doc.DocumentElement.RemoveChild(reportsInstalInfo);
				doc.Save(_reportsUninstallFile);
			}
		}
		/// <summary>
		/// Example: path "SD" with summary reports ["A"] and no export reports gives &lt;reports
		/// id="SD"&gt;&lt;summaryReports&gt;&lt;report&gt;A&lt;/report&gt;&lt;/summaryReports&gt;&lt;exportReports
		/// /&gt;&lt;/reports&gt;.
		/// </summary>
		private XmlElement GenerateReportsUninstalFileInfo(XmlDocument xmldoc)
		{
			XmlElement reportsInstalInfo = xmldoc.CreateElement(ReportUninstallEnum.reports.ToString());
			reportsInstalInfo.SetAttribute(ReportUninstallEnum.id.ToString(), _reportsData.ReportsPathOnReportServer);

			XmlElement summaryReportsInfoElement = xmldoc.CreateElement(ReportUninstallEnum.summaryReports.ToString());
			foreach(string report in _reportsData.SummaryReports)
			{
				XmlElement reportElement = xmldoc.CreateElement(ReportUninstallEnum.report.ToString());
				reportElement.InnerText = report;
				summaryReportsInfoElement.AppendChild(reportElement);
			}
			reportsInstalInfo.AppendChild(summaryReportsInfoElement);

			XmlElement exportReportsInfoElement = xmldoc.CreateElement(ReportUninstallEnum.exportReports.ToString());
			foreach(string report in _reportsData.ExportReports)
			{
				XmlElement reportElement = xmldoc.CreateElement(ReportUninstallEnum.report.ToString());
				reportElement.InnerText = report;
				exportReportsInfoElement.AppendChild(reportElement);
			}
			reportsInstalInfo.AppendChild(exportReportsInfoElement);

			return reportsInstalInfo;
		}

		private void LoadReportsToDeleteFromUninstallFile()
		{
			// Builds the same path as _reportsUninstallFile independently, so the two must be kept
			// in step.
			string reportsUninstallFile = Constants.SetupFilesAndFolders.InstallerPath + @"ReportsUninstall.xml";

			XmlTextReader textReader = new XmlTextReader(new StreamReader(reportsUninstallFile));
			textReader.XmlResolver = null;
			XmlReader xmlReader = textReader;
			ParseReportsUninstallFile(xmlReader);
			xmlReader.Close();
		}
		/// <summary>
		/// Each parse level loops, reading the next element name through XMLHelper, until it meets
		/// its own element name again or reaches EOF. A child level is entered only on a matching
		/// start element.
		/// </summary>
		private void ParseReportsUninstallFile(XmlReader xmlReader)
		{
			do
			{
				string currentElementName = XMLHelper.ReadElementName(xmlReader);
				if(XMLHelper.IsStartElement(xmlReader) && currentElementName == ReportUninstallEnum.installedReports.ToString())
				{
					ParseInstalledReports(xmlReader);
				}
			}while(!xmlReader.EOF);
		}
		/// <summary>
		/// Entries whose id differs from this install's report server path are passed over; only
		/// the matching entry is descended into.
		/// </summary>
		private void ParseInstalledReports(XmlReader xmlReader)
		{
			string currentElementName;
			do
			{
				currentElementName = XMLHelper.ReadElementName(xmlReader);
				if(XMLHelper.IsStartElement(xmlReader) && currentElementName == ReportUninstallEnum.reports.ToString())
				{
					string reportsID = xmlReader.GetAttribute(ReportUninstallEnum.id.ToString());
					if(reportsID == _reportsData.ReportsPathOnReportServer)
					{
						ParseReports(xmlReader);

					}
				}
			} while (currentElementName != ReportUninstallEnum.installedReports.ToString() && !xmlReader.EOF);
		}
		/// <summary>
		/// Handles summaryReports and exportReports in whichever order they appear inside the
		/// entry.
		/// </summary>
		private void ParseReports(XmlReader xmlReader)
		{
			string currentElementName;
			do
			{
				currentElementName = XMLHelper.ReadElementName(xmlReader);
				if(XMLHelper.IsStartElement(xmlReader))
				{
					if(currentElementName == ReportUninstallEnum.summaryReports.ToString())
					{
						ParseSummaryReports(xmlReader);
					}
					if(currentElementName == ReportUninstallEnum.exportReports.ToString())
					{
						ParseExportReports(xmlReader);

					}
				}
			} while (currentElementName != ReportUninstallEnum.reports.ToString() && !xmlReader.EOF);
		}
		/// <summary>
		/// Each report start element adds its text to SummaryReports, which DestroyReports then
		/// passes to DeleteReports.
		/// </summary>
		private void ParseSummaryReports(XmlReader xmlReader)
		{
			string currentElementName;
			do
			{
				currentElementName = XMLHelper.ReadElementName(xmlReader);
				if(XMLHelper.IsStartElement(xmlReader) && currentElementName == ReportUninstallEnum.report.ToString())
				{
					string report = ParseReport(xmlReader);
					_reportsData.SummaryReports.Add(report);
				}
			} while (currentElementName != ReportUninstallEnum.summaryReports.ToString() && !xmlReader.EOF);
		}
		/// <summary>
		/// Same as ParseSummaryReports, but the names go into ExportReports.
		/// </summary>
		private void ParseExportReports(XmlReader xmlReader)
		{
			string currentElementName;
			do
			{
				currentElementName = XMLHelper.ReadElementName(xmlReader);
				if(XMLHelper.IsStartElement(xmlReader) && currentElementName == ReportUninstallEnum.report.ToString())
				{
					string report = ParseReport(xmlReader);
					_reportsData.ExportReports.Add(report);
				}
			} while (currentElementName != ReportUninstallEnum.exportReports.ToString() && !xmlReader.EOF);
		}
		private string ParseReport(XmlReader xmlReader)
		{
			return XMLHelper.ReadElementValue(xmlReader);
		}
		#endregion
	}
}
