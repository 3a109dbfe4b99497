using System;
using System.Configuration;
using System.Net;

namespace JaltaZo
{
	/// <summary>
	/// Renders a report of the report server in a format (e.g. "HTML4.0", "CSV", "PDF") and returns
	/// the document. The server's address is the "ReportServerPath" setting, as the report
	/// publishing reads it.
	/// </summary>
	public class ReportRenderer
	{
		private ReportingService _service;

		public ReportRenderer()
		{
			string reportServerUrl = ConfigurationSettings.AppSettings["ReportServerPath"];
			_service = new ReportingService();
			_service.Url = reportServerUrl.TrimEnd('/') + "/ReportService.asmx";
			_service.Credentials = CredentialCache.DefaultCredentials;
		}

		/// <summary>
		/// The report path is written from the server's root, e.g.
		/// "/RenridorHelpDesk/ExportReports/AdministrationDesktop.Users".
		/// </summary>
		public byte[] RenderReport(string reportPath, ParameterValue[] parameters, string format)
		{
			string mimeType;
			return _service.Render(reportPath, format, parameters, out mimeType);
		}
	}
}
