// Stand-in for the report server (Reporting Services' ReportService.asmx web service): answers the
// SOAP calls of JaltaZo's ReportPublisher and ReportRenderer (ListChildren, CreateFolder,
// CreateReport, CreateDataSource, DeleteItem, GetPolicies, SetPolicies, Render) on 127.0.0.1, for
// the host names localhost and 127.0.0.1, at any path (e.g. /reportserver/ReportService.asmx).
// Settings (environment): RENRIDOR_REPORTSERVER_PORT (default 80, the port of the address the
// setup names), RENRIDOR_REPORTSERVER_DIR (folder of the catalog, default ./reportserver-catalog),
// and the database login of Rendering.cs.
// scripts/reportserver starts it.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;

namespace ReportServerStandIn
{
	public class Program
	{
		private static Catalog _catalog;

		public static int Main(string[] args)
		{
			string port = Setting("RENRIDOR_REPORTSERVER_PORT", "80");
			string folder = Setting("RENRIDOR_REPORTSERVER_DIR", "reportserver-catalog");
			_catalog = new Catalog(folder);

			HttpListener listener = new HttpListener();
			// The listener binds only the two local host names and asks for no login. The real
			// service, hosted in IIS, authenticates callers with Windows authentication by
			// default.
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Report server stand-in on http://localhost:" + port + "/reportserver, catalog in " + Path.GetFullPath(folder));
			while(true)
			{
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(new WaitCallback(Answer), context);
			}
		}

		public static string Setting(string name, string defaultValue)
		{
			string value = Environment.GetEnvironmentVariable(name);
			return value == null || value.Length == 0 ? defaultValue : value;
		}

		private static void Answer(object state)
		{
			HttpListenerContext context = (HttpListenerContext)state;
			HttpListenerResponse response = context.Response;
			MemoryStream output = new MemoryStream();
			try
			{
				// Every GET gets 405 here, whereas an .asmx service answers a GET with its help
				// page and WSDL.
				if(context.Request.HttpMethod != "POST")
				{
					response.StatusCode = 405;
				}
				else
				{
					response.ContentType = "text/xml; charset=utf-8";
					try
					{
						Call(Soap.ReadOperation(context.Request.InputStream), output);
					}
					catch(Exception ex)
					{
						// a request the service cannot read is the client's fault, the rest the server's
						Console.WriteLine(ex.Message);
						output.SetLength(0);
						response.StatusCode = 500;
						Soap.WriteFault(output, ex is SoapFault || ex is XmlException ? "Client" : "Server", ex.Message);
					}
				}
				response.ContentLength64 = output.Length;
				response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
				response.Close();
			}
			catch(Exception ex)
			{
				Console.WriteLine(ex);
			}
		}

		private static void Call(XmlElement request, Stream output)
		{
			string operation = request.LocalName;
			if(operation == "Render")
			{
				Hashtable parameters = new Hashtable();
				XmlElement values = Soap.Child(request, "Parameters");
				if(values != null)
				{
					foreach(XmlNode node in values.ChildNodes)
					{
						if(node is XmlElement)
						{
							parameters[Soap.ChildText((XmlElement)node, "Name")] = Soap.ChildText((XmlElement)node, "Value");
						}
					}
				}
				string mimeType;
				byte[] result = Rendering.Render(_catalog, Soap.ChildText(request, "Report"), Soap.ChildText(request, "Format"), parameters, out mimeType);
				XmlTextWriter writer = Soap.BeginResponse(output, operation);
				// Only Result and MimeType come back, and HistoryID, DeviceInfo and Credentials
				// are never read. The real Render also returns Encoding, ParametersUsed, Warnings
				// and StreamIds.
				writer.WriteStartElement("Result");
				writer.WriteBase64(result, 0, result.Length);
				writer.WriteEndElement();
				writer.WriteElementString("MimeType", mimeType);
				Soap.End(writer);
				return;
			}
			lock(_catalog)
			{
				XmlTextWriter writer;
				switch(operation)
				{
					case "ListChildren":
						ArrayList items = _catalog.ListChildren(Soap.ChildText(request, "Item"), Soap.ChildBool(request, "Recursive"));
						writer = Soap.BeginResponse(output, operation);
						writer.WriteStartElement("CatalogItems");
						foreach(string[] item in items)
						{
							// Each CatalogItem here carries only Name, Path and Type. The real
							// item also carries the ID, dates, size and other fields.
							writer.WriteStartElement("CatalogItem");
							writer.WriteElementString("Name", item[0]);
							writer.WriteElementString("Path", item[1]);
							writer.WriteElementString("Type", item[2]);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
						break;
					case "CreateFolder":
						_catalog.CreateFolder(Soap.ChildText(request, "Folder"), Soap.ChildText(request, "Parent"));
						writer = Soap.BeginResponse(output, operation);
						break;
					case "CreateReport":
						string definition = Soap.ChildText(request, "Definition");
						_catalog.CreateReport(Soap.ChildText(request, "Report"), Soap.ChildText(request, "Parent"), Soap.ChildBool(request, "Overwrite"),
							Convert.FromBase64String(definition == null ? "" : definition));
						writer = Soap.BeginResponse(output, operation);
						break;
					case "CreateDataSource":
						XmlElement dataSource = Soap.Child(request, "Definition");
						if(dataSource == null)
						{
							throw new SoapFault("The data source definition is missing.");
						}
						_catalog.CreateDataSource(Soap.ChildText(request, "DataSource"), Soap.ChildText(request, "Parent"), Soap.ChildBool(request, "Overwrite"), dataSource);
						writer = Soap.BeginResponse(output, operation);
						break;
					case "DeleteItem":
						_catalog.DeleteItem(Soap.ChildText(request, "Item"));
						writer = Soap.BeginResponse(output, operation);
						break;
					case "GetPolicies":
						XmlElement policies = _catalog.GetPolicies(Soap.ChildText(request, "Item"));
						writer = Soap.BeginResponse(output, operation);
						writer.WriteStartElement("Policies");
						if(policies != null)
						{
							foreach(XmlNode node in policies.ChildNodes)
							{
								node.WriteTo(writer);
							}
						}
						writer.WriteEndElement();
						break;
					case "SetPolicies":
						XmlElement newPolicies = Soap.Child(request, "Policies");
						if(newPolicies == null)
						{
							throw new SoapFault("The policies are missing.");
						}
						_catalog.SetPolicies(Soap.ChildText(request, "Item"), newPolicies);
						writer = Soap.BeginResponse(output, operation);
						break;
					default:
						throw new SoapFault("The operation '" + operation + "' is not supported.");
				}
				Soap.End(writer);
			}
		}
	}
}
