// Stand-in for the report server's rendering (Reporting Services' rendering extensions): runs the
// report's query through the database (System.Data.SqlClient with the data source's connection
// string; a data source with Windows integrated security logs in with the login of the settings
// RENRIDOR_REPORTSERVER_SQL_LOGIN and RENRIDOR_REPORTSERVER_SQL_PASSWORD, default sa and
// RENRIDOR_SQL_SA_PASSWORD or "renridor") and writes the rows as a plain document: a title, a
// header line of the column names, one line per row. Formats: HTML4.0/HTML3.2/HTML/HTMLOWC (a plain
// HTML table), MHTML (that page as a web archive), EXCEL (an XML spreadsheet), CSV, XML, PDF and
// IMAGE (TIFF).
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace ReportServerStandIn
{
	public class Rendering
	{
		public static byte[] Render(Catalog catalog, string reportPath, string format, Hashtable parameters, out string mimeType)
		{
			ReportDefinition definition;
			string connectString;
			lock(catalog)
			{
				definition = ReportDefinition.Parse(catalog.GetReportDefinition(reportPath));
				connectString = definition.ConnectString;
				if(definition.DataSourceReference != null)
				{
					string reference = definition.DataSourceReference.Trim();
					if(!reference.StartsWith("/"))
					{
						reference = Catalog.ParentPath(reportPath) + "/" + reference;
					}
					connectString = catalog.GetConnectString(reference);
				}
			}
			if(connectString == null || connectString.Trim().Length == 0)
			{
				throw new SoapFault("The data source of the report '" + reportPath + "' has no connection string.");
			}
			DataTable table = RunQuery(definition, connectString, parameters);
			string title = reportPath.Substring(reportPath.LastIndexOf('/') + 1);
			switch((format == null ? "" : format).ToUpper(CultureInfo.InvariantCulture))
			{
				case "HTML4.0":
				case "HTML3.2":
				case "HTML":
				case "HTMLOWC":
					mimeType = "text/html";
					return WriteHtml(title, table);
				case "MHTML":
					mimeType = "multipart/related";
					return WriteMhtml(title, table);
				case "EXCEL":
					mimeType = "application/vnd.ms-excel";
					return WriteSpreadsheet(title, table);
				case "CSV":
					mimeType = "text/csv";
					return WriteCsv(table);
				case "XML":
					mimeType = "text/xml";
					return WriteXml(title, table);
				case "PDF":
					mimeType = "application/pdf";
					return WritePdf(Lines(title, table));
				case "IMAGE":
					mimeType = "image/tiff";
					return WriteTiff(Lines(title, table));
				default:
					throw new SoapFault("The rendering format '" + format + "' is not supported.");
			}
		}

		private static DataTable RunQuery(ReportDefinition definition, string connectString, Hashtable parameters)
		{
			string commandText = definition.CommandText;
			string parameterName = definition.CommandParameter;
			if(parameterName != null)
			{
				commandText = (string)parameters[parameterName];
				if(commandText == null || commandText.Trim().Length == 0)
				{
					throw new SoapFault("The parameter '" + parameterName + "' of the report's query has no value.");
				}
			}
			DataTable table = new DataTable();
			try
			{
				// Windows logins are not had here: a data source that logs in with the server's own
				// account uses the login of the settings instead
				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectString);
				if(builder.IntegratedSecurity)
				{
					builder.IntegratedSecurity = false;
					builder.UserID = Program.Setting("RENRIDOR_REPORTSERVER_SQL_LOGIN", "sa");
					builder.Password = Program.Setting("RENRIDOR_REPORTSERVER_SQL_PASSWORD", Program.Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor"));
					connectString = builder.ConnectionString;
				}
				using(SqlConnection connection = new SqlConnection(connectString))
				{
					SqlCommand command = new SqlCommand(commandText, connection);
					// A value is bound only when its @name occurs in the query text, and a
					// parameter that is not sent gets no default. The report server instead uses
					// the report's declared parameters, fills in their defaults, and faults when a
					// parameter without a default gets no value.
					if(parameterName == null)
					{
						foreach(DictionaryEntry entry in parameters)
						{
							if(commandText.IndexOf("@" + entry.Key) >= 0)
							{
								command.Parameters.Add(new SqlParameter("@" + entry.Key, entry.Value == null ? (object)DBNull.Value : entry.Value));
							}
						}
					}
					new SqlDataAdapter(command).Fill(table);
				}
			}
			catch(SqlException ex)
			{
				throw new SoapFault("The report's query failed: " + ex.Message);
			}
			return table;
		}

		private static string Text(object value)
		{
			if(value == null || value is DBNull || value is byte[])
			{
				return "";
			}
			if(value is DateTime)
			{
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static byte[] WriteHtml(string title, DataTable table)
		{
			StringBuilder html = new StringBuilder();
			html.Append("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>");
			html.Append(HttpUtility.HtmlEncode(title)).Append("</title></head><body><h1>");
			html.Append(HttpUtility.HtmlEncode(title)).Append("</h1><table border=\"1\"><tr>");
			foreach(DataColumn column in table.Columns)
			{
				html.Append("<th>").Append(HttpUtility.HtmlEncode(column.ColumnName)).Append("</th>");
			}
			html.Append("</tr>\n");
			foreach(DataRow row in table.Rows)
			{
				html.Append("<tr>");
				foreach(object value in row.ItemArray)
				{
					html.Append("<td>").Append(HttpUtility.HtmlEncode(Text(value))).Append("</td>");
				}
				html.Append("</tr>\n");
			}
			html.Append("</table></body></html>");
			return Encoding.UTF8.GetBytes(html.ToString());
		}

		/// <summary>
		/// The HTML page as a web archive: a MIME message of one part.
		/// </summary>
		private static byte[] WriteMhtml(string title, DataTable table)
		{
			StringBuilder mhtml = new StringBuilder();
			mhtml.Append("MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"; type=\"text/html\"\r\n\r\n");
			mhtml.Append("--part\r\nContent-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
			mhtml.Append(Convert.ToBase64String(WriteHtml(title, table), Base64FormattingOptions.InsertLineBreaks));
			mhtml.Append("\r\n--part--\r\n");
			return Encoding.ASCII.GetBytes(mhtml.ToString());
		}

		/// <summary>
		/// An XML spreadsheet (the format Excel reads as "XML Spreadsheet 2003"): one sheet, a
		/// header row of the column names, one row per row.
		/// </summary>
		private static byte[] WriteSpreadsheet(string title, DataTable table)
		{
			MemoryStream output = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(output, new UTF8Encoding(false));
			string ss = "urn:schemas-microsoft-com:office:spreadsheet";
			writer.WriteStartDocument();
			writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
			writer.WriteStartElement("Workbook", ss);
			writer.WriteAttributeString("xmlns", "ss", null, ss);
			writer.WriteStartElement("Worksheet", ss);
			writer.WriteAttributeString("Name", ss, title.Length > 31 ? title.Substring(0, 31) : title);
			writer.WriteStartElement("Table", ss);
			string[] cells = new string[table.Columns.Count];
			for(int i = 0; i < cells.Length; i++)
			{
				cells[i] = table.Columns[i].ColumnName;
			}
			WriteSpreadsheetRow(writer, ss, cells);
			foreach(DataRow row in table.Rows)
			{
				for(int i = 0; i < cells.Length; i++)
				{
					cells[i] = Text(row[i]);
				}
				WriteSpreadsheetRow(writer, ss, cells);
			}
			writer.WriteEndDocument();
			writer.Flush();
			return output.ToArray();
		}

		private static void WriteSpreadsheetRow(XmlTextWriter writer, string ss, string[] cells)
		{
			writer.WriteStartElement("Row", ss);
			foreach(string cell in cells)
			{
				writer.WriteStartElement("Cell", ss);
				writer.WriteStartElement("Data", ss);
				writer.WriteAttributeString("Type", ss, "String");
				writer.WriteString(cell);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private static byte[] WriteCsv(DataTable table)
		{
			StringBuilder csv = new StringBuilder();
			string[] cells = new string[table.Columns.Count];
			for(int i = 0; i < cells.Length; i++)
			{
				cells[i] = CsvCell(table.Columns[i].ColumnName);
			}
			csv.Append(string.Join(",", cells)).Append("\r\n");
			foreach(DataRow row in table.Rows)
			{
				for(int i = 0; i < cells.Length; i++)
				{
					cells[i] = CsvCell(Text(row[i]));
				}
				csv.Append(string.Join(",", cells)).Append("\r\n");
			}
			return Encoding.UTF8.GetBytes(csv.ToString());
		}

		private static string CsvCell(string text)
		{
			if(text.IndexOfAny(",\"\r\n".ToCharArray()) < 0)
			{
				return text;
			}
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}

		private static byte[] WriteXml(string title, DataTable table)
		{
			MemoryStream output = new MemoryStream();
			XmlTextWriter writer = new XmlTextWriter(output, new UTF8Encoding(false));
			writer.WriteStartDocument();
			writer.WriteStartElement("Report");
			writer.WriteAttributeString("Name", title);
			foreach(DataRow row in table.Rows)
			{
				writer.WriteStartElement("Row");
				foreach(DataColumn column in table.Columns)
				{
					writer.WriteElementString(XmlConvert.EncodeLocalName(column.ColumnName), Text(row[column]));
				}
				writer.WriteEndElement();
			}
			writer.WriteEndDocument();
			writer.Flush();
			return output.ToArray();
		}

		/// <summary>
		/// The document as lines of text, for the page formats.
		/// </summary>
		private static ArrayList Lines(string title, DataTable table)
		{
			ArrayList lines = new ArrayList();
			lines.Add(title);
			lines.Add("");
			string[] cells = new string[table.Columns.Count];
			for(int i = 0; i < cells.Length; i++)
			{
				cells[i] = table.Columns[i].ColumnName;
			}
			lines.Add(string.Join(" | ", cells));
			foreach(DataRow row in table.Rows)
			{
				for(int i = 0; i < cells.Length; i++)
				{
					cells[i] = Text(row[i]);
				}
				lines.Add(string.Join(" | ", cells).Replace("\r", " ").Replace("\n", " "));
			}
			return lines;
		}

		/// <summary>
		/// A PDF of Courier text, 60 lines a page, lines cut at 100 characters.
		/// </summary>
		private static byte[] WritePdf(ArrayList lines)
		{
			int pageCount = Math.Max(1, (lines.Count + 59) / 60);
			ArrayList objects = new ArrayList();
			objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
			StringBuilder kids = new StringBuilder();
			for(int page = 0; page < pageCount; page++)
			{
				kids.Append(4 + 2 * page).Append(" 0 R ");
			}
			objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pageCount + " >>");
			objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>");
			for(int page = 0; page < pageCount; page++)
			{
				StringBuilder content = new StringBuilder("BT /F1 9 Tf 11 TL 36 756 Td\n");
				for(int i = page * 60; i < lines.Count && i < (page + 1) * 60; i++)
				{
					string line = (string)lines[i];
					if(line.Length > 100)
					{
						line = line.Substring(0, 100);
					}
					content.Append("(").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
				}
				content.Append("ET");
				objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * page) + " 0 R >>");
				objects.Add("<< /Length " + Latin1(content.ToString()).Length + " >>\nstream\n" + content + "\nendstream");
			}
			MemoryStream output = new MemoryStream();
			Write(output, "%PDF-1.4\n");
			long[] offsets = new long[objects.Count];
			for(int i = 0; i < objects.Count; i++)
			{
				offsets[i] = output.Position;
				Write(output, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
			}
			long xref = output.Position;
			StringBuilder trailer = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
			foreach(long offset in offsets)
			{
				trailer.Append(offset.ToString("D10")).Append(" 00000 n \n");
			}
			trailer.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			Write(output, trailer.ToString());
			return output.ToArray();
		}

		private static byte[] Latin1(string text)
		{
			return Encoding.GetEncoding(1252).GetBytes(text);
		}

		private static void Write(Stream output, string text)
		{
			byte[] bytes = Latin1(text);
			output.Write(bytes, 0, bytes.Length);
		}

		private static byte[] WriteTiff(ArrayList lines)
		{
			using(Font font = new Font(FontFamily.GenericMonospace, 10))
			using(Bitmap bitmap = new Bitmap(1000, 20 + 16 * lines.Count))
			{
				using(Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.White);
					for(int i = 0; i < lines.Count; i++)
					{
						graphics.DrawString((string)lines[i], font, Brushes.Black, 10, 10 + 16 * i);
					}
				}
				MemoryStream output = new MemoryStream();
				bitmap.Save(output, ImageFormat.Tiff);
				return output.ToArray();
			}
		}
	}
}
