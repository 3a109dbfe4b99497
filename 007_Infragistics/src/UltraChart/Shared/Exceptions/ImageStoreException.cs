using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Printing;
using System.Web;
using Microsoft.Win32;

using Infragistics.UltraChart.Shared.Exceptions;

namespace Infragistics.UltraChart.Shared.Exceptions
{
	/// <summary>
	/// Exception indicating a general failure in the Image Store
	/// </summary>
	public class ImageStoreException : System.Exception
	{
		/// <summary>
		/// Constructor for a general ImageStoreException
		/// </summary>
		public ImageStoreException() { }
		/// <summary>
		/// Constructor for a general ImageStoreException accepting a message string
		/// </summary>
		/// <param name="message">The message describing this ImageStoreException</param>
		public ImageStoreException( String message ) : base( message ) { }
		/// <summary>
		/// Constructor for a general ImageStoreException accepting a message string and inner exception object
		/// </summary>
		/// <param name="message">The message describing this ImageStoreException</param>
		/// <param name="innerEx">Inner exception which precipitated the outter exception</param>
		public ImageStoreException( string message, System.Exception innerEx ) : base( message, innerEx ) { }
	}
}
