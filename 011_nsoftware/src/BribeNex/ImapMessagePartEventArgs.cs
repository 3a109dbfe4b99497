using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.MessagePart event.</summary>
//
//	This event is used to return information about each part of a message.
//	Each message on an IMAP server may contain one or more parts. This event
//	is fired after the ListMessageParts method retrieves the structure information
//	for the selected message.
//
//	From server:
//
//		CombinedEventArgs = PartId, Size, ContentType, Filename, ContentEncoding, Parameters, MultipartMode
//
public class ImapMessagePartEventArgs : EventArgs {
	/// <summary>
	/// There is one event for each part after ListMessageParts runs.
	/// </summary>
	internal string	_PartId;
	/// <summary>
	/// The part size is in bytes and is held in an int.
	/// </summary>
	internal int	_Size;
	internal string	_ContentType;
	/// <summary>
	/// Filename may be empty, because the server does not always send it.
	/// </summary>
	internal string	_Filename;
	internal string	_ContentEncoding;
	internal string	_Parameters;
	/// <summary>
	/// MultipartMode describes the whole message, not this part.
	/// </summary>
	internal string	_MultipartMode;

	/// <summary>This property gives the hierarchical part ID of the part.</summary>
	public string PartId { get { return _PartId; } }

	/// <summary>The Size property shows the size (in bytes) of the message part.</summary>
	public int Size { get { return _Size; } }

	/// <summary>The <c>ContentType</c> property shows the content type for the message part.</summary>
	//
	//    For example, "image".
	//
	public string ContentType { get { return _ContentType; } }

	/// <summary>The <c>Filename</c> property shows the name of the attachment if any.</summary>
	//
	// This value is provided by the server and is not always present.
	//
	public string Filename { get { return _Filename; } }

	/// <summary>The ContentEncoding property shows the transfer encoding for the message part.</summary>
	public string ContentEncoding { get { return _ContentEncoding; } }

	/// <summary>The Parameters property shows any other parameters provided with the content type value.</summary>
	//
	//    For example, for JPEG: 'name=myphoto.JPG'.
	//
	public string Parameters { get { return _Parameters; } }

	/// <summary>This property shows the content type for the overall MIME (multipart) message.</summary>
	//
	//    For example, "alternative" or "mixed".
	//
	public string MultipartMode { get { return _MultipartMode; } }

}
}
