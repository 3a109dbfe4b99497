// Stand-in for nsoftware.core.ipw61d4 (missing): the engine of the Webform component, on the HTTP
// engine (ipw61l). It keeps the form's variables (indexes from 1, as the Webupload engine numbers
// its lists) and submits them to URL with the Encoding: 0 as an URL-encoded POST, 1 as a
// multipart/form-data POST, 2 as the query string of a GET. Its events go to the component's
// event interface (ipw61bg).
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61d4 : ipw61l
	{
		private readonly ArrayList names = new ArrayList();
		private readonly ArrayList values = new ArrayList();
		private int encoding;
		private readonly ipw61bg sink;

		internal ipw61d4(object owner, object context) : base(owner, context)
		{
			sink = owner as ipw61bg;
		}

		// Encoding.
		internal int c() { return encoding; }
		internal void g(int value) { encoding = value; }

		// FormVarCount, FormVarNames, FormVarValues, AddFormVar.
		internal int b() { return names.Count; }

		internal void e(int count)
		{
			Count(names, count, "");
			Count(values, count, "");
		}

		private int Index(int index)
		{
			if (index < 1 || index > names.Count)
				throw new ipw61cs(159, j2cs.ipw61aa.a("Invalid form variable index."));
			return index - 1;
		}

		internal j2cs.ipw61aa d(int index) { return j2cs.ipw61aa.a((string)names[Index(index)]); }
		internal void a(int index, j2cs.ipw61aa name) { names[Index(index)] = j2cs.ipw61aa.a(name); }
		internal j2cs.ipw61aa f(int index) { return j2cs.ipw61aa.a((string)values[Index(index)]); }
		internal void c(int index, j2cs.ipw61aa value) { values[Index(index)] = j2cs.ipw61aa.a(value); }

		internal void a(j2cs.ipw61aa name, j2cs.ipw61aa value)
		{
			names.Add(j2cs.ipw61aa.a(name));
			values.Add(j2cs.ipw61aa.a(value));
		}

		// Reset: no variables, and the request's headers and cookies cleared.
		internal void g()
		{
			e(0);
			l(ActionReset);
		}

		// SubmitTo and Submit.
		internal void a(j2cs.ipw61aa url)
		{
			aj(url);
			d();
		}

		internal void d()
		{
			string url = j2cs.ipw61aa.a(ax());
			if (encoding == 1) {
				string boundary = "boundary" + Guid.NewGuid().ToString("N");
				StringBuilder body = new StringBuilder();
				for (int i = 0; i < names.Count; i++)
					body.Append("--").Append(boundary).Append("\r\nContent-Disposition: form-data; name=\"").Append(names[i]).Append("\"\r\n\r\n").Append(values[i]).Append("\r\n");
				body.Append("--").Append(boundary).Append("--\r\n");
				Request("POST", url, Encoding.UTF8.GetBytes(body.ToString()), "multipart/form-data; boundary=" + boundary, null);
				return;
			}
			StringBuilder query = new StringBuilder();
			for (int i = 0; i < names.Count; i++)
				query.Append(i == 0 ? "" : "&").Append(Uri.EscapeDataString((string)names[i])).Append('=').Append(Uri.EscapeDataString((string)values[i]));
			if (encoding == 2)
				Request("GET", url + (url.IndexOf('?') < 0 ? "?" : "&") + query, null, null, null);
			else
				Request("POST", url, Encoding.UTF8.GetBytes(query.ToString()), "application/x-www-form-urlencoded", null);
		}

		// Events, to the component.
		public override void k(int code, j2cs.ipw61aa description) { if (sink != null) sink.a(code, description); }
		public override void l(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail) { if (sink != null) sink.a(connectionEvent, code, description); }
		public override void m(int code, j2cs.ipw61aa description) { base.m(code, description); if (sink != null) sink.b(code, description); }
		public override void r(ipw61cs error) { if (sink != null) sink.c(error.c(), error.a()); }
		public override void b(j2cs.ipw61aa field, j2cs.ipw61aa value) { if (sink != null) sink.a(field, value); }
		public override void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure) { if (sink != null) sink.a(name, value, expires, domain, path, secure); }
		public override void a(j2cs.ipw61aa location, bool[] accept) { if (sink != null) sink.a(location, accept); }
		protected override void Status(j2cs.ipw61aa version, int code, j2cs.ipw61aa description) { if (sink != null) sink.b(version, code, description); }
		public override void b(int direction) { if (direction == 1 && sink != null) sink.b(); }
		public override void a(int direction, long bytesTransferred, byte[] text) { if (direction == 1 && sink != null) sink.a(bytesTransferred, text); }
		public override void a(int direction) { if (direction == 1 && sink != null) sink.a(); }
	}
}
