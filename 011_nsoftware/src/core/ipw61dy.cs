/*
 * Receives the bytes of one data connection and handles them by the current mode: ignored, passed
 * on as content with a running byte count, turned into a single entry, or parsed as a directory
 * listing line. c and a(int) set the mode, call j and then Run; Run calls owner.al and then
 * Finished. Each result goes to the ipw61k owner.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61dy : ipw61e3
	{
		/// <summary>
		/// Values for mode, which t switches on; a(int) stores its argument as given, so callers
		/// pass these numbers.
		/// </summary>
		private const int ModeSize = 0, ModeContent = 1, ModeClose = 2, ModeList = 3;

		private int mode;

		/// <summary>
		/// Set in c when m.d() is nonzero; it decides whether t sends content through a(byte[],
		/// ...) before telling the owner.
		/// </summary>
		private bool inData;

		/// <summary>
		/// Running byte total passed to the owner; t adds each chunk's length, plus the length of
		/// ipw61ez.y when A_1 marks the end.
		/// </summary>
		internal long g;

		internal bool h;

		/// <summary>
		/// First ipw61cs caught; once set, t still counts content chunks but no longer passes them
		/// on.
		/// </summary>
		internal ipw61cs i;

		private ipw61k owner;

		internal ipw61dy(ipw61k A_0, System.Object A_1) : base((object)null, A_1)
		{
			mode = ModeSize;
			i = null;
			owner = A_0; al(((ipw61b7) owner).c);
		}

		internal ipw61dy(ipw61k A_0, System.Net.Sockets.Socket A_1, System.Object A_2) : base((object)null, A_1, A_2)
		{
			mode = ModeSize;
			i = null;
			owner = A_0; al(((ipw61b7) owner).c);
		}

		internal override void bv()
		{
			base.bv();
			owner.bv();
		}

		private void Finished()
		{
			b8();
			owner.ag();
		}

		private void Run()
		{
			try
			{
				// The thread is recorded under the same lock that the finally block holds for bw.
				lock (((ipw61ez) this).ah)
				{
					((ipw61b7) this).a(System.Threading.Thread.CurrentThread);
				}

				// Linger on close
				((ipw61cc) this).g(true);

				// Because of the finally block, bw runs even if owner.al or Finished throws.
				owner.al();

				Finished();
			}
			finally
			{
				lock (((ipw61ez) this).ah)
				{
					bw();
				}
			}
		}

		internal void c()
		{
			try
			{
				inData = m.d() != 0;
				if (inData)
				{
					try
					{
						((ipw61e3) this).a(g);
					}
					catch (ipw61cs ex)
					{
						// The failure is stored and sent to the owner, but c still goes on to
						// content mode.
						i = ex;
						owner.c(i);
					}
				}

				mode = ModeContent;

				// An owner.aj of 1 (content mode) selects ipw61ez.y; any other value selects
				// ipw61ez.p.
				j(owner.aj == ModeContent ? ipw61ez.y : ipw61ez.p);

				Run();
			}
			finally
			{
				b9();
			}
		}

		internal void a(int A_0)
		{
			mode = A_0;
			j(ipw61ez.y);
			Run();
		}

		public override void a(ipw61cs A_0)
		{
			h = true;
			base.a(A_0);
		}

		public override void t(byte[] A_0, bool A_1)
		{
            switch (mode)
			{
				case ModeSize:
					break;
				case ModeContent:
					{
						// The length is counted before i is checked, so g keeps growing after a
						// failure.
						g += A_0.Length;
						try
						{
							if (i != null)
								break;
							if (inData)
							{
								a(A_0, A_1 ? ipw61ez.ab : ipw61ez.p);
								if (A_1)
									g += ipw61ez.y.Length;

								((ipw61e3) owner).a(g, ipw61ez.p);
							}
							else
							{
								((ipw61e3) owner).a(g, A_0);
								if (A_1)
								{
									g += ipw61ez.y.Length;
									((ipw61e3) owner).a(g, ipw61ez.y);
								}
							}
							break;
						}
						catch (ipw61cs ex)
						{
							i = ex;
							owner.c(i);
						}
						break;
					}
				case ModeClose:
					{
						// The whole line is passed as both the raw line and the name, with fixed
						// values for the other fields.
						j2cs.ipw61aa line = ag.l(A_0);
						owner.a(line, line, false, 0L, ipw61ez.r); // dummy values
						break;
					}
				case ModeList:
					a(ag.l(A_0));
					break;
			}
		}

		internal void a(j2cs.ipw61aa A_0)
		{
			/*
			  -    1 user     group            117 Sep 13 09:09 70read.me
			  drwxrwxr-x    2 user     group           1024 Jun 16 16:10 pgms
			*/
			if (A_0.g("total"))
				// The UNIX ls command may give us a first line like this:
				// total 485934
				return;

			// These defaults are what gets reported if parsing throws part way.
			j2cs.ipw61aa fileName = j2cs.ipw61aa.a("");
			j2cs.ipw61aa timestamp = j2cs.ipw61aa.a("");
			j2cs.ipw61aa field;
			long size = 0;
			bool isDir = false;

			try
			{
				ipw61h tokens = new ipw61h(A_0);
				ipw61b digits;
				char first = A_0.b(0);

				// A leading digit selects the Microsoft layout; anything else is read as UNIX.
				if ((first >= '0') && (first <= '9'))
				{
					// Standard Microsoft format
					// 09-15-98  04:01PM                 4900 a.file
					timestamp = j2cs.ipw61aa.a(j2cs.ipw61aa.a(tokens.d(), j2cs.ipw61aa.a(" ")), tokens.d()); // Date and time
					field = tokens.d(); // Size / '<DIR>'

					isDir = field.e("<DIR>");
					if (!isDir)
					{
						// Strip out the formatting commas
						digits = new ipw61b();
						// Only digits are kept, so "4,900" gives 4900.
						for (int count = field.d(), index = 0; index < count; index++)
						{
							first = field.b(index);
							if ((first >= '0') && (first <= '9'))
								digits.a(first);
						}

						size = System.Int64.Parse(j2cs.ipw61aa.a(digits.b()));
					}
				}
				else
				{
					// Standard UNIX format
					// drwxrwxrwx   1 user     group              0 Feb 23  1996 os2

					isDir = (first == 'd');

					tokens.d(); // permissions
					tokens.d(); // links
					tokens.d(); // owner
					// Here "user group 117 Sep" fails on "group", so the catch reads 117 as the
					// size and "Sep" as the date. With a numeric group, "user 100 117 Sep", the
					// second parse sets the size to 117.
					field = tokens.d(); // group or size

					try
					{
						size = System.Int64.Parse(j2cs.ipw61aa.a(field));
						timestamp = tokens.d();
						try
						{
							size = System.Int64.Parse(j2cs.ipw61aa.a(timestamp));
							timestamp = tokens.d();
						}
						catch (System.Exception)
						{ }
					}
					catch (System.Exception)
					{
						try
						{
							size = System.Int64.Parse(j2cs.ipw61aa.a(tokens.d()));
						}
						catch (System.Exception)
						{ }

						timestamp = tokens.d();
					}

					// Two more tokens complete the date, e.g. "Sep 13 09:09".
					timestamp = j2cs.ipw61aa.a(timestamp, j2cs.ipw61aa.a(j2cs.ipw61aa.a(" "), tokens.d()));
					timestamp = j2cs.ipw61aa.a(timestamp, j2cs.ipw61aa.a(j2cs.ipw61aa.a(" "), tokens.d()));
				}

				// When tokens.f() is true, the rest of the line from tokens.a is joined to the
				// name, so names with spaces stay whole.
				fileName = j2cs.ipw61aa.a(tokens.d(), tokens.f() ? tokens.a(j2cs.ipw61aa.a("")) : ipw61ez.r);

			}
			catch (System.Exception)
			{ }

			owner.a(A_0, fileName, isDir, size, timestamp);

		}

		/// <summary>
		/// A_1 is ignored: the owner gets the count with ipw61ez.p.
		/// </summary>
		public override void a(long A_0, byte[] A_1)
		{
			((ipw61e3) owner).a(A_0, ipw61ez.p);
		}
	}

}
