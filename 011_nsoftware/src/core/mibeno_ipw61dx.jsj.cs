/*
 * Holds a URL's scheme, host, port and path, taken from explicit parts, from a UriBuilder with its
 * query added to the path, or by splitting text. The text constructor works in stages: an optional
 * scheme before a colon, which gives http port 80. Then comes a '//' authority holding a host and
 * an optional numeric port, and the rest is the path. Any field that no stage sets keeps its
 * default.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	
	internal class UrlInfo
	{
		internal UrlInfo(j2cs.ipw61aa scheme, j2cs.ipw61aa host, int port, j2cs.ipw61aa path) {
			this.Scheme = scheme;
			this.Host = host;
			this.Port = port;
			this.Path = path;
		}
		
		internal UrlInfo(System.UriBuilder builder) {
			this.Scheme = j2cs.ipw61aa.a(builder.Scheme);
			this.Host = j2cs.ipw61aa.a(builder.Host);
			this.Port = builder.Port;
			this.Path = j2cs.ipw61aa.a(builder.Path + builder.Query);
		}
		
		internal UrlInfo(j2cs.ipw61aa url) {
			int index = url.b(':');
			if (!url.g("/") && index != -1) {
				this.Scheme = j2cs.ipw61aa.a(url.a(0, index));
				if (this.Scheme.c("http")) {
					this.Port = 80;
				}
				if (this.Scheme.c("")) {
					this.Port = 443;
				}
				url = j2cs.ipw61aa.a(url.a(index + 1));
			}
			if (url.g("//")) {
				url = j2cs.ipw61aa.a(url.a(2));
				index = url.b(':');
				int slash = url.b('/');
				// A colon counts as the port separator only before the first '/', so a colon
				// inside the path is not read as a port.
				if (index != -1 && (slash == -1 || index < slash)) {
					this.Host = j2cs.ipw61aa.a(url.a(0, index));
					url = j2cs.ipw61aa.a(url.a(index + 1));
					index = url.b('/');
					if (index == -1) {
						index = url.b('?');
					}
					if (index == -1) {
						index = url.d();
					}
					// A non-numeric port makes int.Parse throw.
					this.Port = int.Parse(url.a(0, index));
					this.Path = j2cs.ipw61aa.a(url.a(index));
					if (this.Path.g("?")) {
						this.Path = j2cs.ipw61aa.a(j2cs.ipw61aa.a("/"), this.Path);
					}
				}
				else {
					index = url.b('/');
					if (index == -1) {
						index = url.b('?');
					}
					if (index == -1) {
						index = url.d();
					}
					this.Host = j2cs.ipw61aa.a(url.a(0, index));
					this.Path = j2cs.ipw61aa.a(url.a(index));
					if (this.Path.g("?")) {
						this.Path = j2cs.ipw61aa.a(j2cs.ipw61aa.a("/"), this.Path);
					}
				}
			}
			else if (url.g("/")) {
				this.Path = url;
			}
			// Covers input such as "//host" with nothing after it, so Path is never left as d() 0.
			if (this.Path.d() == 0) {
				this.Path = j2cs.ipw61aa.a("/");
			}
		}
		
		internal j2cs.ipw61aa Scheme = j2cs.ipw61aa.a("http");
		
		internal j2cs.ipw61aa Host = j2cs.ipw61aa.a("");
		
		internal int Port = 80;
		
		internal j2cs.ipw61aa Path = j2cs.ipw61aa.a("/");
	}
}
