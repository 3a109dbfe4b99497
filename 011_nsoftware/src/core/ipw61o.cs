/*
 * Passes reads through to another stream and reports percent progress to a listener: each read
 * adds its count to a running total, and once that total has moved more than an interval past the
 * last report, the listener gets a percent scaled between the start and end values.
 */
#region Using directives

using System;

using nsoftware.core.j2cs;

#endregion


namespace nsoftware.core
{
	/// <summary>
	/// Input stream that can trigger percent done events.
	/// </summary>
	internal class ipw61o : ipw61ac
	{
		private ipw61ac source;
		private long totalLength;
		private int startPercent;
		private int endPercent;
		private long bytesRead;
		private long lastReported;
		private long reportInterval;
		private Object progressLock;
		private ipw61e1 listener;
		private void ReportProgress(int count)
		{
			bytesRead += count;
			if (bytesRead - lastReported > reportInterval)
			{
				lock (progressLock)
				{
					// With start 0, end 100, total length 1000 and 250 bytes read, this reports
					// 25.
					listener.ac(startPercent + (int) ((bytesRead*(endPercent - startPercent)/totalLength)));
					lastReported = bytesRead;
				}
			}
		}

		public override int b()
		{
			int result = source.b();
			ReportProgress(1);
			return result;
		}

		public override int b(byte[] target)
		{
			int result = source.b(target);
			ReportProgress(result);
			return result;
		}

		public override int a(byte[] target, int offset, int count)
		{
			int result = source.a(target, offset, count);
			ReportProgress(result);
			return result;
		}

		public override long a(long count)
		{
			long result = base.a(count);
			bytesRead += count;
			return result;
		}

		public override void c()
		{
			source.c();
		}
	}
}
