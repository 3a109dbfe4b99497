// Stand-in for nsoftware.core.ipw61e9 (missing): the engine of the Htmlmailer component, the
// file-attachment mailer (ipw61c7) with an HTML message and its embedded images. While ParseHTML
// is set, the HTML given (MessageHTML, or the file HTMLFile) is searched for the local images of
// its img tags, which become Images with an ImageId and ImageType each; the message sends the HTML
// with those images pointed at by cid: URLs (RFC 2392) in a multipart/related entity, MessageText
// beside the HTML as multipart/alternative, and the attachments around it as multipart/mixed.
// The present core class ipw61ce, which hands the events of the library's XML parser to this
// engine, stays out with that parser. It reports through ipw61b0.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Htmlmailer: ConnectionStatus, EndTransfer, Error, PITrail, StartTransfer, Transfer.
	internal interface ipw61b0
	{
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void a();
		void a(int errorCode, j2cs.ipw61aa description);
		void b(int direction, j2cs.ipw61aa message);
		void b();
		void a(long bytesTransferred);
	}

	internal class ipw61e9 : ipw61c7
	{
		private static readonly Regex ImageTag = new Regex("(<img\\b[^>]*?\\bsrc\\s*=\\s*)([\"']?)([^\"'\\s>]+)\\2", RegexOptions.IgnoreCase);

		private string html = "";
		private string htmlFile = "";
		private string folder = "";
		private bool parseHtml = true;
		private readonly ArrayList images = new ArrayList();
		private readonly ArrayList imageIds = new ArrayList();
		private readonly ArrayList imageTypes = new ArrayList();
		// The src of each image as the HTML writes it ("" for an image not found by parsing).
		private readonly ArrayList imageSources = new ArrayList();
		private string top;

		internal ipw61e9(object owner, object context) : base(owner, context)
		{
		}

		// AttachmentCount, AddAttachment, Attachments[index].
		internal int c() { return attachments.Count; }
		internal void j(int count) { Resize(attachments, count); }
		internal void g(j2cs.ipw61aa file) { attachments.Add(j2cs.ipw61aa.a(file)); }
		internal j2cs.ipw61aa f(int index) { return j2cs.ipw61aa.a((string)attachments[Check(attachments, index)]); }
		internal void h(int index, j2cs.ipw61aa file) { attachments[Check(attachments, index)] = j2cs.ipw61aa.a(file); }

		// ParseHTML.
		internal bool d() { return parseHtml; }
		internal void a(bool value) { parseHtml = value; }

		// MessageHTML: images are looked for relative to the current folder.
		internal j2cs.ipw61aa q() { return j2cs.ipw61aa.a(html); }

		internal void i(j2cs.ipw61aa value)
		{
			html = j2cs.ipw61aa.a(value);
			folder = "";
			Parse();
		}

		// HTMLFile: the HTML is read from the file, its images relative to the file's folder.
		internal j2cs.ipw61aa p() { return j2cs.ipw61aa.a(htmlFile); }

		internal void m(j2cs.ipw61aa file)
		{
			htmlFile = j2cs.ipw61aa.a(file);
			if (htmlFile.Length == 0)
				return;
			html = nsoftware.core.j2cs.ipw61i.a(ReadFile(htmlFile));
			folder = Path.GetDirectoryName(Path.GetFullPath(htmlFile));
			Parse();
		}

		// ImageCount and Images, ImageIds, ImageTypes [index].
		internal int s() { return images.Count; }

		internal void i(int count)
		{
			Resize(images, count);
			Resize(imageIds, count);
			Resize(imageTypes, count);
			Resize(imageSources, count);
		}

		internal new j2cs.ipw61aa g(int index) { return j2cs.ipw61aa.a((string)images[Check(images, index)]); }
		internal new void j(int index, j2cs.ipw61aa value) { images[Check(images, index)] = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa h(int index) { return j2cs.ipw61aa.a((string)imageIds[Check(imageIds, index)]); }
		internal void i(int index, j2cs.ipw61aa value) { imageIds[Check(imageIds, index)] = j2cs.ipw61aa.a(value); }
		internal new j2cs.ipw61aa k(int index) { return j2cs.ipw61aa.a((string)imageTypes[Check(imageTypes, index)]); }
		internal new void g(int index, j2cs.ipw61aa value) { imageTypes[Check(imageTypes, index)] = j2cs.ipw61aa.a(value); }

		// The local images of the img tags become the message's images (once each).
		private void Parse()
		{
			if (!parseHtml)
				return;
			i(0);
			foreach (Match match in ImageTag.Matches(html)) {
				string source = match.Groups[3].Value;
				if (Regex.IsMatch(source, "^(cid|https?|ftp|data|mailto):", RegexOptions.IgnoreCase) || imageSources.Contains(source))
					continue;
				string path = source.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(source).LocalPath : Uri.UnescapeDataString(source);
				images.Add(Path.Combine(folder.Length > 0 ? folder : Directory.GetCurrentDirectory(), path));
				imageIds.Add("image" + images.Count + "." + Guid.NewGuid().ToString("N") + "@htmlmailer");
				string extension = Path.GetExtension(path).TrimStart('.').ToLower();
				imageTypes.Add("image/" + (extension == "jpg" ? "jpeg" : extension == "tif" ? "tiff" : extension));
				imageSources.Add(source);
			}
		}

		// The message's entity, from the inside out: the HTML (with MessageText as its
		// alternative), its images, its attachments; ContentHeaders gives the outermost headers.
		protected override string ContentHeaders()
		{
			string text = html;
			for (int n = 0; n < images.Count; n++)
				if (((string)imageSources[n]).Length > 0)
					text = ImageTag.Replace(text, delegate(Match match) {
						return match.Groups[3].Value == (string)imageSources[n] ? match.Groups[1].Value + match.Groups[2].Value + "cid:" + imageIds[n] + match.Groups[2].Value : match.Value;
					});
			string entity = TextPart("text/html", text);
			if (messageText.Length > 0)
				entity = Entity("alternative", new string[] { TextPart("text/plain", messageText), entity }, new ArrayList());
			if (images.Count > 0) {
				string[] parts = new string[images.Count + 1];
				parts[0] = entity;
				for (int n = 0; n < images.Count; n++)
					parts[n + 1] = FilePart((string)images[n], (string)imageTypes[n], "inline", "Content-ID: <" + imageIds[n] + ">\r\n");
				entity = Entity("related", parts, new ArrayList());
			}
			if (attachments.Count > 0)
				entity = Entity("mixed", new string[] { entity }, attachments);
			int blank = entity.IndexOf("\r\n\r\n");
			top = entity.Substring(blank + 4);
			return "MIME-Version: 1.0\r\n" + entity.Substring(0, blank + 2);
		}

		protected override string Body()
		{
			return top;
		}

		private static string Entity(string subtype, string[] parts, ArrayList files)
		{
			string boundary = NewBoundary();
			return "Content-Type: multipart/" + subtype + "; boundary=\"" + boundary + "\"\r\n\r\n" + Multipart(boundary, parts, files);
		}

		protected override void Report(int what, string text, long number)
		{
			ipw61b0 sink = context as ipw61b0;
			if (sink == null)
				return;
			switch (what) {
			case StatusEvent:
				string[] parts = text.Split('\n');
				sink.a(j2cs.ipw61aa.a(parts[0]), (int)number, j2cs.ipw61aa.a(parts[1]));
				break;
			case StartEvent: sink.b(); break;
			case TransferEvent: sink.a(number); break;
			case EndEvent: sink.a(); break;
			case TrailEvent: sink.b((int)number, j2cs.ipw61aa.a(text)); break;
			}
		}
	}
}
