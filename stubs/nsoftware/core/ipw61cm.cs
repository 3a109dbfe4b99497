// Stand-in for nsoftware.core.ipw61cm (missing): the LDAP engine behind the Ldap component. It
// speaks LDAP (RFC 4511, the version LDAPVersion names) over the TCP core: simple bind, search
// (the filter coded by the present ipw61cg; in pages (RFC 2696) when PageSize is set, sorted by
// the server (RFC 2891) when SortAttributes is), add, modify, modify RDN, delete, compare,
// extended requests, abandon and unbind. Requests are coded and responses taken apart with the
// present ASN.1 coder ipw61e6; each operation waits for its response within the timeout. The
// attributes (AttrType, AttrValue, AttrModOp; 1-based) are the input of add, modify, compare and
// the attributes a search asks for, and hold each entry a search returns while its SearchResult
// event runs. A server's result code is reported (ResultCode, the Result, SearchComplete and
// ExtendedResponse events), not thrown. The component hears of all this through its event
// interface ipw61d7.
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61cm : ipw61cc
	{
		// Protocol operation tags (RFC 4511, [APPLICATION n]).
		private const int BindRequest = 0x60, UnbindRequest = 0x42, SearchRequest = 0x63, SearchResultEntry = 0x64,
			SearchResultDone = 0x65, ModifyRequest = 0x66, AddRequest = 0x68, DelRequest = 0x4A, ModifyDNRequest = 0x6C,
			CompareRequest = 0x6E, AbandonRequest = 0x50, ExtendedRequest = 0x77, ExtendedResponse = 0x78;
		private const string PagedResults = "1.2.840.113556.1.4.319";
		private const string ServerSort = "1.2.840.113556.1.4.473";

		private class Attribute
		{
			internal string Type = "";
			internal byte[] Value = new byte[0];
			internal int Operation;
		}

		private readonly ipw61d7 sink;
		private string dn = "", password = "", serverName = "", sortAttributes = "";
		private int serverPort = 389, ldapVersion = 2, messageId = 1;
		private int pageSize, derefAliases, scope = 2, sizeLimit, timeLimit;
		private bool returnValues = true, deleteOldRdn = true, busy;
		private int resultCode;
		private string resultDescription = "", resultDn = "";
		private readonly ArrayList attributes = new ArrayList();

		internal ipw61cm(object owner, object context) : base(owner, context)
		{
			sink = context as ipw61d7;
		}

		// DN, Password, ServerName, ServerPort, LDAPVersion, MessageId (of the next request).
		internal void e(j2cs.ipw61aa value) { dn = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ab() { return j2cs.ipw61aa.a(dn); }
		internal void f(j2cs.ipw61aa value) { password = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa d() { return j2cs.ipw61aa.a(password); }
		internal void a(j2cs.ipw61aa value) { serverName = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa r() { return j2cs.ipw61aa.a(serverName); }
		internal void p(int value) { serverPort = value; }
		internal int s() { return serverPort; }
		internal new void k(int value) { ldapVersion = value; }
		internal int v() { return ldapVersion; }
		internal void g(int value) { messageId = value; }
		internal int h() { return messageId; }

		// The search settings: PageSize, SearchDerefAliases, SearchReturnValues, SearchScope,
		// SearchSizeLimit, SearchTimeLimit, SortAttributes; and DeleteOldRDN.
		internal void h(int value) { pageSize = value; }
		internal int u() { return pageSize; }
		internal void t(int value) { derefAliases = value; }
		internal int x() { return derefAliases; }
		internal void b(bool value) { returnValues = value; }
		internal bool p() { return returnValues; }
		internal void f(int value) { scope = value; }
		internal int ae() { return scope; }
		internal void l(int value) { sizeLimit = value; }
		internal int g() { return sizeLimit; }
		internal void s(int value) { timeLimit = value; }
		internal int q() { return timeLimit; }
		internal void b(j2cs.ipw61aa value) { sortAttributes = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa n() { return j2cs.ipw61aa.a(sortAttributes); }
		internal void c(bool value) { deleteOldRdn = value; }
		internal bool c() { return deleteOldRdn; }

		// The last response: ResultCode, ResultDescription, ResultDN; and Idle.
		internal new int ag() { return resultCode; }
		internal j2cs.ipw61aa b() { return j2cs.ipw61aa.a(resultDescription); }
		internal j2cs.ipw61aa z() { return j2cs.ipw61aa.a(resultDn); }
		internal bool ac() { return !busy; }

		// AttrCount: a larger count adds empty attributes, a smaller one drops the last ones.
		internal void i(int count)
		{
			if (count < 0)
				throw new LdapException(LdapException.BRIBENEXLDAP_ERROR_ATTCNT);
			while (attributes.Count > count)
				attributes.RemoveAt(attributes.Count - 1);
			while (attributes.Count < count)
				attributes.Add(new Attribute());
		}

		internal int t()
		{
			return attributes.Count;
		}

		private Attribute At(int index)
		{
			if (index < 1 || index > attributes.Count)
				throw new LdapException(LdapException.BRIBENEXLDAP_ERROR_BADATT);
			return (Attribute)attributes[index - 1];
		}

		// AttrType, AttrValue(B), AttrModOp of an attribute.
		internal void c(int index, j2cs.ipw61aa type) { At(index).Type = j2cs.ipw61aa.a(type); }
		internal j2cs.ipw61aa j(int index) { return j2cs.ipw61aa.a(At(index).Type); }
		internal void a(int index, byte[] value) { At(index).Value = value == null ? new byte[0] : value; }
		internal byte[] q(int index) { return At(index).Value; }
		internal void a(int index, int operation) { At(index).Operation = operation; }
		internal int r(int index) { return At(index).Operation; }

		// Connected: opens or closes the connection (no bind).
		internal override void e(bool connect)
		{
			if (!connect)
				CloseConnection();
			else if (!bs())
				OpenConnection(serverName, serverPort);
		}

		// Bind: connects when needed and binds as DN with Password (anonymously when both are empty).
		internal void w()
		{
			ipw61e6 request = new ipw61e6();
			request.e(ldapVersion);
			request.c(Utf8(dn));
			request.b(Utf8(password), 0x80);
			request.n(BindRequest);
			Perform(request);
		}

		// Unbind: tells the server and closes the connection.
		internal void m()
		{
			try {
				if (bs()) {
					ipw61e6 request = new ipw61e6();
					request.c(UnbindRequest);
					Send(request, null);
				}
			} finally {
				CloseConnection();
			}
		}

		// Add: the entry DN with the attributes.
		internal void y()
		{
			ipw61e6 list = new ipw61e6();
			foreach (string type in Types(-1))
				list.a(PartialAttribute(type, -1));
			list.o();
			ipw61e6 request = new ipw61e6();
			request.c(Utf8(dn));
			request.a(list);
			request.n(AddRequest);
			Perform(request);
		}

		// Modify: the attributes of each type and operation (add, delete, replace) make one change
		// of the entry DN; an empty value of a type deletes or replaces all of its values.
		internal new void ah()
		{
			ipw61e6 changes = new ipw61e6();
			for (int operation = 0; operation <= 2; operation++) {
				foreach (string type in Types(operation)) {
					ipw61e6 change = new ipw61e6();
					change.d(operation);
					change.a(PartialAttribute(type, operation));
					change.o();
					changes.a(change);
				}
			}
			changes.o();
			ipw61e6 request = new ipw61e6();
			request.c(Utf8(dn));
			request.a(changes);
			request.n(ModifyRequest);
			Perform(request);
		}

		// ModifyRDN: gives the entry DN a new RDN, keeping or deleting the old one (DeleteOldRDN).
		internal void d(j2cs.ipw61aa newRdn)
		{
			ipw61e6 request = new ipw61e6();
			request.c(Utf8(dn));
			request.c(Utf8(j2cs.ipw61aa.a(newRdn)));
			request.a(deleteOldRdn);
			request.n(ModifyDNRequest);
			Perform(request);
		}

		// Delete: the entry DN.
		internal void ad()
		{
			ipw61e6 request = new ipw61e6();
			request.c(Utf8(dn), DelRequest);
			Perform(request);
		}

		// Compare: whether the entry DN holds the first attribute's value (result code 6, else 5).
		internal void aa()
		{
			Attribute attribute = At(1);
			ipw61e6 assertion = new ipw61e6();
			assertion.c(Utf8(attribute.Type));
			assertion.c(attribute.Value);
			assertion.o();
			ipw61e6 request = new ipw61e6();
			request.c(Utf8(dn));
			request.a(assertion);
			request.n(CompareRequest);
			Perform(request);
		}

		// ExtendedRequest: an operation named by its object identifier, with its value if any.
		internal void a(j2cs.ipw61aa requestName, byte[] requestValue)
		{
			ipw61e6 request = new ipw61e6();
			request.b(Utf8(j2cs.ipw61aa.a(requestName)), 0x80);
			if (requestValue != null && requestValue.Length > 0)
				request.b(requestValue, 0x81);
			request.n(ExtendedRequest);
			Perform(request);
		}

		// Abandon: asks the server to drop an earlier request (it gets no response).
		internal void o(int id)
		{
			ipw61e6 request = new ipw61e6();
			request.c(id, AbandonRequest);
			Send(request, null);
		}

		// Interrupt: drops the connection, which ends an operation that waits for its response.
		internal void af()
		{
			CloseConnection();
		}

		// Search: entries below (or at) DN in SearchScope that match the filter. Each entry fires
		// SearchResult with its attributes set; each page of a paged search fires SearchPage (whose
		// handler may cancel the rest); the end fires SearchComplete.
		internal void c(j2cs.ipw61aa searchFilter)
		{
			ipw61e6 filter = new ipw61cg(Utf8(j2cs.ipw61aa.a(searchFilter)), 0).d();
			ipw61e6 requested = new ipw61e6();
			foreach (Attribute attribute in attributes)
				if (attribute.Type.Length > 0)
					requested.c(Utf8(attribute.Type));
			requested.o();
			byte[] cookie = new byte[0];
			Begin();
			try {
				while (true) {
					ipw61e6 request = new ipw61e6();
					request.c(Utf8(dn));
					request.d(scope);
					request.d(derefAliases);
					request.e(sizeLimit);
					request.e(timeLimit);
					request.a(!returnValues);
					request.a(filter);
					request.a(requested);
					request.n(SearchRequest);
					int id = Send(request, SearchControls(cookie));
					ipw61e6 message;
					while (true) {
						message = Await(id);
						ipw61e6 operation = message.m(1);
						if (operation.w() == SearchResultDone) {
							Result(operation);
							break;
						}
						if (operation.w() == SearchResultEntry) {
							Entry(operation);
							if (sink != null)
								sink.d(id, j2cs.ipw61aa.a(resultDn));
						}
					}
					cookie = PageCookie(message);
					if (pageSize > 0 && cookie.Length > 0 && resultCode == 0) {
						bool[] cancel = new bool[1];
						if (sink != null)
							sink.a(id, j2cs.ipw61aa.a(resultDn), resultCode, j2cs.ipw61aa.a(resultDescription), cancel);
						if (!cancel[0])
							continue;
					}
					if (sink != null)
						sink.b(id, j2cs.ipw61aa.a(resultDn), resultCode, j2cs.ipw61aa.a(resultDescription));
					break;
				}
			} finally {
				busy = false;
			}
		}

		// The distinct types of the attributes (of one modification operation; -1: all).
		private ArrayList Types(int operation)
		{
			ArrayList types = new ArrayList();
			foreach (Attribute attribute in attributes)
				if (attribute.Type.Length > 0 && (operation < 0 || attribute.Operation == operation) && !types.Contains(attribute.Type))
					types.Add(attribute.Type);
			return types;
		}

		// A type with the set of its non-empty values (of one modification operation; -1: all).
		private ipw61e6 PartialAttribute(string type, int operation)
		{
			ipw61e6 values = new ipw61e6();
			foreach (Attribute attribute in attributes)
				if (attribute.Type == type && (operation < 0 || attribute.Operation == operation) && attribute.Value.Length > 0)
					values.c(attribute.Value);
			values.q();
			ipw61e6 partial = new ipw61e6();
			partial.c(Utf8(type));
			partial.a(values);
			partial.o();
			return partial;
		}

		// The controls of a search: the page size and the cookie of the next page, the sort keys
		// ("name", "-name" for the reverse order, "name:rule" with an ordering rule; separated by
		// blanks or commas). None are critical: a server without them answers in one unsorted go.
		private ipw61e6 SearchControls(byte[] cookie)
		{
			string[] keys = sortAttributes.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (pageSize <= 0 && keys.Length == 0)
				return null;
			ipw61e6 controls = new ipw61e6();
			if (pageSize > 0) {
				ipw61e6 page = new ipw61e6();
				page.e(pageSize);
				page.c(cookie);
				page.o();
				controls.a(Control(PagedResults, page.h()));
			}
			if (keys.Length > 0) {
				ipw61e6 list = new ipw61e6();
				foreach (string key in keys) {
					string name = key.TrimStart('-');
					int colon = name.IndexOf(':');
					ipw61e6 sortKey = new ipw61e6();
					sortKey.c(Utf8(colon < 0 ? name : name.Substring(0, colon)));
					if (colon >= 0)
						sortKey.b(Utf8(name.Substring(colon + 1)), 0x80);
					if (key.StartsWith("-"))
						sortKey.a(true, 0x81);
					sortKey.o();
					list.a(sortKey);
				}
				list.o();
				controls.a(Control(ServerSort, list.h()));
			}
			controls.n(0xA0);
			return controls;
		}

		private static ipw61e6 Control(string type, byte[] value)
		{
			ipw61e6 control = new ipw61e6();
			control.c(Utf8(type));
			control.c(value);
			control.o();
			return control;
		}

		// The cookie of the paged-results control of a search's last message (none: empty).
		private static byte[] PageCookie(ipw61e6 message)
		{
			if (!Has(message, 2) || message.a(2) != 0xA0)
				return new byte[0];
			ipw61e6 controls = message.m(2);
			for (int i = 0; Has(controls, i); i++) {
				ipw61e6 control = controls.m(i);
				if (Text(control.l(0)) != PagedResults)
					continue;
				int field = 1;
				while (Has(control, field) && control.a(field) != 0x04)
					field++;
				if (!Has(control, field))
					break;
				ipw61e6 page = new ipw61e6(control.l(field));
				page.t();
				return page.l(1);
			}
			return new byte[0];
		}

		// Takes an entry apart into ResultDN and the attributes (one a value; a type without values,
		// as SearchReturnValues off gives, gets one empty value).
		private void Entry(ipw61e6 entry)
		{
			resultDn = Text(entry.l(0));
			attributes.Clear();
			ipw61e6 list = entry.m(1);
			for (int i = 0; Has(list, i); i++) {
				ipw61e6 partial = list.m(i);
				string type = Text(partial.l(0));
				ipw61e6 values = partial.m(1);
				int j = 0;
				for (; Has(values, j); j++) {
					Attribute attribute = new Attribute();
					attribute.Type = type;
					attribute.Value = values.l(j);
					attributes.Add(attribute);
				}
				if (j == 0) {
					Attribute attribute = new Attribute();
					attribute.Type = type;
					attributes.Add(attribute);
				}
			}
		}

		// Whether a decoded construct has this field.
		private static bool Has(ipw61e6 construct, int field)
		{
			try {
				construct.a(field);
				return true;
			} catch (ipw61cs e) {
				if (e.c() == ipw61bl.ERR_MORE_DATA)
					return false;
				throw;
			}
		}

		// Sends a request and waits for its response, which sets the result and fires Result (and
		// ExtendedResponse for an extended operation).
		private void Perform(ipw61e6 request)
		{
			Begin();
			try {
				int id = Send(request, null);
				ipw61e6 operation = Await(id).m(1);
				Result(operation);
				if (sink == null)
					return;
				if (operation.w() == ExtendedResponse) {
					string name = "";
					byte[] value = new byte[0];
					for (int field = 3; Has(operation, field); field++) {
						if (operation.a(field) == 0x8A)
							name = Text(operation.l(field));
						else if (operation.a(field) == 0x8B)
							value = operation.l(field);
					}
					sink.a(id, j2cs.ipw61aa.a(resultDn), resultCode, j2cs.ipw61aa.a(resultDescription), j2cs.ipw61aa.a(name), value);
				}
				sink.a(id, j2cs.ipw61aa.a(resultDn), resultCode, j2cs.ipw61aa.a(resultDescription));
			} finally {
				busy = false;
			}
		}

		// Starts an operation, connecting when needed; one runs at a time.
		private void Begin()
		{
			if (busy)
				throw new LdapException(LdapException.BRIBENEXLDAP_ERROR_BUSYACTN);
			busy = true;
			try {
				if (!bs())
					OpenConnection(serverName, serverPort);
			} catch {
				busy = false;
				throw;
			}
		}

		// The result of a response: resultCode, matchedDN, diagnosticMessage.
		private void Result(ipw61e6 operation)
		{
			resultCode = operation.h(0);
			resultDn = Text(operation.l(1));
			resultDescription = Text(operation.l(2));
		}

		// Sends an LDAP message (the next message id, the operation, the controls if any); returns
		// its id.
		private int Send(ipw61e6 operation, ipw61e6 controls)
		{
			int id = messageId++;
			ipw61e6 message = new ipw61e6();
			message.e(id);
			message.a(operation);
			if (controls != null)
				message.a(controls);
			message.o();
			WriteBytes(message.h());
			return id;
		}

		// Reads messages until one of request id comes (others, such as responses to abandoned
		// requests, are passed over). Field 0 of the message is its id, 1 the operation, 2 the
		// controls if any.
		private ipw61e6 Await(int id)
		{
			while (true) {
				MemoryStream data = new MemoryStream();
				byte[] head = ReadBytes(2);
				data.Write(head, 0, 2);
				int length = head[1];
				if ((length & 0x80) != 0) {
					byte[] size = ReadBytes(length & 0x7F);
					data.Write(size, 0, size.Length);
					length = 0;
					foreach (byte b in size)
						length = (length << 8) | b;
				}
				if (head[0] != 0x30 || length < 0)
					throw new LdapException(LdapException.BRIBENEXLDAP_ERROR_PROTOCOL);
				byte[] content = ReadBytes(length);
				data.Write(content, 0, content.Length);
				ipw61e6 message = new ipw61e6(data.ToArray());
				message.t();
				if (message.h(0) == id)
					return message;
			}
		}

		private static byte[] Utf8(string text)
		{
			return Encoding.UTF8.GetBytes(text == null ? "" : text);
		}

		private static string Text(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}

		// Connection events go to the component.
		public override void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			if (sink != null)
				sink.a(connectionEvent, code, description);
		}

		public override void d(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.a(code, description);
		}

		public override void b(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.b(code, description);
		}

		public override void j(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.c(code, description);
		}
	}
}
