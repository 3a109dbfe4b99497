/*
 * Posts form variables and files as a multipart/form-data request on top of the ipw61l base.
 * Variables and files are held in pairs of parallel arrays that callers address with 1-based
 * indices, and each count setter resizes both arrays of its pair while keeping existing entries.
 * DoAction takes an action code: 0 calls bx(), 2 clears both lists and runs base step 4, and 1
 * turns every entry into a part of ayn, hands a temporary file path to ayn and a9, and runs base
 * step 2. currentAction, guarded by lock ah, lets one action run at a time. Base callbacks are
 * forwarded to the owner when the owner is an ipw61e.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	class ipw61d9 : ipw61l
	{
		new public const int aye = 532;



		private const int ActionNone = 0;
		internal const int ayg = 1;
		private const int ActionReset = 2;
		/// <summary>
		/// Holds ActionNone while idle. DoAction sets it under the lock, and its finally block
		/// resets it.
		/// </summary>
		private int currentAction = 0;

		private j2cs.ipw61aa[] varNames = new j2cs.ipw61aa[0];
		private j2cs.ipw61aa[] varValues = new j2cs.ipw61aa[0];

		private j2cs.ipw61aa[] fileVarNames = new j2cs.ipw61aa[0];
		private j2cs.ipw61aa[] fileNames = new j2cs.ipw61aa[0];
		protected internal ipw61e1 ayn;




		/// <summary>
		/// Divisor for upload progress: the temp file size plus one.
		/// </summary>
		private long totalLength;
		private ipw61e eventSink;
		public ipw61d9(object owner, object context) : base(owner, context)
		{
			if (owner is ipw61e)
			{
				eventSink = (ipw61e) owner;
			}
			ayn = new ipw61e1(null, context);
			ayn.a(false);
		}


		public void a(j2cs.ipw61aa name, j2cs.ipw61aa fileName)
		{
			int index;

			// Grows the file list by one and fills the new last slot. The 1-based index equals the
			// new count.
			index = b() + 1;
			k(index);
			a(index, name);
			e(index, fileName);
		}

		public void c(j2cs.ipw61aa name, j2cs.ipw61aa value)
		{
			int index;

			index = a() + 1;
			j(index);
			c(index, name);
			f(index, value);
		}

		public void q()
		{
			l(ActionNone);
		}

		public void c()
		{
			l(ActionReset);
		}

		public void d()
		{
			l(ayg);
		}

		public void a(j2cs.ipw61aa url)
		{
			aj(url);
			l(ayg);
		}
		private void CheckFileIndex(int index)
		{
			if (index < 0 || index >= fileVarNames.Length)
			{
				throw new ipw61i(158);
			}
		}
		public void k(int count)
		{
			int size;
			j2cs.ipw61aa[] oldNames;
			j2cs.ipw61aa[] oldFiles;
			// Negative counts become 0. Shrinking drops trailing entries, and growing leaves the
			// new slots null; going from 2 to 4 copies entries 0 and 1.
			size = (count < 0) ? 0 : count;
			oldNames = fileVarNames;
			oldFiles = fileNames;
			lock (((ipw61ez) this).ah)
			{

				fileVarNames = new j2cs.ipw61aa[((int) (size))];
				fileNames = new j2cs.ipw61aa[((int) (size))];
				if (size > oldNames.Length)
				{
					size = oldNames.Length;
				}
				while (size-- > 0)
				{
					fileVarNames[size] = oldNames[size];
					fileNames[size] = oldFiles[size];
				}

			}
		}

		public int b()
		{
			int count;

			count = fileVarNames.Length;
			return count;
		}

		public void a(int index, j2cs.ipw61aa name)
		{
			// Callers pass 1-based indices. After the decrement, CheckFileIndex throws ipw61i(158)
			// for 0 or for anything past the count.
			index--;
			lock (((ipw61ez) this).ah)
			{

				CheckFileIndex(index);
				fileVarNames[index] = name;

			}
		}

		public j2cs.ipw61aa f(int index)
		{
			j2cs.ipw61aa name;
			index--;

			CheckFileIndex(index);
			name = fileVarNames[index];



			return name;
		}
		public void e(int index, j2cs.ipw61aa fileName)
		{
			index--;
			lock (((ipw61ez) this).ah)
			{

				CheckFileIndex(index);
				fileNames[index] = fileName;

			}
		}

		public j2cs.ipw61aa i(int index)
		{
			j2cs.ipw61aa fileName;
			index--;

			CheckFileIndex(index);
			fileName = fileNames[index];



			return fileName;
		}
		private void CheckVarIndex(int index)
		{
			if (index < 0 || index >= varNames.Length)
			{
				throw new ipw61i(159);
			}
		}
		public void j(int count)
		{
			int size;
			j2cs.ipw61aa[] oldNames;
			j2cs.ipw61aa[] oldValues;
			size = (count < 0) ? 0 : count;
			oldNames = varNames;
			oldValues = varValues;
			lock (((ipw61ez) this).ah)
			{

				varNames = new j2cs.ipw61aa[((int) (size))];
				varValues = new j2cs.ipw61aa[((int) (size))];
				if (size > oldNames.Length)
				{
					size = oldNames.Length;
				}
				while (size-- > 0)
				{
					varNames[size] = oldNames[size];
					varValues[size] = oldValues[size];
				}

			}
		}

		public int a()
		{
			int count;

			count = varNames.Length;
			return count;
		}

		/// <summary>
		/// Same 1-based rule as the file setters; out-of-range variable indices throw ipw61i(159).
		/// </summary>
		public void c(int index, j2cs.ipw61aa name)
		{
			index--;
			lock (((ipw61ez) this).ah)
			{

				CheckVarIndex(index);
				varNames[index] = name;

			}
		}

		public j2cs.ipw61aa g(int index)
		{
			j2cs.ipw61aa name;
			index--;

			CheckVarIndex(index);
			name = varNames[index];



			return name;
		}

		public void f(int index, j2cs.ipw61aa value)
		{
			index--;
			lock (((ipw61ez) this).ah)
			{

				CheckVarIndex(index);
				varValues[index] = value;

			}
		}

		public j2cs.ipw61aa h(int index)
		{
			j2cs.ipw61aa value;
			index--;

			CheckVarIndex(index);
			value = varValues[index];



			return value;
		}

		public int p()
		{
			int action;

			action = currentAction;
			return action;
		}

		public void l(int action)
		{
			DoAction(action);
		}
		private void DoAction(int action)
		{
			j2cs.ipw61x tempFile;
			int varCount;
			int fileCount;
			int varIndex;
			int fileIndex;

			if (action == ActionNone)
			{
				bx();
			}
			else
			{

				lock (((ipw61ez) this).ah)
				{

					// The busy test and the claim of currentAction form one step under ah. A
					// second action started while one runs fails with 532.
					if (currentAction != ActionNone)
					{
						throw new ipw61cs(532, j2cs.ipw61aa.a("Busy performing current action."));
					}
					ap();
					currentAction = action;

				}

				tempFile = null;
				try
				{
					{
						int selected;

						selected = action;

						if (selected == ActionReset)
						{
							// Resetting both counts to 0 empties the variable and file lists
							// before base step 4 runs.
							j(0);
							k(0);
							base.l(4);

						}
						else if (selected == ayg)
						{
							ayn.v(5);
							varCount = a();
							fileCount = b();
							// Variables fill part slots 0 to varCount-1 and files follow, so file
							// i lands in slot varCount+i.
							ayn.w(varCount + fileCount);
							for (varIndex = 0; varIndex < varCount; varIndex++)
							{
								// Each variable part carries its value and a Content-Disposition
								// header naming the field. With fields q and x, slot 0 gets
								// name="q" and slot 1 gets name="x".
								ayn.a(varIndex, ipw61em.c(varValues[varIndex]));
								ayn.b(varIndex, 0);
								ayn.b(varIndex, j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a("Content-Disposition: form-data; name=\""), varNames[varIndex]), j2cs.ipw61aa.a("\"")), ipw61ez.u));
							}
							for (fileIndex = 0; fileIndex < fileCount; fileIndex++)
							{
								// File parts get the file name, disposition form-data, type
								// application/octet-stream, and a header naming both the field and
								// the file.
								ayn.c(varCount + fileIndex, fileNames[fileIndex]);
								ayn.a(varCount + fileIndex, j2cs.ipw61aa.a("form-data"));
								ayn.e(varCount + fileIndex, j2cs.ipw61aa.a("application/octet-stream"));
								ayn.b(varCount + fileIndex, 4);
								ayn.b(varCount + fileIndex, j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a("Content-Disposition: form-data; name=\""), fileVarNames[fileIndex]), j2cs.ipw61aa.a("\"; filename=\"")), fileNames[fileIndex]), j2cs.ipw61aa.a("\"")), ipw61ez.u), j2cs.ipw61aa.a("Content-Type: application/octet-stream")), ipw61ez.u));
							}
							// With no variables and no files, no temp file is made and no
							// multipart content type is passed to ao.
							if (varCount + fileCount > 0)
							{
								tempFile = j2cs.ipw61x.a("ipw", "tmp");
								ayn.a(ipw61em.c(j2cs.ipw61aa.a(tempFile.m())));
								ayn.v(3);
								ao(j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a("multipart/form-data; boundary=\""), ayn.l()), j2cs.ipw61aa.a("\"")));
								a9(j2cs.ipw61aa.a(tempFile.m()));

							}
							// Adding one keeps the divisor above zero. A 999-byte temp file gives
							// 1000, so 500 bytes sent reports 50 percent.
							totalLength = (tempFile == null) ? 1 : tempFile.n() + 1;
							base.l(2);

						}

					}
				}
				catch (ipw61cs ex)
				{
					// Errors raised by the action are passed to g. The finally block below throws
					// fp if it is set.
					g(ex);
				}
				finally
				{
					// The temp file is deleted even when the action failed. A failed delete is
					// reported through c with code 304 instead of being thrown.
					if (tempFile != null)
					{

						try
						{
							tempFile.f();
						}
						catch (Exception)
						{
							c((ipw61cs) new ipw61a(304, j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a("Could not delete temporary file \""), tempFile.e()), j2cs.ipw61aa.a("\"."))));
						}
					}

					lock (((ipw61ez) this).ah)
					{

						try
						{
							// When fp has code 201, a(false, false) is called first, with its own
							// errors ignored, and then fp is thrown. The inner finally still
							// returns currentAction to ActionNone and calls bw().
							if (fp != null)
							{
								if (fp.c() == 201)
								{
									try
									{
										a(false, false);
									}
									catch (ipw61cs)
									{
									}
								}
								throw fp;
							}
						}
						finally
						{
							currentAction = ActionNone;
							bw();
						}

					}
				}
			}
		}

		public override void k(int code, j2cs.ipw61aa text)
		{
			if (eventSink != null)
			{
				eventSink.a(code, text);
			}
		}

		public override void l(j2cs.ipw61aa host, int port, j2cs.ipw61aa text, j2cs.ipw61aa extra)
		{
			if (eventSink != null)
			{
				eventSink.a(host, port, text);
			}
		}

		public override void a(j2cs.ipw61aa location, bool[] accept)
		{
			if (eventSink != null)
			{
				eventSink.a(location, accept);
			}
		}
		public override void m(int code, j2cs.ipw61aa text)
		{
			// The base handler runs before the owner is notified.
			base.m(code, text);
			if (eventSink != null)
			{
				eventSink.b(code, text);
			}
		}

		public override void r(ipw61cs error)
		{
			if (eventSink != null)
			{
				eventSink.c(error.c(), error.a());
			}
		}
		public override void b(j2cs.ipw61aa field, j2cs.ipw61aa value)
		{
			if (eventSink != null)
			{
				eventSink.a(field, value);
			}
		}
		public override void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expiration, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure)
		{
			if (eventSink != null)
			{
				eventSink.a(name, value, expiration, domain, path, secure);
			}
		}

		/// <summary>
		/// Direction values reuse the action constants 0 and 1. Events reach the owner only while
		/// fp is null.
		/// </summary>
		public override void b(int direction)
		{
			if (direction == ActionNone)
			{
				if (eventSink != null && fp == null)
				{
					eventSink.a(0);
				}
			}

			if (direction == ayg && eventSink != null && fp == null)
			{
				eventSink.b();
			}
		}

		public override void a(int direction, long bytesTransferred, byte[] text)
		{
			if (direction == ActionNone && eventSink != null && fp == null)
			{
				// Percent of totalLength. With the +1 above, the value stays just under 100 until
				// the end callback reports 100.
				eventSink.a((int) (bytesTransferred * 100 / totalLength));
			}
			if (direction == ayg && eventSink != null && fp == null)
			{
				eventSink.a(bytesTransferred, text);
			}
		}

		public override void a(int direction)
		{
			if (direction == ActionNone && eventSink != null && fp == null)
			{
				eventSink.a(100);
			}

			if (direction == ayg && eventSink != null && fp == null)
			{
				eventSink.a();
			}
		}
	}
}
