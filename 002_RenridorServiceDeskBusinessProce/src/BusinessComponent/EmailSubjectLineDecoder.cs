using System;
using System.Collections;
using System.Web.Mail;
using System.Net.Mail;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Decodes an email subject line made of RFC 2047 encoded words
	/// (=?charset?encoding?data?=).
	/// Can decode:
	///		Base64 (B)
	///		Quoted Printable (Q)
	///	The charset is ignored.
	///	Encodings that are not known are not decoded.
	/// </summary>
	public class EmailSubjectLineDecoder
	{
		/// <summary>
		/// Splits the input into its encoded words, markers kept, and the ordinary text between them.
		/// </summary>
		/// <param name="header">The input string.</param>
		/// <returns>An array of formatted segments.</returns>
		private static string[] ExtractSegments( string header )
		{
			ArrayList segmentsList = new ArrayList();
			int start = 0;
			int end = 0;
			int text = 0;

			// As long as we can find an opening bracket keep working.
			while( -1 != ( start = header.IndexOf( "=?", start ) ) )
			{
				// The start is moved past "=?", to the charset.
				start += 2;
				// Skip the charset and the encoding, the encoded data may start with '='.
				int dataStart = header.IndexOf( '?', start );
				// The second '?' marks where the data begins. The search for "?=" starts after it,
				// so data that begins with '=' is not taken as the end marker.
				if( -1 != dataStart ) dataStart = header.IndexOf( '?', dataStart + 1 );
				// If an ending could not be found exit with what we have.
				if( -1 == dataStart || -1 == ( end = header.IndexOf( "?=", dataStart + 1 ) ) ) break;

				// Add the text before the segment (not the mere space between two encoded words), then the segment.
				if( 0 != header.Substring( text, start - 2 - text ).Trim().Length ) segmentsList.Add( header.Substring( text, start - 2 - text ) );
				segmentsList.Add( header.Substring( start - 2, end - start + 4 ) );

				// Step up & try to find the next segment.
				text = start = end + 2;
			}

			// The text after the last segment, even an encoded word left open, is kept as it is.
			if( text < header.Length ) segmentsList.Add( header.Substring( text ) );
			return (string[])( segmentsList.ToArray( typeof( string ) ) );
		}

		/// <summary>
		/// Decodes an encoded segment.
		/// </summary>
		/// <param name="segment">The segment between the encoding markers.</param>
		/// <returns>The decoded text.</returns>
		private static string DecodeSegment( string segment )
		{
			// Skip encoding charset for now.
			int position = 0;
			int closing = segment.IndexOf( "?", position );
			// A malformed segment throws, and Decode then returns the whole subject unchanged.
			if( -1 == closing ) throw new Exception();
			string charset = segment.Substring( position, closing - position );
			
			// Extract the encoding type.
			position = closing + 1;
			closing = segment.IndexOf( "?", position );
			// The encoding must be exactly one character; "B" or "Q" is matched without regard to
			// case.
			if( -1 == closing || closing - position != 1 ) throw new Exception();
			string encoding = segment.Substring( position, closing - position );

			// Extract the encoded data.
			position = closing + 1;
			string encodeddata = segment.Substring( position );

			nsoftware.BribeNex.Netcode decoder = new nsoftware.BribeNex.Netcode();
			switch( encoding.ToLower() )
			{
				case "b":
					decoder.Format = nsoftware.BribeNex.NetcodeFormats.fmtBase64;
					break;
				case "q":
					decoder.Format = nsoftware.BribeNex.NetcodeFormats.fmtQP;
					// In the Q encoding an underscore stands for a space and is replaced before
					// decoding.
					encodeddata = encodeddata.Replace( '_', ' ' );
					break;
				default:
					throw new Exception();
			}
			decoder.EncodedData = encodeddata;
			decoder.DecodeToString();

			return decoder.DecodedData;
		}

		/// <summary>
		/// Decodes a subject line from the =?blah?blah?blah?=
		/// format into en english readable format.
		/// </summary>
		/// <param name="subject">The source input.</param>
		/// <returns>The decoded string.</returns>
		public static string Decode( string subject )
		{
			string source = subject.Trim();
			string formatted = string.Empty;

			// Find all sections formatted in the RFC 2047 style.
			if( !source.StartsWith( "=?") ) return subject;

			// Decode each section.
			try
			{
				string[] segments = ExtractSegments( source );
				foreach( string segment in segments )
				{
					formatted += segment.StartsWith( "=?" ) && segment.EndsWith( "?=" ) ? DecodeSegment( segment.Substring( 2, segment.Length - 4 ) ) : segment;
				}
			}
			catch
			{
				// Any failure in any segment drops all partial results and returns the original,
				// untrimmed subject.
				return subject;
			}

			// Build new input.
			return formatted;
		}
	}
}
