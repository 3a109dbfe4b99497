/*
 * Holds the report server URL, the report folder path on that server and two report lists. It
 * converts the two strings to /name=value entries and reads them back from an InstallContext.
 */
using System.Configuration.Install;
using System.Collections;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for ReportsData.
	/// </summary>
	public class ReportsData
	{
		private string _reportServerUrl;
		private string _reportsPathOnReportServer;
		/// <summary>
		/// Both lists are created in the constructor and only handed out by reference, so callers
		/// fill them; ToCommands and FromContext never touch them.
		/// </summary>
		private ArrayList _summaryReports;
		private ArrayList _exportReports;

		public string ReportServerUrl
		{
			get
			{
				return _reportServerUrl;
			}
			set{ _reportServerUrl = value; }
		}

		public string ReportsPathOnReportServer
		{
			get
			{
				return _reportsPathOnReportServer;
			}
			set{ _reportsPathOnReportServer = value; }
		}

		public ArrayList SummaryReports
		{
			get{return _summaryReports;}
		}

		public ArrayList ExportReports
		{
			get{return _exportReports;}
		}


		public ReportsData()
		{
			_summaryReports = new ArrayList();
			_exportReports = new ArrayList();
		}


		/// <summary>
		/// Returns exactly two entries, ReportServerUrl then ReportsPath; TrimEnd removes the final
		/// comma so Split yields no empty trailing element.
		/// </summary>
		public string[] ToCommands()
		{
			string commands = string.Empty;
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.ReportServerUrl,
				ReportServerUrl);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.ReportsPath,
				ReportsPathOnReportServer);
			char[] sep = ",".ToCharArray();
			return commands.TrimEnd(sep).Split(sep);
		}
		
		public void FromCommands(string[] commands)
		{
		}
		
		public void FromContext(InstallContext context)
		{
			_reportServerUrl = context.Parameters[InstallParameterEnum.ReportServerUrl.ToString()];
			_reportsPathOnReportServer = context.Parameters[InstallParameterEnum.ReportsPath.ToString()];
		}
	}
}
