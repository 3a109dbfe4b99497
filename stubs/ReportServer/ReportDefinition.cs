// Stand-in for the report server's reading of report definitions (Reporting Services, *.rdl): only
// what running the report's query takes, i.e. its first data set (Query/DataSourceName, CommandText)
// and its data sources (a DataSourceReference to a shared data source, or an own ConnectString).
// Element names are matched whatever their XML namespace. The layout is not read: the rendering
// writes every column of the query.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace ReportServerStandIn
{
	public class ReportDefinition
	{
		public string CommandText;
		public string DataSourceReference;
		public string ConnectString;

		public static ReportDefinition Parse(byte[] definition)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.Load(new MemoryStream(definition));
			}
			catch(XmlException ex)
			{
				throw new SoapFault("The report definition is not valid: " + ex.Message);
			}
			if(doc.DocumentElement.LocalName != "Report")
			{
				throw new SoapFault("The report definition is not valid: its root element is not Report.");
			}
			XmlElement dataSet = Soap.FirstElement(Soap.Child(doc.DocumentElement, "DataSets") ?? doc.CreateElement("x"));
			XmlElement query = Soap.Child(dataSet, "Query");
			if(query == null || Soap.ChildText(query, "CommandText") == null)
			{
				throw new SoapFault("The report definition is not valid: it has no data set with a query.");
			}
			ReportDefinition result = new ReportDefinition();
			result.CommandText = Soap.ChildText(query, "CommandText").Trim();
			string dataSourceName = Soap.ChildText(query, "DataSourceName");
			XmlElement dataSource = null;
			XmlElement dataSources = Soap.Child(doc.DocumentElement, "DataSources");
			if(dataSources != null)
			{
				foreach(XmlNode node in dataSources.ChildNodes)
				{
					if(node is XmlElement && (dataSource == null || ((XmlElement)node).GetAttribute("Name") == dataSourceName))
					{
						dataSource = (XmlElement)node;
					}
				}
			}
			if(dataSource == null)
			{
				throw new SoapFault("The report definition is not valid: it has no data source.");
			}
			result.DataSourceReference = Soap.ChildText(dataSource, "DataSourceReference");
			result.ConnectString = Soap.ChildText(Soap.Child(dataSource, "ConnectionProperties"), "ConnectString");
			return result;
		}

		/// <summary>
		/// The name of the parameter when the command text is the expression
		/// "=Parameters!Name.Value", else null.
		/// </summary>
		public string CommandParameter
		{
			get
			{
				Match match = Regex.Match(CommandText, @"^=\s*Parameters!(\w+)\.Value$");
				return match.Success ? match.Groups[1].Value : null;
			}
		}
	}
}
