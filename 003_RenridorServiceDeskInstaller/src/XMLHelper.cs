using System.Xml;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Steps through an XmlReader one node at a time for the hand-written parsers of the
	/// installer's own files.
	/// </summary>
	public class XMLHelper
	{
		/// <summary>
		/// Moves to the next node and returns its name; an end tag gives its element's name too, and
		/// the end of the file gives an empty string. An empty element (&lt;X/&gt;) is closed as it opens
		/// and holds nothing, so it is passed over: no level waits for its end tag.
		/// </summary>
		public static string ReadElementName(XmlReader xmlReader)
		{
			do
			{
				xmlReader.Read();
			} while(xmlReader.NodeType == XmlNodeType.Element && xmlReader.IsEmptyElement);
			return xmlReader.Name;
		}

		/// <summary>
		/// Whether the reader stands on a start tag; the reader does not move.
		/// </summary>
		public static bool IsStartElement(XmlReader xmlReader)
		{
			return xmlReader.NodeType == XmlNodeType.Element;
		}

		/// <summary>
		/// The text of the element the reader stands on; the reader is left on its end tag.
		/// </summary>
		public static string ReadElementValue(XmlReader xmlReader)
		{
			return xmlReader.ReadString();
		}
	}
}
