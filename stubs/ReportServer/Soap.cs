// Stand-in for the report server's SOAP web service (Reporting Services, ReportService.asmx): reading
// the document/literal requests and writing the responses and faults.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace ReportServerStandIn
{
	/// <summary>
	/// An error the service reports to its caller as a SOAP fault.
	/// </summary>
	public class SoapFault : Exception
	{
		public SoapFault(string message) : base(message)
		{
		}
	}

	public class Soap
	{
		public const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		public const string ServiceNamespace = "http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices";

		/// <summary>
		/// The operation element inside the envelope's body.
		/// </summary>
		public static XmlElement ReadOperation(Stream body)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(body);
			XmlElement envelope = doc.DocumentElement;
			XmlElement soapBody = Child(envelope, "Body");
			XmlElement operation = soapBody == null ? null : FirstElement(soapBody);
			if(envelope.LocalName != "Envelope" || operation == null)
			{
				throw new SoapFault("The request is not a SOAP message.");
			}
			return operation;
		}

		public static XmlElement Child(XmlElement parent, string localName)
		{
			if(parent == null)
			{
				return null;
			}
			foreach(XmlNode node in parent.ChildNodes)
			{
				if(node is XmlElement && node.LocalName == localName)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}

		/// <summary>
		/// Text of the child element, or null when it is missing or nil.
		/// </summary>
		public static string ChildText(XmlElement parent, string localName)
		{
			XmlElement child = Child(parent, localName);
			if(child == null || child.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance") == "true")
			{
				return null;
			}
			return child.InnerText;
		}

		public static bool ChildBool(XmlElement parent, string localName)
		{
			string text = ChildText(parent, localName);
			return text != null && XmlConvert.ToBoolean(text.Trim());
		}

		public static XmlElement FirstElement(XmlNode parent)
		{
			foreach(XmlNode node in parent.ChildNodes)
			{
				if(node is XmlElement)
				{
					return (XmlElement)node;
				}
			}
			return null;
		}

		/// <summary>
		/// Starts the envelope and the operation's response element; the caller writes the result
		/// elements and calls End.
		/// </summary>
		public static XmlTextWriter BeginResponse(Stream output, string operation)
		{
			XmlTextWriter writer = new XmlTextWriter(output, new UTF8Encoding(false));
			writer.WriteStartDocument();
			writer.WriteStartElement("soap", "Envelope", EnvelopeNamespace);
			writer.WriteStartElement("soap", "Body", EnvelopeNamespace);
			writer.WriteStartElement(operation + "Response", ServiceNamespace);
			return writer;
		}

		public static void End(XmlTextWriter writer)
		{
			writer.WriteEndDocument();
			writer.Flush();
		}

		public static void WriteFault(Stream output, string code, string message)
		{
			XmlTextWriter writer = new XmlTextWriter(output, new UTF8Encoding(false));
			writer.WriteStartDocument();
			writer.WriteStartElement("soap", "Envelope", EnvelopeNamespace);
			writer.WriteStartElement("soap", "Body", EnvelopeNamespace);
			writer.WriteStartElement("soap", "Fault", EnvelopeNamespace);
			writer.WriteElementString("faultcode", "soap:" + code);
			// characters XML cannot hold (e.g. from a definition that is not text) are left out
			writer.WriteElementString("faultstring", System.Text.RegularExpressions.Regex.Replace(message, "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", ""));
			// a fault without detail would be read as an error of the SOAP headers
			writer.WriteElementString("detail", "");
			End(writer);
		}
	}
}
